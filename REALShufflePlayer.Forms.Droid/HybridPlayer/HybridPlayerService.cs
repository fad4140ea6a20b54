using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Plugin.MediaManager.Abstractions;
using Plugin.MediaManager.Abstractions.EventArguments;
using Plugin.MediaManager.MediaSession;

namespace REALShufflePlayer.Forms.Droid.HybridPlayer
{
    /// <summary>
    /// The media service every engine reports to. It holds the file being played, the pause state
    /// and the media session (lock screen and notification) the engines update, and raises the
    /// player events; the app hears the engines through the static Callback.
    /// </summary>
    [Service(Exported = false)]
    public class HybridPlayerService : Service
    {
        public static IPlaybackCallback Callback { get; set; }

        public MediaSessionManager SessionManager { get; set; }

        public IMediaFile CurrentFile { get; set; }

        public bool ManuallyPaused { get; set; }

        /// <summary>
        /// Set while another app holds the audio focus for a moment (a call, a navigation prompt).
        /// </summary>
        public bool TransientPaused { get; set; }

        public Dictionary<string, string> RequestHeaders { get; set; } = new Dictionary<string, string>();

        public event StatusChangedEventHandler StatusChanged;
        public event MediaFailedEventHandler MediaFailed;
        public event MediaFinishedEventHandler MediaFinished;
        public event PlayingChangedEventHandler PlayingChanged;
        public event BufferingChangedEventHandler BufferingChanged;

        public override IBinder OnBind(Intent intent)
        {
            return new HybridPlayerServiceBinder(this);
        }

        public void OnStatusChanged(StatusChangedEventArgs e) => StatusChanged?.Invoke(this, e);

        public void OnMediaFailed(MediaFailedEventArgs e) => MediaFailed?.Invoke(this, e);

        public void OnMediaFinished(MediaFinishedEventArgs e) => MediaFinished?.Invoke(this, e);

        public void OnPlayingChanged(PlayingChangedEventArgs e) => PlayingChanged?.Invoke(this, e);

        public void OnBufferingChanged(BufferingChangedEventArgs e) => BufferingChanged?.Invoke(this, e);
    }

    public class HybridPlayerServiceBinder : Binder
    {
        public HybridPlayerServiceBinder(HybridPlayerService service)
        {
            Service = service;
        }

        public HybridPlayerService Service { get; }
    }
}
