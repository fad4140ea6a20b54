// Stand-in for AndroidX MediaRouter, Play Services Cast (Android.Gms.Cast, .Framework, .Framework.Media, Common.Images) and
// ExoPlayer's CastPlayer: one Cast device on the network, reported as a route; selecting it starts a session whose
// RemoteMediaClient is the receiver, playing the URL it is given by the clock (duration from the tags of its bytes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Devices;
using Android.Gms.Cast;
using Android.Gms.Cast.Framework;
using Android.Gms.Cast.Framework.Media;
using Android.OS;
using Android.Runtime;
using Com.Google.Android.Exoplayer2;
using Java.Interop;

namespace AndroidX.MediaRouter.Media
{
    public sealed class MediaRouter : Java.Lang.Object
    {
        public const int CallbackFlagPerformActiveScan = 1;

        static readonly MediaRouter Instance = new MediaRouter();

        /// <summary>The Cast device this stand-in finds on the network.</summary>
        internal static readonly RouteInfo CastRoute = new RouteInfo("com.google.android.gms/.cast.media.CastMediaRouteProviderService:4f1c2a9d", "Living Room TV", "com.google.android.gms");

        readonly List<Callback> _callbacks = new List<Callback>();
        bool _discovered;

        MediaRouter()
        {
        }

        /// <summary>The routes found so far: the Cast route once a scan has found it.</summary>
        public IList<RouteInfo> Routes => _discovered ? new[] { CastRoute } : Array.Empty<RouteInfo>();

        public static MediaRouter GetInstance(Context context)
        {
            return Instance;
        }

        /// <summary>When the selector asks for Cast devices, the route is reported on the UI looper after a short scan.</summary>
        public void AddCallback(MediaRouteSelector selector, Callback callback, int flags)
        {
            lock (_callbacks)
                _callbacks.Add(callback);
            if (!CastRoute.MatchesSelector(selector))
                return;
            Task.Delay(500).ContinueWith(_ => Looper.MainLooper.Post(() =>
            {
                _discovered = true;
                bool registered;
                lock (_callbacks)
                    registered = _callbacks.Contains(callback);
                if (registered)
                    callback.OnRouteAdded(this, CastRoute);
            }));
        }

        public void RemoveCallback(Callback callback)
        {
            lock (_callbacks)
                _callbacks.Remove(callback);
        }

        /// <summary>Selecting the Cast route starts a Cast session with the device.</summary>
        public void SelectRoute(RouteInfo route)
        {
            // Selecting a route calls no callback, unlike MediaRouter, which calls onRouteSelected
            // on its callbacks.
            if (route == CastRoute)
                CastContext.SharedInstance.SessionManager.Start();
        }

        public abstract class Callback : Java.Lang.Object
        {
            public virtual void OnRouteAdded(MediaRouter router, RouteInfo route)
            {
            }

            public virtual void OnRouteRemoved(MediaRouter router, RouteInfo route)
            {
            }
        }

        public sealed class RouteInfo : Java.Lang.Object
        {
            internal RouteInfo(string id, string name, string packageName)
            {
                Id = id;
                Name = name;
                Provider = new ProviderInfo(packageName);
            }

            public string Id { get; }

            public string Name { get; }

            public ProviderInfo Provider { get; }

            /// <summary>A Cast route matches a selector asking for Cast devices.</summary>
            public bool MatchesSelector(MediaRouteSelector selector)
            {
                return selector.ControlCategories.Any(c => c.StartsWith(CastMediaControlIntent.CategoryCast, StringComparison.Ordinal));
            }
        }

        public sealed class ProviderInfo : Java.Lang.Object
        {
            internal ProviderInfo(string packageName)
            {
                PackageName = packageName;
            }

            public string PackageName { get; }
        }
    }

    public sealed class MediaRouteSelector : Java.Lang.Object
    {
        MediaRouteSelector(List<string> categories)
        {
            ControlCategories = categories;
        }

        internal IReadOnlyList<string> ControlCategories { get; }

        public sealed class Builder : Java.Lang.Object
        {
            readonly List<string> _categories = new List<string>();

            public Builder AddControlCategory(string category)
            {
                _categories.Add(category);
                return this;
            }

            public MediaRouteSelector Build()
            {
                return new MediaRouteSelector(_categories.ToList());
            }
        }
    }
}

namespace Android.Gms.Common.Images
{
    public sealed class WebImage : Java.Lang.Object
    {
        /// <summary>
        /// The URL is discarded here, whereas WebImage keeps it for getUrl.
        /// </summary>
        public WebImage(Android.Net.Uri url)
        {
        }
    }
}

namespace Android.Gms.Cast
{
    public static class CastMediaControlIntent
    {
        internal const string CategoryCast = "com.google.android.gms.cast.CATEGORY_CAST";

        public const string DefaultMediaReceiverApplicationId = "CC1AD845";

        public static string CategoryForCast(string applicationId)
        {
            return CategoryCast + "/" + applicationId;
        }
    }

    public sealed class MediaStatus : Java.Lang.Object
    {
        public const int PlayerStateIdle = 1;
        public const int PlayerStatePlaying = 2;
        public const int PlayerStatePaused = 3;
        public const int PlayerStateBuffering = 4;
        public const int IdleReasonNone = 0;
        public const int IdleReasonFinished = 1;
        public const int IdleReasonCanceled = 2;
        public const int IdleReasonError = 4;
    }

    public sealed class MediaMetadata : Java.Lang.Object
    {
        public const int MediaTypeMusicTrack = 3;
        public const string KeyTitle = "com.google.android.gms.cast.metadata.TITLE";
        public const string KeyArtist = "com.google.android.gms.cast.metadata.ARTIST";
        public const string KeyAlbumTitle = "com.google.android.gms.cast.metadata.ALBUM_TITLE";
        public const string KeyAlbumArtist = "com.google.android.gms.cast.metadata.ALBUM_ARTIST";

        public MediaMetadata(int mediaType)
        {
        }

        /// <summary>
        /// Images and strings are dropped here, while MediaMetadata stores them for later reads.
        /// </summary>
        public void AddImage(Common.Images.WebImage image)
        {
        }

        public void PutString(string key, string value)
        {
        }
    }

    public sealed class MediaInfo : Java.Lang.Object
    {
        public const int StreamTypeBuffered = 1;

        MediaInfo(string contentId)
        {
            ContentId = contentId;
        }

        internal string ContentId { get; }

        public sealed class Builder : Java.Lang.Object
        {
            readonly MediaInfo _info;

            public Builder(string contentId)
            {
                _info = new MediaInfo(contentId);
            }

            /// <summary>
            /// The stream type, content type and metadata setters keep nothing here, unlike
            /// MediaInfo.Builder, which stores them in the built MediaInfo.
            /// </summary>
            public Builder SetStreamType(int streamType)
            {
                return this;
            }

            public Builder SetContentType(string contentType)
            {
                return this;
            }

            public Builder SetMetadata(MediaMetadata metadata)
            {
                return this;
            }

            public MediaInfo Build()
            {
                return _info;
            }
        }
    }

    public sealed class MediaQueueItem : Java.Lang.Object
    {
        MediaQueueItem(MediaInfo media)
        {
            Media = media;
        }

        internal MediaInfo Media { get; }

        public sealed class Builder : Java.Lang.Object
        {
            readonly MediaInfo _media;

            public Builder(MediaInfo media)
            {
                _media = media;
            }

            public MediaQueueItem Build()
            {
                return new MediaQueueItem(_media);
            }
        }
    }
}

namespace Android.Gms.Cast.Framework
{
    public static class CastStates
    {
        public const int NotConnected = 2;
        public const int Connected = 4;
    }

    public sealed class CastContext : Java.Lang.Object
    {
        CastContext()
        {
        }

        public static CastContext SharedInstance { get; } = new CastContext();

        public static CastContext GetSharedInstance(Context context)
        {
            return SharedInstance;
        }

        /// <summary>
        /// Only two states are reported here; Cast's CastState also has NO_DEVICES_AVAILABLE and
        /// CONNECTING.
        /// </summary>
        public int CastState => SessionManager.CurrentCastSession != null ? CastStates.Connected : CastStates.NotConnected;

        public SessionManager SessionManager { get; } = new SessionManager();
    }

    public sealed class SessionManager : Java.Lang.Object
    {
        internal SessionManager()
        {
        }

        public CastSession CurrentCastSession { get; private set; }

        /// <summary>Raised on a pool thread once a session with the device is up.</summary>
        internal event Action SessionStarted;

        /// <summary>Connects to the device (it answers after a moment); an existing session is kept.</summary>
        internal void Start()
        {
            if (CurrentCastSession != null)
                return;
            // The session here always comes up after the delay and is never ended, whereas a Cast
            // session can fail to start or be ended.
            Task.Delay(300).ContinueWith(_ =>
            {
                lock (this)
                {
                    if (CurrentCastSession != null)
                        return;
                    CurrentCastSession = new CastSession();
                }
                SessionStarted?.Invoke();
            });
        }
    }

    public sealed class CastSession : Java.Lang.Object
    {
        internal CastSession()
        {
        }

        public RemoteMediaClient RemoteMediaClient { get; } = new RemoteMediaClient();
    }
}

namespace Android.Gms.Cast.Framework.Media
{
    /// <summary>The receiver: loads the URL, plays it by the clock, and reports each status change.</summary>
    public sealed class RemoteMediaClient : Java.Lang.Object
    {
        readonly object _lock = new object();
        readonly PlaybackClock _clock;

        internal RemoteMediaClient()
        {
            _clock = new PlaybackClock(() => Set(MediaStatus.PlayerStateIdle, MediaStatus.IdleReasonFinished));
        }

        public int PlayerState { get; private set; } = MediaStatus.PlayerStateIdle;

        public int IdleReason { get; private set; }

        internal long Position => _clock.PositionMs;

        internal long Duration => _clock.DurationMs;

        /// <summary>Raised on a pool thread after each status change.</summary>
        internal event Action StatusUpdated;

        internal void Load(MediaInfo media, bool autoplay, long positionMs)
        {
            var load = _clock.NewTrack();
            _clock.Seek(positionMs);
            Set(MediaStatus.PlayerStateBuffering, MediaStatus.IdleReasonNone);
            Task.Run(() =>
            {
                try
                {
                    if (!_clock.SetDuration(load, MediaProbe.DurationMs(media.ContentId)))
                        return;
                    Set(autoplay ? MediaStatus.PlayerStatePlaying : MediaStatus.PlayerStatePaused, MediaStatus.IdleReasonNone);
                }
                catch (Exception)
                {
                    if (_clock.IsTrack(load))
                        Set(MediaStatus.PlayerStateIdle, MediaStatus.IdleReasonError);
                }
            });
        }

        internal void Play()
        {
            if (PlayerState == MediaStatus.PlayerStatePaused)
                Set(MediaStatus.PlayerStatePlaying, MediaStatus.IdleReasonNone);
        }

        internal void Pause()
        {
            if (PlayerState == MediaStatus.PlayerStatePlaying)
                Set(MediaStatus.PlayerStatePaused, MediaStatus.IdleReasonNone);
        }

        internal void Seek(long positionMs)
        {
            _clock.Seek(positionMs);
            StatusUpdated?.Invoke();
        }

        internal void Stop()
        {
            _clock.NewTrack();
            Set(MediaStatus.PlayerStateIdle, MediaStatus.IdleReasonCanceled);
        }

        void Set(int state, int idleReason)
        {
            lock (_lock)
            {
                PlayerState = state;
                IdleReason = idleReason;
                _clock.Run(state == MediaStatus.PlayerStatePlaying);
            }
            StatusUpdated?.Invoke();
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Ext.Cast
{
    /// <summary>ExoPlayer's player for a Cast session: drives the session's receiver and reports its states as player states on the UI looper.</summary>
    public sealed class CastPlayer : Java.Lang.Object, IPlayer
    {
        readonly SessionManager _sessions;
        readonly List<IPlayerEventListener> _listeners = new List<IPlayerEventListener>();
        RemoteMediaClient _client;
        IJavaObject _sessionListener;
        bool _playWhenReady;
        int _state = IPlayer.StateIdle;

        public CastPlayer(CastContext castContext)
        {
            _sessions = castContext.SessionManager;
            _sessions.SessionStarted += OnSessionStarted;
            Attach(_sessions.CurrentCastSession?.RemoteMediaClient);
        }

        public bool PlayWhenReady
        {
            get => _playWhenReady;
            set
            {
                _playWhenReady = value;
                if (value)
                    _client?.Play();
                else
                    _client?.Pause();
            }
        }

        public int PlaybackState => _state;

        public long BufferedPosition => _state == IPlayer.StateReady ? _client.Duration : 0;

        public long CurrentPosition => _client?.Position ?? 0;

        /// <summary>The ExoPlayer.Ext.Cast binding's SessionAvailabilityListener, called through its Java interface.</summary>
        public void SetSessionAvailabilityListener(IJavaObject listener)
        {
            _sessionListener = listener;
        }

        public void AddListener(IPlayerEventListener listener)
        {
            lock (_listeners)
                _listeners.Add(listener);
        }

        public void LoadItems(MediaQueueItem[] items, int startIndex, long positionMs, int repeatMode)
        {
            _playWhenReady = true;
            // Only the item at startIndex is loaded and repeatMode is ignored, whereas CastPlayer
            // queues every item it is given on the receiver.
            _client?.Load(items[startIndex].Media, true, positionMs);
        }

        public void SeekTo(long positionMs)
        {
            _client?.Seek(positionMs);
        }

        public void Stop()
        {
            _client?.Stop();
        }

        public void Release()
        {
            _sessions.SessionStarted -= OnSessionStarted;
            Attach(null);
            lock (_listeners)
                _listeners.Clear();
        }

        void OnSessionStarted()
        {
            Attach(_sessions.CurrentCastSession.RemoteMediaClient);
            Looper.MainLooper.Post(() =>
            {
                if (_sessionListener != null)
                    JavaSide.Call(_sessionListener, "onCastSessionAvailable", "()V");
            });
        }

        void Attach(RemoteMediaClient client)
        {
            if (_client != null)
                _client.StatusUpdated -= OnStatusUpdated;
            _client = client;
            if (_client != null)
                _client.StatusUpdated += OnStatusUpdated;
        }

        void OnStatusUpdated()
        {
            var client = _client;
            if (client == null)
                return;
            var state = client.PlayerState switch
            {
                MediaStatus.PlayerStateBuffering => IPlayer.StateBuffering,
                MediaStatus.PlayerStatePlaying or MediaStatus.PlayerStatePaused => IPlayer.StateReady,
                _ => client.IdleReason == MediaStatus.IdleReasonFinished ? IPlayer.StateEnded : IPlayer.StateIdle,
            };
            if (client.PlayerState == MediaStatus.PlayerStatePlaying || client.PlayerState == MediaStatus.PlayerStatePaused)
                _playWhenReady = client.PlayerState == MediaStatus.PlayerStatePlaying;
            _state = state;
            var playWhenReady = _playWhenReady;
            Looper.MainLooper.Post(() =>
            {
                IPlayerEventListener[] listeners;
                lock (_listeners)
                    listeners = _listeners.ToArray();
                foreach (var listener in listeners)
                    listener.OnPlayerStateChanged(playWhenReady, state);
            });
        }
    }
}
