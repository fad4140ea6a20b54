/*
 * Holds one playlist's settings as plain auto-properties. Only HotNotMode, Shuffle and
 * SmartShuffle have notifying setters, which return early on an unchanged value and otherwise
 * raise PropertyChanged with their own name. Changing Name, Filter or any other auto-property
 * raises nothing, so listeners learn only of the three playback switches.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace REALShufflePlayer.Shared.Models
{
    /// <summary>
    /// A playlist's state apart from its songs: where it syncs from, how it sorts, filters and
    /// plays. SerializableSongList copies every member both ways.
    /// </summary>
    public class SongList : INotifyPropertyChanged
    {
        private bool _hotNotMode;
        private bool _shuffle;
        private bool _smartShuffle;

        public event PropertyChangedEventHandler PropertyChanged;

        public SortingMode SortingMode { get; set; }
        public bool InvertSorting { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Position in the last played song, in milliseconds.
        /// </summary>
        public double LastPosition { get; set; }

        /// <summary>
        /// UniqueId of the last played song.
        /// </summary>
        public string LastToken { get; set; }

        public string FolderPath { get; set; }
        public string FolderToken { get; set; }
        /// <summary>
        /// OneDrivePath holds a list reference, so the list's contents can change without passing
        /// through the setter, which notifies nothing anyway.
        /// </summary>
        public List<string> OneDrivePath { get; set; }
        public string YoutubePlaylistId { get; set; }
        public LinkedData LinkedData { get; set; }
        public string UnknownString { get; set; }
        public string SaveFilename { get; set; }
        /// <summary>
        /// Every new list gets its own SongFilter, built with a null first argument and every
        /// criterion at None. Filter is therefore not null unless a caller sets it to null.
        /// </summary>
        public SongFilter Filter { get; set; } = new SongFilter(null, LikeFilter.None, TimeFilter.None, DurationFilter.None);
        public string GoogleDriveParentId { get; set; }
        public string SpotifyIdWithType { get; set; }
        public long Order { get; set; }
        public string SystemPlaylistId { get; set; }

        public bool HotNotMode
        {
            get => _hotNotMode;
            set
            {
                // This is the same guard as in Settings: assigning the same value twice gives one
                // notification at most.
                if (value == _hotNotMode)
                {
                    return;
                }

                _hotNotMode = value;
                OnPropertyChanged();
            }
        }

        public bool Shuffle
        {
            get => _shuffle;
            set
            {
                if (value == _shuffle)
                {
                    return;
                }

                _shuffle = value;
                OnPropertyChanged();
            }
        }

        public bool SmartShuffle
        {
            get => _smartShuffle;
            set
            {
                if (value == _smartShuffle)
                {
                    return;
                }

                _smartShuffle = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Virtual; CallerMemberName fills in the name, so the Shuffle setter raises "Shuffle".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Does nothing while no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
