// Stand-in for Android's media scanner and MediaStore (Android.Provider.MediaStore audio and playlist URIs, Android.Database.ICursor,
// ContentResolver.Query): the audio files under the storage root, with title, artist, album and duration from their tags, and the
// .m3u/.m3u8 playlists there. Selections take "column op value" terms joined by AND, with ? for each argument.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Android.Database;
using Android.Provider;

namespace Android.Content
{
    public partial class ContentResolver
    {
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            return MediaStore.Query(uri, projection, selection, selectionArgs, sortOrder);
        }
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        int Count { get; }

        bool MoveToFirst();

        bool MoveToNext();

        int GetColumnIndex(string columnName);

        int GetColumnIndexOrThrow(string columnName);

        string GetString(int columnIndex);

        long GetLong(int columnIndex);

        int GetInt(int columnIndex);

        bool IsNull(int columnIndex);

        void Close();
    }

    sealed class ListCursor : Java.Lang.Object, ICursor
    {
        readonly string[] _columns;
        readonly List<object[]> _rows;
        int _position = -1;

        public ListCursor(string[] columns, List<object[]> rows)
        {
            _columns = columns;
            _rows = rows;
        }

        public int Count => _rows.Count;

        public bool MoveToFirst()
        {
            _position = 0;
            return _rows.Count > 0;
        }

        public bool MoveToNext()
        {
            return ++_position < _rows.Count;
        }

        public int GetColumnIndex(string columnName)
        {
            return Array.IndexOf(_columns, columnName);
        }

        public int GetColumnIndexOrThrow(string columnName)
        {
            var index = GetColumnIndex(columnName);
            return index >= 0 ? index : throw new ArgumentException("column '" + columnName + "' does not exist");
        }

        public string GetString(int columnIndex)
        {
            return Convert.ToString(_rows[_position][columnIndex], CultureInfo.InvariantCulture);
        }

        public long GetLong(int columnIndex)
        {
            return Convert.ToInt64(_rows[_position][columnIndex] ?? 0L, CultureInfo.InvariantCulture);
        }

        public int GetInt(int columnIndex)
        {
            return (int)GetLong(columnIndex);
        }

        public bool IsNull(int columnIndex)
        {
            return _rows[_position][columnIndex] == null;
        }

        public void Close()
        {
        }
    }
}

namespace Android.Provider
{
    public static class BaseColumns
    {
        public const string Id = "_id";
    }

    public static class MediaStore
    {
        const string AudioUri = "content://media/external/audio/media";
        const string PlaylistsUri = "content://media/external/audio/playlists";

        static readonly string[] AudioExtensions = { ".mp3", ".m4a", ".aac", ".flac", ".ogg", ".opus", ".wav", ".wma" };
        static readonly ConcurrentDictionary<string, (DateTime Written, Dictionary<string, object> Row)> Scanned = new();

        public static class MediaColumns
        {
            public const string Data = "_data";
            public const string DisplayName = "_display_name";
            public const string Title = "title";
            public const string Duration = "duration";
        }

        public static class Audio
        {
            public static class AudioColumns
            {
                public const string Artist = "artist";
                public const string Album = "album";
                public const string IsMusic = "is_music";
            }

            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse(AudioUri);
            }

            public static class Playlists
            {
                public const string Name = "name";

                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse(PlaylistsUri);

                public static class Members
                {
                    public const string AudioId = "audio_id";
                    public const string PlaylistId = "playlist_id";
                    public const string PlayOrder = "play_order";

                    public static Android.Net.Uri GetContentUri(string volumeName, long playlistId)
                    {
                        return Android.Net.Uri.Parse($"content://media/{volumeName}/audio/playlists/{playlistId}/members");
                    }
                }
            }
        }

        /// <summary>Rows of the audio table, the playlists table or one playlist's members; null for other URIs.</summary>
        internal static ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var text = uri.ToString();
            List<Dictionary<string, object>> rows;
            if (text == AudioUri)
                rows = AudioFiles().Select(AudioRow).Where(r => r != null).ToList();
            else if (text == PlaylistsUri)
                rows = PlaylistFiles().Select(p => new Dictionary<string, object> { [BaseColumns.Id] = IdOf(p), [Audio.Playlists.Name] = Path.GetFileNameWithoutExtension(p), [MediaColumns.Data] = p }).ToList();
            else if (Regex.Match(text, @"^content://media/external/audio/playlists/(-?\d+)/members$") is { Success: true } match)
                rows = Members(long.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture));
            else
                return null;

            rows = rows.Where(Filter(selection, selectionArgs)).ToList();
            if (!string.IsNullOrEmpty(sortOrder))
            {
                var order = sortOrder.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var key = (Func<Dictionary<string, object>, string>)(r => Convert.ToString(r.GetValueOrDefault(order[0]), CultureInfo.InvariantCulture));
                rows = (order.Length > 1 && order[1].Equals("DESC", StringComparison.OrdinalIgnoreCase)
                    ? rows.OrderByDescending(key, StringComparer.OrdinalIgnoreCase) : rows.OrderBy(key, StringComparer.OrdinalIgnoreCase)).ToList();
            }
            var columns = projection ?? rows.SelectMany(r => r.Keys).Distinct().ToArray();
            return new ListCursor(columns, rows.Select(r => columns.Select(c => r.GetValueOrDefault(c)).ToArray()).ToList());
        }

        static IEnumerable<string> Files(params string[] extensions)
        {
            var root = Android.OS.Environment.StorageRoot;
            return Directory.Exists(root)
                ? Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).Where(f => extensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.Ordinal)
                : Enumerable.Empty<string>();
        }

        static IEnumerable<string> AudioFiles()
        {
            return Files(AudioExtensions);
        }

        static IEnumerable<string> PlaylistFiles()
        {
            return Files(".m3u", ".m3u8");
        }

        /// <summary>A stable id from the path.</summary>
        static long IdOf(string path)
        {
            return BitConverter.ToInt64(SHA256.HashData(Encoding.UTF8.GetBytes(path)), 0) & long.MaxValue;
        }

        /// <summary>The scanned row of an audio file (rescanned when the file changes); null when its tags cannot be read.</summary>
        static Dictionary<string, object> AudioRow(string path)
        {
            var written = File.GetLastWriteTimeUtc(path);
            if (Scanned.TryGetValue(path, out var scanned) && scanned.Written == written)
                return scanned.Row;
            Dictionary<string, object> row = null;
            try
            {
                using var file = TagLib.File.Create(path);
                row = new Dictionary<string, object>
                {
                    [BaseColumns.Id] = IdOf(path),
                    [MediaColumns.Data] = path,
                    [MediaColumns.DisplayName] = Path.GetFileName(path),
                    [MediaColumns.Title] = string.IsNullOrEmpty(file.Tag.Title) ? Path.GetFileNameWithoutExtension(path) : file.Tag.Title,
                    [Audio.AudioColumns.Artist] = file.Tag.JoinedPerformers ?? "<unknown>",
                    [Audio.AudioColumns.Album] = file.Tag.Album,
                    [MediaColumns.Duration] = (long)file.Properties.Duration.TotalMilliseconds,
                    [Audio.AudioColumns.IsMusic] = 1,
                };
            }
            catch (Exception)
            {
            }
            Scanned[path] = (written, row);
            return row;
        }

        /// <summary>The playlist's entries that name scanned audio files, in order, with the audio columns.</summary>
        static List<Dictionary<string, object>> Members(long playlistId)
        {
            var playlist = PlaylistFiles().FirstOrDefault(p => IdOf(p) == playlistId);
            var rows = new List<Dictionary<string, object>>();
            if (playlist == null)
                return rows;
            foreach (var line in File.ReadAllLines(playlist).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                var path = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(playlist), line.Replace('\\', '/')));
                var audio = File.Exists(path) && AudioExtensions.Contains(Path.GetExtension(path).ToLowerInvariant()) ? AudioRow(path) : null;
                if (audio == null)
                    continue;
                var row = new Dictionary<string, object>(audio)
                {
                    [BaseColumns.Id] = (long)rows.Count + 1,
                    [Audio.Playlists.Members.AudioId] = audio[BaseColumns.Id],
                    [Audio.Playlists.Members.PlaylistId] = playlistId,
                    [Audio.Playlists.Members.PlayOrder] = rows.Count,
                };
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>A row test for "column op value [AND ...]"; op is =, ==, !=, &lt;&gt;, &lt;, &lt;=, &gt; or &gt;=; value is ?, a number or a quoted text.</summary>
        static Func<Dictionary<string, object>, bool> Filter(string selection, string[] selectionArgs)
        {
            if (string.IsNullOrWhiteSpace(selection))
                return _ => true;
            var args = new Queue<string>(selectionArgs ?? Array.Empty<string>());
            var terms = Regex.Split(selection, @"\s+AND\s+", RegexOptions.IgnoreCase).Select(term =>
            {
                var m = Regex.Match(term.Trim(), @"^(\w+)\s*(==|=|!=|<>|<=|>=|<|>)\s*(\?|'[^']*'|\S+)$");
                if (!m.Success)
                    throw new ArgumentException("Unsupported selection: " + term);
                var value = m.Groups[3].Value == "?" ? args.Dequeue() : m.Groups[3].Value.Trim('\'');
                return (Column: m.Groups[1].Value, Op: m.Groups[2].Value, Value: value);
            }).ToList();
            return row => terms.All(t =>
            {
                var cell = Convert.ToString(row.GetValueOrDefault(t.Column), CultureInfo.InvariantCulture) ?? "";
                var compare = double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out var a) && double.TryParse(t.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var b)
                    ? a.CompareTo(b) : string.Compare(cell, t.Value, StringComparison.Ordinal);
                return t.Op switch
                {
                    "=" or "==" => compare == 0,
                    "!=" or "<>" => compare != 0,
                    "<" => compare < 0,
                    "<=" => compare <= 0,
                    ">" => compare > 0,
                    _ => compare >= 0,
                };
            });
        }
    }
}
