/*
 * Extends the shared Settings with app-level bool flags, and each flag is serialized through its
 * [JsonProperty] opt-in. Every setter ignores a value equal to the current one and otherwise
 * raises a change notification. The overridden OnPropertyChanged sends that notification to the UI
 * thread through Helper.RunUi. The three autostart flags, SaveDataTrueShuffle and
 * SaveDataUpdateExisting start as true, and the other flags start as false.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Shared.Models;

namespace REALShufflePlayer.Forms.Models
{
    [Localizable(false)]
    [DataContract]
    [JsonObject(MemberSerialization.OptIn)]
    public class SettingsF : Settings
    {
        /// <summary>
        /// These backing fields hold the defaults that apply when a value is neither set in code
        /// nor read from JSON.
        /// </summary>
        private bool _addedLibrary;
        private bool _autostartBluetooth = true;
        private bool _autostartHeadset = true;
        private bool _autostartOnLaunch = true;
        private bool _fastScroll;
        private bool _lockcreenAlbumArtHidden;
        private bool _saveDataFetchNew;
        private bool _saveDataTrueShuffle = true;
        private bool _saveDataUpdateExisting = true;

        /// <summary>
        /// Keeps the field defaults and calls the base constructor with no arguments.
        /// </summary>
        public SettingsF()
        {
        }

        /// <summary>
        /// Besides the base setup driven by initialize, hides the date, album and bitrate values,
        /// which are all members of the base type.
        /// </summary>
        public SettingsF(bool initialize) : base(initialize)
        {
            DateHidden = true;
            AlbumHidden = true;
            BitrateHidden = true;
        }

        [JsonProperty]
        public bool AddedLibrary
        {
            get => _addedLibrary;
            set
            {
                // Returning early on an equal value keeps bound views from getting a notification
                // when nothing changed.
                if (value == _addedLibrary)
                {
                    return;
                }

                _addedLibrary = value;
                // CallerMemberName fills in "AddedLibrary", so no name string has to be kept in
                // step with the property.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as true, and a value found in stored JSON replaces it because the property is
        /// opted into serialization.
        /// </summary>
        [JsonProperty]
        public bool AutostartBluetooth
        {
            get => _autostartBluetooth;
            set
            {
                if (value == _autostartBluetooth)
                {
                    return;
                }

                _autostartBluetooth = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty]
        public bool AutostartHeadset
        {
            get => _autostartHeadset;
            set
            {
                if (value == _autostartHeadset)
                {
                    return;
                }

                _autostartHeadset = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty]
        public bool AutostartOnLaunch
        {
            get => _autostartOnLaunch;
            set
            {
                if (value == _autostartOnLaunch)
                {
                    return;
                }

                _autostartOnLaunch = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as false, like the other flags whose backing field has no initializer.
        /// </summary>
        [JsonProperty]
        public bool FastScroll
        {
            get => _fastScroll;
            set
            {
                if (value == _fastScroll)
                {
                    return;
                }

                _fastScroll = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty]
        public bool LockcreenAlbumArtHidden
        {
            get => _lockcreenAlbumArtHidden;
            set
            {
                if (value == _lockcreenAlbumArtHidden)
                {
                    return;
                }

                _lockcreenAlbumArtHidden = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty]
        public bool SaveDataFetchNew
        {
            get => _saveDataFetchNew;
            set
            {
                if (value == _saveDataFetchNew)
                {
                    return;
                }

                _saveDataFetchNew = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// One of two SaveData flags that start as true; SaveDataFetchNew starts as false.
        /// </summary>
        [JsonProperty]
        public bool SaveDataTrueShuffle
        {
            get => _saveDataTrueShuffle;
            set
            {
                if (value == _saveDataTrueShuffle)
                {
                    return;
                }

                _saveDataTrueShuffle = value;
                OnPropertyChanged();
            }
        }

        [JsonProperty]
        public bool SaveDataUpdateExisting
        {
            get => _saveDataUpdateExisting;
            set
            {
                if (value == _saveDataUpdateExisting)
                {
                    return;
                }

                _saveDataUpdateExisting = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Every setter above ends up here, so each notification runs on the UI thread, and the
        /// property name is passed on unchanged.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            Helper.RunUi(() => base.OnPropertyChanged(propertyName));
        }
    }
}
