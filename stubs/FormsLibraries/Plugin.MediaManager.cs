// Stand-in for Plugin.MediaManager (the modified 0.4.x fork the app targets): the Forms-side
// abstractions. The Android stand-in provides the implementation and sets
// CrossMediaManager.Current; IAudioPlayer is implemented by the Android head's player.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.Enums;

namespace Plugin.MediaManager
{
    /// <summary>
    /// Current stays null until something sets it, whereas the plugin's own CrossMediaManager
    /// creates its implementation lazily on first read.
    /// </summary>
    public static class CrossMediaManager
    {
        /// <summary>
        /// Set by the platform implementation at start-up.
        /// </summary>
        public static IMediaManager Current { get; set; }
    }
}

namespace Plugin.MediaManager.Abstractions.Enums
{
    public enum MediaPlayerStatus
    {
        Stopped,
        Paused,
        Playing,
        Loading,
        Buffering,
        Failed
    }

    /// <summary>
    /// Only Audio exists here; the plugin also has a Video type.
    /// </summary>
    public enum MediaFileType
    {
        Audio
    }

    public enum ResourceAvailability
    {
        Remote,
        Local
    }

    /// <summary>
    /// Only None exists here; the plugin also has repeat-one and repeat-all.
    /// </summary>
    public enum RepeatType
    {
        None
    }
}

namespace Plugin.MediaManager.Abstractions
{
    public interface IMediaManager
    {
        IAudioPlayer AudioPlayer { get; set; }
        bool IsAudioPlayerInitalized { get; }
        IPlaybackController PlaybackController { get; set; }
        IMediaQueue MediaQueue { get; }
        MediaPlayerStatus Status { get; }
        TimeSpan Position { get; }
        TimeSpan Duration { get; }

        /// <summary>
        /// Queues the files and starts the first at position; smooth asks for a cross-fade from the
        /// current file, autoPlay false only prepares it.
        /// </summary>
        Task Play(bool autoPlay, bool smooth, TimeSpan position, IEnumerable<IMediaFile> mediaFiles);
        Task Play();
        Task Pause();
        Task Stop();
        Task Seek(TimeSpan position);
    }

    /// <summary>
    /// The player the media manager drives; it reports back through Callback.
    /// </summary>
    public interface IAudioPlayer
    {
        IPlaybackCallback Callback { get; set; }
        MediaPlayerStatus Status { get; }
        TimeSpan Position { get; }
        TimeSpan Duration { get; }

        /// <summary>
        /// A null mediaFile resumes the current one.
        /// </summary>
        Task Play(bool autoPlay, bool smooth, TimeSpan position, IMediaFile mediaFile = null);
        Task Pause();
        Task Stop();
        Task Seek(TimeSpan position);
    }

    public interface IPlaybackCallback
    {
        void MediaFailed(string description, Exception exception);
        void MediaFinished(IMediaFile file, bool playNextSmooth);
        void PlayingChanged(TimeSpan position, TimeSpan duration);
        void StatusChanged(MediaPlayerStatus status);
        void MediaChanged(string id);
    }

    /// <summary>
    /// What the media controls (notification, lock screen, headset) ask of the app.
    /// </summary>
    public interface IPlaybackController
    {
        Task PlayPause();
        Task PlayNext();
        Task PlayPrevious();
    }

    public interface IMediaQueue : IList<IMediaFile>
    {
        RepeatType Repeat { get; set; }
    }

    public interface IMediaFile
    {
        string Id { get; }
        string Url { get; }
        MediaFileType Type { get; }
        ResourceAvailability Availability { get; }
        string AuthToken { get; set; }
        string ContentType { get; set; }
        bool ExtractMetadata { get; set; }
        IMediaFileMetadata Metadata { get; set; }
    }

    public interface IMediaFileMetadata
    {
        string Title { get; }
        string DisplayTitle { get; }
        string Artist { get; }
        string AlbumArtist { get; }
        string Album { get; }
        /// <summary>In seconds.</summary>
        int Duration { get; }
        string AlbumArtUri { get; }
        object AlbumArt { get; }
        bool HasPlaceholderArt { get; }
    }
}

namespace Plugin.MediaManager.Abstractions.Implementations
{
    public class MediaFile : IMediaFile
    {
        public MediaFile(string url, MediaFileType type, ResourceAvailability availability, string id)
        {
            Url = url;
            Type = type;
            Availability = availability;
            Id = id;
        }

        public string Id { get; }
        public string Url { get; }
        public MediaFileType Type { get; }
        public ResourceAvailability Availability { get; }
        public string AuthToken { get; set; }
        public string ContentType { get; set; }
        public bool ExtractMetadata { get; set; } = true;
        public IMediaFileMetadata Metadata { get; set; }
    }

    public class MediaFileMetadata : IMediaFileMetadata
    {
        public string Title { get; set; }
        public string DisplayTitle { get; set; }
        public string Artist { get; set; }
        public string AlbumArtist { get; set; }
        public string Album { get; set; }
        public string Writer { get; set; }
        public int Duration { get; set; }
        public string AlbumArtUri { get; set; }
        public string ArtUri { get; set; }
        public string DisplayIconUri { get; set; }
        public object AlbumArt { get; set; }
        public object Art { get; set; }
        public object DisplayIcon { get; set; }
        public bool HasPlaceholderArt { get; set; }
    }

    /// <summary>
    /// This queue is a plain ObservableCollection: Repeat is only stored and nothing here moves
    /// through the queue, unlike the plugin's queue, which keeps a current item and index.
    /// </summary>
    public class MediaQueue : ObservableCollection<IMediaFile>, IMediaQueue
    {
        public RepeatType Repeat { get; set; }
    }
}

namespace Plugin.MediaManager.Abstractions.EventArguments
{
    public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs e);
    public delegate void MediaFailedEventHandler(object sender, MediaFailedEventArgs e);
    public delegate void MediaFinishedEventHandler(object sender, MediaFinishedEventArgs e);
    public delegate void PlayingChangedEventHandler(object sender, PlayingChangedEventArgs e);
    public delegate void BufferingChangedEventHandler(object sender, BufferingChangedEventArgs e);

    public class MediaFailedEventArgs : EventArgs
    {
        public MediaFailedEventArgs(string description, Exception exception)
        {
            Description = description;
            Exception = exception;
        }

        public string Description { get; }
        public Exception Exception { get; }
    }

    public class MediaFinishedEventArgs : EventArgs
    {
        public MediaFinishedEventArgs(IMediaFile file, bool playNextSmooth)
        {
            File = file;
            PlayNextSmooth = playNextSmooth;
        }

        public IMediaFile File { get; }
        public bool PlayNextSmooth { get; }
    }

    public class PlayingChangedEventArgs : EventArgs
    {
        public PlayingChangedEventArgs(double progress, TimeSpan position, TimeSpan duration)
        {
            Progress = progress;
            Position = position;
            Duration = duration;
        }

        public double Progress { get; }
        public TimeSpan Position { get; }
        public TimeSpan Duration { get; }
    }

    public class BufferingChangedEventArgs : EventArgs
    {
        public BufferingChangedEventArgs(double progress, TimeSpan bufferedTime)
        {
            Progress = progress;
            BufferedTime = bufferedTime;
        }

        public double Progress { get; }
        public TimeSpan BufferedTime { get; }
    }

    public class StatusChangedEventArgs : EventArgs
    {
        public StatusChangedEventArgs(MediaPlayerStatus status)
        {
            Status = status;
        }

        public MediaPlayerStatus Status { get; }
    }
}
