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
        /// <summary>
        /// Only the audio, playlists and external playlist-members URIs answer. sortOrder is
        /// ignored and rows come in ordinal path order, where Android's resolver applies it as an
        /// SQL ORDER BY.
        /// </summary>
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
        bool MoveToNext();

        string GetString(int columnIndex);

        long GetLong(int columnIndex);
    }

    sealed class ListCursor : Java.Lang.Object, ICursor
    {
        readonly List<object[]> _rows;
        int _position = -1;

        public ListCursor(List<object[]> rows)
        {
            _rows = rows;
        }

        public bool MoveToNext()
        {
            return ++_position < _rows.Count;
        }

        public string GetString(int columnIndex)
        {
            return Convert.ToString(_rows[_position][columnIndex], CultureInfo.InvariantCulture);
        }

        public long GetLong(int columnIndex)
        {
            return Convert.ToInt64(_rows[_position][columnIndex] ?? 0L, CultureInfo.InvariantCulture);
        }
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        const string AudioUri = "content://media/external/audio/media";
        const string PlaylistsUri = "content://media/external/audio/playlists";

        static readonly string[] AudioExtensions = { ".mp3", ".m4a", ".aac", ".flac", ".ogg", ".opus", ".wav", ".wma" };
        static readonly ConcurrentDictionary<string, (DateTime Written, Dictionary<string, object> Row)> Scanned = new();

        public static class Audio
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse(AudioUri);

                public static class InterfaceConsts
                {
                    public const string Id = "_id";
                    public const string Data = "_data";
                    public const string Title = "title";
                    public const string Artist = "artist";
                    public const string Album = "album";
                    public const string Duration = "duration";
                    public const string DateAdded = "date_added";
                    public const string IsMusic = "is_music";
                }
            }

            public static class Playlists
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse(PlaylistsUri);

                public static class InterfaceConsts
                {
                    public const string Id = "_id";
                    public const string Name = "name";
                }

                public static class Members
                {
                    public static Android.Net.Uri GetContentUri(string volumeName, long playlistId)
                    {
                        return Android.Net.Uri.Parse($"content://media/{volumeName}/audio/playlists/{playlistId}/members");
                    }
                }
            }
        }

        /// <summary>Rows of the audio table, the playlists table or one playlist's members (its audio rows in order); null for other URIs.</summary>
        internal static ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var text = uri.ToString();
            IEnumerable<Dictionary<string, object>> rows;
            if (text == AudioUri)
                rows = AudioFiles().Select(AudioRow).Where(r => r != null);
            else if (text == PlaylistsUri)
                rows = PlaylistFiles().Select(p => new Dictionary<string, object> { [Audio.Playlists.InterfaceConsts.Id] = IdOf(p), [Audio.Playlists.InterfaceConsts.Name] = Path.GetFileNameWithoutExtension(p) });
            else if (Regex.Match(text, @"^content://media/external/audio/playlists/(\d+)/members$") is { Success: true } match)
                rows = Members(long.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture));
            else
                return null;
            // A null projection throws here, where Android returns every column. A requested
            // column that a row lacks gives null rather than an error.
            return new ListCursor(rows.Where(Filter(selection, selectionArgs)).Select(r => projection.Select(c => r.GetValueOrDefault(c)).ToArray()).ToList());
        }

        static IEnumerable<string> Files(params string[] extensions)
        {
            var root = Android.OS.Environment.StorageRoot;
            return Directory.Exists(root)
                ? Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).Where(f => HasExtension(f, extensions)).OrderBy(f => f, StringComparer.Ordinal)
                : Enumerable.Empty<string>();
        }

        static bool HasExtension(string path, string[] extensions)
        {
            return extensions.Contains(Path.GetExtension(path).ToLowerInvariant());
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
            // Ids here are a hash of the path, so a path keeps its id across queries, whereas
            // MediaStore ids are database row ids.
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
                // Every readable file gets is_music 1, where Android's scanner leaves it 0 for
                // files in folders such as Ringtones, Alarms or Notifications.
                row = new Dictionary<string, object>
                {
                    [Audio.Media.InterfaceConsts.Id] = IdOf(path),
                    [Audio.Media.InterfaceConsts.Data] = path,
                    [Audio.Media.InterfaceConsts.Title] = string.IsNullOrEmpty(file.Tag.Title) ? Path.GetFileNameWithoutExtension(path) : file.Tag.Title,
                    [Audio.Media.InterfaceConsts.Artist] = file.Tag.JoinedPerformers ?? "<unknown>",
                    [Audio.Media.InterfaceConsts.Album] = file.Tag.Album,
                    [Audio.Media.InterfaceConsts.Duration] = (long)file.Properties.Duration.TotalMilliseconds,
                    [Audio.Media.InterfaceConsts.DateAdded] = new DateTimeOffset(File.GetCreationTimeUtc(path)).ToUnixTimeSeconds(),
                    [Audio.Media.InterfaceConsts.IsMusic] = 1,
                };
            }
            catch (Exception)
            {
            }
            Scanned[path] = (written, row);
            return row;
        }

        /// <summary>The scanned audio files the playlist's entries name, in order.</summary>
        static IEnumerable<Dictionary<string, object>> Members(long playlistId)
        {
            var playlist = PlaylistFiles().FirstOrDefault(p => IdOf(p) == playlistId);
            if (playlist == null)
                return Enumerable.Empty<Dictionary<string, object>>();
            return File.ReadAllLines(playlist).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(playlist), l.Replace('\\', '/'))))
                .Where(p => File.Exists(p) && HasExtension(p, AudioExtensions))
                .Select(AudioRow).Where(r => r != null).ToList();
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
                // Anything beyond these simple terms throws ArgumentException here (OR, LIKE, IN,
                // parentheses, functions), where Android hands the selection to SQLite as a WHERE
                // clause.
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
