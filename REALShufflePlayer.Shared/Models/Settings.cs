/*
 * Keeps the app-wide preferences and tells listeners about each real change. Every setter returns
 * early when the new value equals the stored one; otherwise it stores the value and raises
 * PropertyChanged with the property's own name through OnPropertyChanged.
 * MemberSerialization.OptIn makes Json.NET read and write only the JsonProperty members, so the
 * backing fields and the event stay out of the JSON. The parameterless constructor leaves all
 * fields at their type defaults, while Settings(bool) turns both shuffle switches on.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace REALShufflePlayer.Shared.Models
{
    /// <summary>
    /// The user's settings (config.json). Opt-in serialization: each setting carries
    /// JsonProperty.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class Settings : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields; a setting absent from a loaded file keeps its default of false, 0 or
        /// null.
        /// </summary>
        private bool _shuffle;
        private bool _smartShuffle;
        private bool _trueShuffle;
        private bool _hotNotMode;
        private int _hotNotTimeout;
        private int _smoothTransitionOffset;
        private int _fetchLimit;
        private SystemColor _accentColor;
        private int _appTheme;
        private string _currentPlaylist;
        private bool _seperatePlaybackSettings;
        private bool _doNotInterruptMusic;
        private bool _artistHidden;
        private bool _albumHidden;
        private bool _bitrateHidden;
        private bool _dateHidden;
        private bool _pathHidden;
        private bool _addedHew;

        /// <summary>
        /// Every setting starts at false, 0 or null here, shuffle included; Json.NET picks this
        /// public parameterless constructor when loading.
        /// </summary>
        public Settings()
        {
        }

        /// <summary>
        /// The settings of a first start: smart shuffle on.
        /// </summary>
        public Settings(bool initialize)
        {
            // Fields are written directly, so construction raises no PropertyChanged.
            _shuffle = true;
            _smartShuffle = true;
        }

        /// <summary>
        /// Raised once per effective change; the setters always pass their property's name, never
        /// null.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shuffles the playback.
        /// </summary>
        [JsonProperty]
        public bool Shuffle
        {
            // JsonProperty without a name writes each setting under its C# name, e.g. "Shuffle":
            // true, so renaming a property loses that setting in existing files.
            get => _shuffle;
            set
            {
                // Assigning the current value again returns here without a notification, so
                // listeners are not woken for nothing.
                if (value == _shuffle)
                {
                    return;
                }

                _shuffle = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Shuffles among songs not played yet.
        /// </summary>
        [JsonProperty]
        public bool SmartShuffle
        {
            // SmartShuffle is stored independently of Shuffle; neither setter changes the other
            // switch.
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
        /// Draws true random numbers for shuffling.
        /// </summary>
        [JsonProperty]
        public bool TrueShuffle
        {
            get => _trueShuffle;
            set
            {
                if (value == _trueShuffle)
                {
                    return;
                }

                _trueShuffle = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Waits for a rating after each song.
        /// </summary>
        [JsonProperty]
        public bool HotNotMode
        {
            // This is the app-wide switch; SongList has its own HotNotMode, Shuffle and
            // SmartShuffle with the same notifying setters.
            get => _hotNotMode;
            set
            {
                if (value == _hotNotMode)
                {
                    return;
                }

                _hotNotMode = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Seconds of the rating wait; 0 waits forever.
        /// </summary>
        [JsonProperty]
        public int HotNotTimeout
        {
            get => _hotNotTimeout;
            set
            {
                // Any int is stored; the setter neither clamps nor rejects negative values.
                if (value == _hotNotTimeout)
                {
                    return;
                }

                _hotNotTimeout = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Milliseconds of the smooth transition; 0 for none.
        /// </summary>
        [JsonProperty]
        public int SmoothTransitionOffset
        {
            get => _smoothTransitionOffset;
            set
            {
                // Any int is stored here as well, with no range check.
                if (value == _smoothTransitionOffset)
                {
                    return;
                }

                _smoothTransitionOffset = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Videos fetched per online source; 0 for no limit.
        /// </summary>
        [JsonProperty]
        public int FetchLimit
        {
            get => _fetchLimit;
            set
            {
                if (value == _fetchLimit)
                {
                    return;
                }

                _fetchLimit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null for the default accent colour.
        /// </summary>
        [JsonProperty]
        public SystemColor AccentColor
        {
            get => _accentColor;
            set
            {
                // SystemColor is compared with ==. Unless that type overloads the operator, this
                // is reference equality, so assigning an equal but new object still notifies. Null
                // against null returns early.
                if (value == _accentColor)
                {
                    return;
                }

                _accentColor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 0 system, 1 light, 2 dark.
        /// </summary>
        [JsonProperty]
        public int AppTheme
        {
            get => _appTheme;
            set
            {
                // There is no check against the range 0 to 2: any int is stored and announced.
                if (value == _appTheme)
                {
                    return;
                }

                _appTheme = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// "tmp", "favorites", "library" or a playlist's file name.
        /// </summary>
        [JsonProperty]
        public string CurrentPlaylist
        {
            get => _currentPlaylist;
            set
            {
                // String == compares ordinally and case-sensitively, so "Library" after "library"
                // counts as a change; null and empty also differ.
                if (value == _currentPlaylist)
                {
                    return;
                }

                _currentPlaylist = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each list keeps its own shuffle and hot-or-not switches.
        /// </summary>
        [JsonProperty]
        public bool SeperatePlaybackSettings
        {
            get => _seperatePlaybackSettings;
            set
            {
                // Only the flag is kept here; switching it neither copies nor resets the shuffle
                // switches of any list.
                if (value == _seperatePlaybackSettings)
                {
                    return;
                }

                _seperatePlaybackSettings = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Switching lists keeps the playing list playing.
        /// </summary>
        [JsonProperty]
        public bool DoNotInterruptMusic
        {
            get => _doNotInterruptMusic;
            set
            {
                if (value == _doNotInterruptMusic)
                {
                    return;
                }

                _doNotInterruptMusic = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The five *Hidden flags below have no summary and default to false; each follows the same
        /// compare, store and notify pattern.
        /// </summary>
        [JsonProperty]
        public bool ArtistHidden
        {
            get => _artistHidden;
            set
            {
                if (value == _artistHidden)
                {
                    return;
                }

                _artistHidden = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty]
        public bool AlbumHidden
        {
            get => _albumHidden;
            set
            {
                if (value == _albumHidden)
                {
                    return;
                }

                _albumHidden = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty]
        public bool BitrateHidden
        {
            get => _bitrateHidden;
            set
            {
                if (value == _bitrateHidden)
                {
                    return;
                }

                _bitrateHidden = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty]
        public bool DateHidden
        {
            get => _dateHidden;
            set
            {
                if (value == _dateHidden)
                {
                    return;
                }

                _dateHidden = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty]
        public bool PathHidden
        {
            get => _pathHidden;
            set
            {
                if (value == _pathHidden)
                {
                    return;
                }

                _pathHidden = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The demo playlist was added once.
        /// </summary>
        [JsonProperty]
        public bool AddedHew
        {
            get => _addedHew;
            set
            {
                if (value == _addedHew)
                {
                    return;
                }

                _addedHew = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Virtual so a derived class can change how changes are announced. CallerMemberName fills
        /// in the name, so the Shuffle setter raises "Shuffle" without passing it.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call does nothing when no one has subscribed. It reads the
            // delegate once, so a handler removed meanwhile cannot cause a null dereference.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
