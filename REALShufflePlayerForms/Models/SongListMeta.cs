/*
 * Describes one playlist for the pickers and for its .meta file. The display name, file name,
 * source id and list type are serialized, while the theme flag and icon names are JsonIgnore
 * runtime state. Setting DarkMode raises change notifications for both DarkMode and Icon, so a
 * bound picker swaps to the icon for the theme. Icon names come from a switch on Type, and entries
 * sort by display name, ignoring case under the current culture.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using REALShufflePlayer.Shared.Models;

namespace REALShufflePlayer.Forms.Models
{
    /// <summary>
    /// A playlist's entry in the pickers, saved beside the list as its .meta file.
    /// </summary>
    public class SongListMeta : INotifyPropertyChanged, IComparable<SongListMeta>, IComparable
    {
        /// <summary>
        /// Theme flag behind DarkMode. The constructor sets it directly, so creating an entry
        /// raises no change event.
        /// </summary>
        private bool _darkMode;

        public SongListMeta()
        {
        }

        public SongListMeta(string displayName, string filename, string id, SongListType type, bool darkMode)
        {
            DisplayName = displayName;
            Filename = filename;
            Id = id;
            Type = type;
            _darkMode = darkMode;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayName { get; set; }

        /// <summary>
        /// The list's file name in the app folder.
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// The list's source id, if it has a source.
        /// </summary>
        public string Id { get; set; }

        public SongListType Type { get; set; }

        [JsonIgnore]
        public bool DarkMode
        {
            get => _darkMode;
            set
            {
                // Setting the same value again returns early, so bindings see no redundant change
                // events.
                if (value == _darkMode)
                {
                    return;
                }

                _darkMode = value;
                OnPropertyChanged();
                // Icon is computed from DarkMode, so its binding must be told to re-read it as
                // well.
                OnPropertyChanged(nameof(Icon));
            }
        }

        /// <summary>
        /// The icon for the current theme.
        /// </summary>
        [JsonIgnore]
        public string Icon => DarkMode ? IconDark : GetIconName(false);

        [JsonIgnore]
        public string IconDark => GetIconName(true);

        public string GetIdWithFallback()
        {
            // Lists without a source id are identified by their file name; for example, a null or
            // empty Id with Filename "rock.json" gives "rock.json".
            return string.IsNullOrEmpty(Id) ? Filename : Id;
        }

        public int CompareTo(SongListMeta other)
        {
            // A null other compares as a null name, which string.Compare orders before any string,
            // so a named entry sorts after it.
            return string.Compare(DisplayName, other?.DisplayName, StringComparison.CurrentCultureIgnoreCase);
        }

        public int CompareTo(object obj)
        {
            // An argument that is not a SongListMeta becomes null and is compared like a missing
            // entry.
            return CompareTo(obj as SongListMeta);
        }

        public override string ToString()
        {
            return DisplayName;
        }

        private string GetIconName(bool white)
        {
            // white picks the variant used on dark backgrounds. Both Spotify types share one icon
            // pair, and any type not listed, such as a user playlist, gets the generic playlist
            // icon.
            switch (Type)
            {
                case SongListType.Local:
                    return white ? "folderwhite.png" : "folder.png";
                case SongListType.OneDrive:
                    return white ? "onedrivewhite.png" : "onedrive.png";
                case SongListType.GoogleDrive:
                    return white ? "googledrivewhite.png" : "googledrive.png";
                case SongListType.YouTube:
                    return white ? "youtubewhite.png" : "youtube.png";
                case SongListType.Spotify:
                case SongListType.KindaParsedSpotifySingleTracks:
                    return white ? "spotifywhite.png" : "spotify.png";
                case SongListType.Linked:
                    return white ? "linkwhite.png" : "linkblack.png";
                case SongListType.MUSIC_LIBRARY:
                    return white ? "musicnotewhite.png" : "musicnote.png";
                default:
                    return white ? "playlistwhite.png" : "playlist.png";
            }
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
