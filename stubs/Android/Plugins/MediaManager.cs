// Stand-in for Plugin.MediaManager's Android part (the modified 0.4.x fork): the media manager installed as CrossMediaManager.Current,
// which queues files and drives the installed audio player; the media session the players report their state to (the lock-screen
// controls reach the app's playback controller through it); the notification icons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.Content;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.Enums;
using Plugin.MediaManager.Abstractions.Implementations;
using Plugin.MediaManager.MediaSession;

namespace Plugin.MediaManager
{
    public class MediaManagerImplementation : IMediaManager
    {
        /// <summary>The platform implementation is the plugin's singleton as soon as the Android assembly loads.</summary>
        [ModuleInitializer]
        internal static void Install()
        {
            CrossMediaManager.Current = new MediaManagerImplementation();
        }

        public MediaSessionManager MediaSessionManager { get; set; }

        public IAudioPlayer AudioPlayer { get; set; }

        public bool IsAudioPlayerInitalized => AudioPlayer != null;

        public IPlaybackController PlaybackController { get; set; }

        public IMediaQueue MediaQueue { get; } = new MediaQueue();

        public MediaPlayerStatus Status => AudioPlayer?.Status ?? MediaPlayerStatus.Stopped;

        public TimeSpan Position => AudioPlayer?.Position ?? TimeSpan.Zero;

        public TimeSpan Duration => AudioPlayer?.Duration ?? TimeSpan.Zero;

        IAudioPlayer Player => AudioPlayer ?? throw new InvalidOperationException("No audio player installed.");

        /// <summary>Queues the files and hands the first to the audio player.</summary>
        public Task Play(bool autoPlay, bool smooth, TimeSpan position, IEnumerable<IMediaFile> mediaFiles)
        {
            MediaQueue.Clear();
            foreach (var file in mediaFiles)
                MediaQueue.Add(file);
            return Player.Play(autoPlay, smooth, position, MediaQueue.FirstOrDefault());
        }

        public Task Play() => Player.Play(true, false, Player.Position);

        public Task Pause() => Player.Pause();

        public Task Stop() => Player.Stop();

        public Task Seek(TimeSpan position) => Player.Seek(position);
    }

    public static class MediaNotificationManagerImplementation
    {
        public static int PauseIconDrawableId { get; set; }

        public static int PlayIconDrawableId { get; set; }

        public static int NextIconDrawableId { get; set; }

        public static int PreviousIconDrawableId { get; set; }

        public static int SmallIconDrawableId { get; set; }

        public static int StopIconDrawableId { get; set; }
    }
}

namespace Plugin.MediaManager.MediaSession
{
    /// <summary>The media session: the playback state the lock screen and notification show.</summary>
    public class MediaSessionManager
    {
        public MediaSessionManager(Context appContext, IMediaManager mediaManager)
        {
        }

        /// <summary>A PlaybackStateCode value.</summary>
        public int State { get; private set; }

        public TimeSpan Position { get; private set; }

        public string ErrorMessage { get; private set; }

        public void UpdatePlaybackState(int state, TimeSpan position, string errorMessage)
        {
            State = state;
            Position = position;
            ErrorMessage = errorMessage;
        }
    }
}

namespace Android.Media.Session
{
    public enum PlaybackStateCode
    {
        None = 0,
        Stopped = 1,
        Paused = 2,
        Playing = 3,
        Buffering = 6,
        Error = 7,
        SkippingToQueueItem = 11,
    }
}
