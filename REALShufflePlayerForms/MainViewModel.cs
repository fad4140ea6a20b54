/*
 * Holds the bindable state behind MainView: panel visibility flags, bar and grid sizes, the chosen
 * filter strings and playlist, and commands that show toasts. Settings, Songs and CurrentSong have
 * no backing fields and are read straight from the PlaybackController singleton. The constructor
 * subscribes to that singleton's PropertyChanged, and every name it reports is raised again here,
 * which refreshes bindings to those pass-throughs. UnregisterEvents must be called when this
 * object is dropped, because the singleton's event otherwise keeps a reference to it. Parent links
 * back to the view so a command can reset its filters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Services;
using REALShufflePlayer.Forms.Views;
using REALShufflePlayer.Shared.Models;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace REALShufflePlayer.Forms
{
    public class MainViewModel : INotifyPropertyChanged
    {
        private SongListF _favorites;
        private bool _showProgress;
        /// <summary>
        /// Default bar heights and grid lengths used until the view assigns others.
        /// </summary>
        private double _topBarHeight = 40;
        private bool _albumArtVisible;
        private bool _isTemporaryPlaylist;
        private bool _rightSidebarVisible;
        private bool _filtersOpen;
        private bool _volumeVisible;
        private double _bottomBarHeight = 50;
        /// <summary>
        /// Desktop layout is assumed until something sets DesktopMode to false.
        /// </summary>
        private bool _desktopMode = true;
        private GridLength _bottomGridLength = new GridLength(110);
        private GridLength _albumWidthGridLength = new GridLength(110);
        private bool _settingsVisible;
        private bool _editTagVisible;
        private SongF _tagSong;
        private bool _extraAlbumArtVisible;
        private bool _colorWheelVisible;
        private ICommand _showInfoCommand;
        /// <summary>
        /// Each filter selection starts at the all-songs text, the first entry of TimeFilters,
        /// DurationFilters and LikeFilters below.
        /// </summary>
        private string _timeFilter = Strings.FilterAllSongs_Content;
        private ICommand _showSmartShuffleInfoCommand;
        private ICommand _filterLongCommand;
        private ICommand _exportLongPressedCommand;
        private bool _isEditing;
        private SongListMeta _selectedPlaylist;
        /// <summary>
        /// Set from outside; may be null, which is why FilterLongCommand calls it through a
        /// null-conditional.
        /// </summary>
        public MainView Parent { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Picker texts for the transition length: an off option, then increasing durations.
        /// </summary>
        public List<string> SmoothTransitionItems { get; set; }=new List<string>()
        {
            Strings.NoTransition_Content,
            Strings.ThreeSeconds_Content,
            Strings.FiveSeconds_Content,
            Strings.TenSeconds_Content,
            Strings.FiveteenSeconds_Content
        };

        public List<string> LikeFilters { get; set; }=new List<string>()
        {
            Strings.FilterAllSongs_Content,
            Strings.FilterUnrated_Content,
            Strings.FilterLiked_Content,
            Strings.FilterDisliked_Content
        };

        /// <summary>
        /// After the all-songs entry, time windows run from one day up to a decade in increasing
        /// order.
        /// </summary>
        public List<string> TimeFilters { get; set; } = new List<string>()
        {
            Strings.FilterAllSongs_Content,
            Strings.FilterTime1D_Content,
            Strings.FilterTime3D_Content,
            Strings.FilterTime1W_Content,
            Strings.FilterTime2W_Content,
            Strings.FilterTime1M_Content,
            Strings.FilterTime1Q_Content,
            Strings.FilterTime1HY_Content,
            Strings.FilterTime1Y_Content,
            Strings.FilterTime15Y_Content,
            Strings.FilterTime2Y_Content,
            Strings.FilterTime25Y_Content,
            Strings.FilterTime3Y_Content,
            Strings.FilterTime35Y_Content,
            Strings.FilterTime4Y_Content,
            Strings.FilterTime45Y_Content,
            Strings.FilterTime5Y_Content,
            Strings.FilterTimeDecade_Content,
        };

        /// <summary>
        /// All "less than" bounds come first, rising from one to sixty minutes, then the "more
        /// than" bounds in the same rising order.
        /// </summary>
        public List<string> DurationFilters { get; set; } = new List<string>()
        {
            Strings.FilterAllSongs_Content,
            Strings.FilterDurationLess1M_Content,
            Strings.FilterDurationLess2M_Content,
            Strings.FilterDurationLess3M_Content,
            Strings.FilterDurationLess4M_Content,
            Strings.FilterDurationLess5M_Content,
            Strings.FilterDurationLess10M_Content,
            Strings.FilterDurationLess30M_Content,
            Strings.FilterDurationLess45M_Content,
            Strings.FilterDurationLess60M_Content,
            Strings.FilterDurationMore1M_Content,
            Strings.FilterDurationMore2M_Content,
            Strings.FilterDurationMore3M_Content,
            Strings.FilterDurationMore4M_Content,
            Strings.FilterDurationMore5M_Content,
            Strings.FilterDurationMore10M_Content,
            Strings.FilterDurationMore30M_Content,
            Strings.FilterDurationMore45M_Content,
            Strings.FilterDurationMore60M_Content
        };

        /// <summary>
        /// Maps a name to a Xamarin.Forms color; each key equals the Color field name it points to.
        /// The field is readonly but the dictionary itself can still be changed, and reading an
        /// absent key through the indexer throws KeyNotFoundException.
        /// </summary>
        public readonly Dictionary<string, Color> ThemeColors = new Dictionary<string, Color>
        {
            { "RoyalBlue", Color.RoyalBlue },
            { "Black", Color.Black },
            { "Blue", Color.Blue },
            { "BlueViolet", Color.BlueViolet },
            { "Brown", Color.Brown },
            { "Crimson", Color.Crimson },
            { "DarkBlue", Color.DarkBlue },
            { "DarkGreen", Color.DarkGreen },
            { "DarkSlateBlue", Color.DarkSlateBlue },
            { "DarkRed", Color.DarkRed },
            { "DeepSkyBlue", Color.DeepSkyBlue },
            { "OrangeRed", Color.OrangeRed }
        };

        /// <summary>
        /// Emptied whenever EditTagVisible is assigned false.
        /// </summary>
        private ObservableCollection<AlbumArtSuggestion> _albumArtSuggestions =
            new ObservableCollection<AlbumArtSuggestion>();
        /// <summary>
        /// Three built-in entries, temporary, favorites and music library, each tied to a .jrsp
        /// file name. Helper.IsDark is read once, when this instance is built.
        /// </summary>
        public ObservableCollection<SongListMeta> Playlists { get; } = new ObservableCollection<SongListMeta>
                {
                    new SongListMeta(Strings.TemporaryPlaylist, @"tmp.jrsp", "tmp.jrsp",
                        Shared.Models.SongListType.USER_DEF_PLAYLIST, Helper.IsDark),
                    new SongListMeta(Strings.FavoritesCode, @"favorites.jrsp", "favorites.jrsp",
                        Shared.Models.SongListType.USER_DEF_PLAYLIST, Helper.IsDark),
                    new SongListMeta(Strings.MusicLibrary, @"library.jrsp", "library.jrsp",
                        Shared.Models.SongListType.MUSIC_LIBRARY, Helper.IsDark)
                };

        /// <summary>
        /// Subscribes to the shared controller so its changes show up as changes of this object.
        /// </summary>
        public MainViewModel()
        {
            PlaybackController.Instance.PropertyChanged += PlaybackControllerOnPropertyChanged;
        }

        /// <summary>
        /// Forwards the controller's property name unchanged, so a controller change to Settings,
        /// Songs or CurrentSong updates bindings to the matching property here; names with no
        /// matching property here are raised as well.
        /// </summary>
        private void PlaybackControllerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        internal void UnregisterEvents()
        {
            PlaybackController.Instance.PropertyChanged -= PlaybackControllerOnPropertyChanged;
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so the setters below pass no
        /// argument.
        /// </summary>
        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Every setter in this class follows the same pattern: return early when the new value
        /// equals the stored one, else store it and raise PropertyChanged, so a repeated write
        /// notifies no bindings.
        /// </summary>
        public SongF TagSong
        {
            get => _tagSong;
            set
            {
                // The static Equals accepts null on either side, so clearing an already-null
                // TagSong is a no-op.
                if (Equals(value, _tagSong))
                    return;
                _tagSong = value;
                OnPropertyChanged();
            }
        }

        public string SmoothTransitionText => Strings.Smooth_Transition__PRO_;

        public bool IsAndroid => Device.RuntimePlatform == Device.Android;
        public bool IsApple => Device.RuntimePlatform == Device.iOS;
        /// <summary>
        /// Always true in this class.
        /// </summary>
        public bool IsFree => true;

        public string TimeFilter
        {
            get => _timeFilter;
            set
            {
                if (value == _timeFilter)
                    return;
                _timeFilter = value;
                OnPropertyChanged();
            }
        }

        private string _durationFilter = Strings.FilterAllSongs_Content;

        public string DurationFilter
        {
            get => _durationFilter;
            set
            {
                if (value == _durationFilter)
                    return;
                _durationFilter = value;
                OnPropertyChanged();
            }
        }

        private string _likeFilter = Strings.FilterAllSongs_Content;

        public string LikeFilter
        {
            get => _likeFilter;
            set
            {
                if (value == _likeFilter)
                    return;
                _likeFilter = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<AlbumArtSuggestion> AlbumArtSuggestions
        {
            get => _albumArtSuggestions;
            set
            {
                if (Equals(value, _albumArtSuggestions))
                    return;
                _albumArtSuggestions = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// No backing field; its change notifications arrive through
        /// PlaybackControllerOnPropertyChanged.
        /// </summary>
        public SettingsF Settings => PlaybackController.Instance.Settings;

        public ICommand ShowInfoCommand
        {
            get
            {
                // Created on first read and reused afterwards; the command parameter is cast to
                // string, so a non-string parameter throws InvalidCastException when executed.
                return _showInfoCommand ?? (_showInfoCommand = new Command(p =>
                {
                    Helper.ShowToast((string)p);
                }));
            }

            // Lets a binding or caller replace the lazily built command.
            set
            {
                if (Equals(value, _showInfoCommand))
                    return;
                _showInfoCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand ShowSmartShuffleInfoCommand
        {
            get
            {
                return _showSmartShuffleInfoCommand ?? (_showSmartShuffleInfoCommand = new Command(p =>
                       {
                           // The cast only checks the parameter's type; both branches below
                           // overwrite the text.
                           var txt = (string)p;

                           // Needs both Shuffle and SmartShuffle on. For example, with 3 of 10
                           // songs marked Played the toast shows the "smart shuffle is on" text, a
                           // new line, then Strings.Played followed directly by "3 / 10".
                           if (Settings.Shuffle && Settings.SmartShuffle)
                               txt = Strings.SmartShuffleIsOnAndPreventsTheRepeatedPlaybackOfSongs +
                                     Environment.NewLine + Strings.Played + Songs.Songs.Count(s => s.Played) + @" / "
                                     + Songs.Songs.Count;
                           else
                               txt = Strings.SmartShuffleIsOffAndDonTPreventsTheRepeatedPlaybackOfSongs +
                                     Environment.NewLine + Strings.RecommendationTurnOnSmartShuffle;
                           Helper.ShowToast(txt);
                       }));
            }

            set
            {
                if (Equals(value, _showSmartShuffleInfoCommand))
                    return;
                _showSmartShuffleInfoCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand FilterLongCommand
        {
            get
            {
                // Shows the toast text passed as parameter, then asks the view, if one is
                // attached, to reset its filters.
                return _filterLongCommand ?? (_filterLongCommand = new Command(p =>
                       {
                           Helper.ShowToast((string)p);
                           Parent?.ResetFilters();
                       }));
            }

            set
            {
                if (Equals(value, _filterLongCommand))
                    return;
                _filterLongCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand ExportLongPressedCommand
        {
            get
            {
                // Only shows the passed text as a toast.
                return _exportLongPressedCommand ?? (_exportLongPressedCommand = new Command(async p =>
                       {
                           Helper.ShowToast((string)p);
                       }));
            }

            set
            {
                if (Equals(value, _exportLongPressedCommand))
                    return;
                _exportLongPressedCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Read from the controller on each access; refreshed in the UI through the forwarded
        /// change events.
        /// </summary>
        public SongF CurrentSong => PlaybackController.Instance.CurrentSong;

        /// <summary>
        /// Unlike Songs, Favorites keeps its own reference and is not read from the controller.
        /// </summary>
        public SongListF Favorites
        {
            get => _favorites;
            set
            {
                if (Equals(value, _favorites))
                    return;
                _favorites = value;
                OnPropertyChanged();
            }
        }

        public SongListF Songs => PlaybackController.Instance.Songs;
        
        public bool ShowProgress
        {
            get => _showProgress;
            set
            {
                if (value == _showProgress)
                    return;
                _showProgress = value;
                OnPropertyChanged();
            }
        }

        public bool FiltersOpen
        {
            get => _filtersOpen;
            set
            {
                if (value == _filtersOpen)
                    return;
                _filtersOpen = value;
                OnPropertyChanged();
            }
        }

        public bool AlbumArtVisible
        {
            get => _albumArtVisible;
            set
            {
                if (value == _albumArtVisible)
                    return;
                _albumArtVisible = value;
                OnPropertyChanged();
            }
        }

        public bool RightSidebarVisible
        {
            get => _rightSidebarVisible;
            set
            {
                if (value == _rightSidebarVisible)
                    return;
                _rightSidebarVisible = value;
                OnPropertyChanged();
            }
        }

        public bool DesktopMode
        {
            get => _desktopMode;
            set
            {
                if (value == _desktopMode)
                    return;
                _desktopMode = value;
                OnPropertyChanged();
            }
        }

        public bool IsEditing
        {
            get => _isEditing;
            set
            {
                if (value == _isEditing)
                    return;
                _isEditing = value;
                OnPropertyChanged();
            }
        }

        public bool VolumeVisible
        {
            get => _volumeVisible;
            set
            {
                if (value == _volumeVisible)
                    return;
                _volumeVisible = value;
                OnPropertyChanged();
            }
        }

        public double TopBarHeight
        {
            get => _topBarHeight;
            set
            {
                // double.Equals treats NaN as equal to NaN, so writing NaN twice raises only one
                // change.
                if (value.Equals(_topBarHeight))
                    return;
                _topBarHeight = value;
                OnPropertyChanged();
            }
        }

        public double BottomBarHeight
        {
            get => _bottomBarHeight;
            set
            {
                if (value.Equals(_bottomBarHeight))
                    return;
                _bottomBarHeight = value;
                OnPropertyChanged();
            }
        }

        public bool ColorWheelVisible
        {
            get => _colorWheelVisible;
            set
            {
                if (value == _colorWheelVisible)
                    return;
                _colorWheelVisible = value;
                OnPropertyChanged();
            }
        }

        public SongListMeta SelectedPlaylist
        {
            get => _selectedPlaylist;
            set
            {
                if (Equals(value, _selectedPlaylist))
                    return;
                _selectedPlaylist = value;
                OnPropertyChanged();
            }
        }

        public GridLength BottomGridLength
        {
            get => _bottomGridLength;
            set
            {
                // GridLength equality compares both the value and the unit type, so 110 absolute
                // and 110 star count as different.
                if (value.Equals(_bottomGridLength))
                    return;
                _bottomGridLength = value;
                OnPropertyChanged();
            }
        }

        public GridLength AlbumWidthGridLength
        {
            get => _albumWidthGridLength;
            set
            {
                if (value.Equals(_albumWidthGridLength))
                    return;
                _albumWidthGridLength = value;
                OnPropertyChanged();
            }
        }

        public bool SettingsVisible
        {
            get => _settingsVisible;
            set
            {
                if (value == _settingsVisible)
                    return;
                _settingsVisible = value;
                OnPropertyChanged();
            }
        }

        public bool EditTagVisible
        {
            get => _editTagVisible;
            set
            {
                // Clearing runs before the equality check, so assigning false empties the
                // suggestions even when the panel is already hidden, while no change event is
                // raised in that case.
                if (!value)
                {
                    AlbumArtSuggestions.Clear();
                }

                if (value == _editTagVisible)
                    return;
                _editTagVisible = value;
                OnPropertyChanged();
            }
        }

        public bool ExtraAlbumArtVisible
        {
            get => _extraAlbumArtVisible;
            set
            {
                if (value == _extraAlbumArtVisible)
                    return;
                _extraAlbumArtVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Plain flag; nothing in this class derives it from SelectedPlaylist.
        /// </summary>
        public bool IsTemporaryPlaylist
        {
            get => _isTemporaryPlaylist;
            set
            {
                if (value == _isTemporaryPlaylist)
                    return;
                _isTemporaryPlaylist = value;
                OnPropertyChanged();
            }
        }
    }
}
