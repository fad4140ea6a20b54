using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using REALShufflePlayer.Shared.Services;

namespace REALShufflePlayer.Shared.Models
{
    /// <summary>
    /// A song of a playlist, whatever its source; Type tells where it comes from and how Token,
    /// Tree and Path are to be read.
    /// </summary>
    public class Song : INotifyPropertyChanged
    {
        private string _title;
        private string _artist;
        private string _album;
        private TimeSpan _duration;
        private int _bitrate;
        private LikeFilter _rating;
        private string _token;
        private string _uniqueId;
        private IList<string> _tree;
        private string _path;
        private string _driveId;
        private string _thumbnailUri;
        private DateTime _date;
        private SongListType _type;
        private bool _played;
        private long _order;
        private int _preventCount;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title { get => _title; set => Set(ref _title, value); }
        public string Artist { get => _artist; set => Set(ref _artist, value); }
        public string Album { get => _album; set => Set(ref _album, value); }
        public TimeSpan Duration { get => _duration; set => Set(ref _duration, value); }
        public int Bitrate { get => _bitrate; set => Set(ref _bitrate, value); }
        public LikeFilter Rating { get => _rating; set => Set(ref _rating, value); }

        /// <summary>
        /// Root folder for songs of a folder, the file path for single files, the cloud id for
        /// OneDrive, Google Drive and Spotify songs.
        /// </summary>
        public string Token { get => _token; set => Set(ref _token, value); }
        public string UniqueId { get => _uniqueId; set => Set(ref _uniqueId, value); }

        /// <summary>
        /// Folder names below Token, ending with the file name.
        /// </summary>
        public IList<string> Tree { get => _tree; set => Set(ref _tree, value); }
        public string Path { get => _path; set => Set(ref _path, value); }
        public string DriveId { get => _driveId; set => Set(ref _driveId, value); }
        public string ThumbnailUri { get => _thumbnailUri; set => Set(ref _thumbnailUri, value); }
        public DateTime Date { get => _date; set => Set(ref _date, value); }
        public SongListType Type { get => _type; set => Set(ref _type, value); }
        public bool Played { get => _played; set => Set(ref _played, value); }

        /// <summary>
        /// Play order: a song played later has a higher number.
        /// </summary>
        public long Order { get => _order; set => Set(ref _order, value); }

        /// <summary>
        /// Everything but files on the device is streamed.
        /// </summary>
        public bool IsRemote => Type != SongListType.LocalDevice
                                && Type != SongListType.IpodLibrary
                                && Type != SongListType.AudioBookLibrary;

        /// <summary>
        /// The kinds whose source can delete the song.
        /// </summary>
        public bool CanBeDeleted => Type == SongListType.LocalDevice
                                    || Type == SongListType.CloudFileList
                                    || Type == SongListType.OneDrive
                                    || Type == SongListType.GoogleDrive
                                    || Type == SongListType.Spotify;

        protected bool PropertyChangesPrevented => _preventCount > 0;

        public string GetDriveIdWithFallback()
        {
            return string.IsNullOrEmpty(DriveId) ? OneDriveService.DefaultDriveId : DriveId;
        }

        /// <summary>
        /// No change is raised until the returned object is disposed.
        /// </summary>
        public IDisposable PreventPropertyUpdates()
        {
            _preventCount++;
            return new PreventScope(this);
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Artist) ? Title : Artist + " - " + Title;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            if (!PropertyChangesPrevented)
            {
                OnPropertyChanged(propertyName);
            }
        }

        private sealed class PreventScope : IDisposable
        {
            private Song _song;

            public PreventScope(Song song)
            {
                _song = song;
            }

            public void Dispose()
            {
                if (_song != null)
                {
                    _song._preventCount--;
                    _song = null;
                }
            }
        }
    }
}
