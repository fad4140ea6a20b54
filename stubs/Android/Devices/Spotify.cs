// Stand-in for the Spotify App Remote SDK (Com.Spotify.Android.Appremote.Api.*, Com.Spotify.Protocol.*) and the Spotify app
// behind it: the app accepts the connection and plays a Spotify URI by the clock. It has no catalogue here, so every track
// is 3 minutes long. Player states reach the subscribers on the UI looper.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using Android.Content;
using Android.Devices;
using Android.OS;
using Com.Spotify.Protocol.Client;
using Com.Spotify.Protocol.Client.Subscription;
using Com.Spotify.Protocol.Error;
using Com.Spotify.Protocol.Mappers;
using Com.Spotify.Protocol.Types;

namespace Com.Spotify.Android.Appremote.Api
{
    public interface IConnectorConnectionListener
    {
        void OnConnected(SpotifyAppRemote spotifyAppRemote);

        void OnFailure(Java.Lang.Throwable throwable);
    }

    public sealed class ConnectionParams : Java.Lang.Object
    {
        ConnectionParams()
        {
        }

        internal string ClientId { get; private set; }

        internal string RedirectUri { get; private set; }

        public sealed class Builder : Java.Lang.Object
        {
            readonly ConnectionParams _params = new ConnectionParams();

            public Builder(string clientId)
            {
                _params.ClientId = clientId;
            }

            public Builder SetRedirectUri(string redirectUri)
            {
                _params.RedirectUri = redirectUri;
                return this;
            }

            /// <summary>
            /// The mapper is ignored here, where in the SDK it serializes the messages exchanged
            /// with the app.
            /// </summary>
            public Builder SetJsonMapper(IJsonMapper jsonMapper)
            {
                return this;
            }

            /// <summary>
            /// Ignored, so no authorization view is ever shown, where the SDK shows one when the
            /// user has not yet approved the client.
            /// </summary>
            public Builder ShowAuthView(bool showAuthView)
            {
                return this;
            }

            public ConnectionParams Build()
            {
                return _params;
            }
        }
    }

    public sealed class SpotifyAppRemote : Java.Lang.Object
    {
        SpotifyAppRemote()
        {
            PlayerApi = new PlayerApi(this);
            ConnectApi = new ConnectApi(this);
        }

        public bool IsConnected { get; private set; } = true;

        public PlayerApi PlayerApi { get; }

        public ConnectApi ConnectApi { get; }

        /// <summary>The app answers on the UI looper: connected, or a failure when the parameters lack the client id or redirect URI.</summary>
        public static void Connect(Context context, ConnectionParams connectionParams, IConnectorConnectionListener listener)
        {
            Looper.MainLooper.Post(() =>
            {
                // Only missing parameters fail here. The SDK also fails when the app is not
                // installed or the user is not logged in, using the exceptions declared below,
                // which this stub never raises.
                if (string.IsNullOrEmpty(connectionParams.ClientId) || string.IsNullOrEmpty(connectionParams.RedirectUri))
                    listener.OnFailure(new SpotifyAppRemoteException("Client id and redirect URI are required."));
                else
                    listener.OnConnected(new SpotifyAppRemote());
            });
        }

        public static void Disconnect(SpotifyAppRemote spotifyAppRemote)
        {
            spotifyAppRemote.IsConnected = false;
            SpotifyApp.Instance.Unsubscribe(spotifyAppRemote);
        }

        internal CallResult Call(Action command)
        {
            if (!IsConnected)
                return new CallResult(new SpotifyAppRemoteException("Not connected to the Spotify app."));
            try
            {
                command();
                return new CallResult(null);
            }
            catch (SpotifyAppRemoteException e)
            {
                return new CallResult(e);
            }
        }
    }

    public sealed class PlayerApi : Java.Lang.Object
    {
        readonly SpotifyAppRemote _remote;

        internal PlayerApi(SpotifyAppRemote remote)
        {
            _remote = remote;
        }

        public CallResult Play(string uri)
        {
            return _remote.Call(() => SpotifyApp.Instance.Play(uri));
        }

        public CallResult Pause()
        {
            return _remote.Call(() => SpotifyApp.Instance.Pause());
        }

        public CallResult Resume()
        {
            return _remote.Call(() => SpotifyApp.Instance.Resume());
        }

        public CallResult SeekTo(long positionMs)
        {
            return _remote.Call(() => SpotifyApp.Instance.SeekTo(positionMs));
        }

        public Subscription SubscribeToPlayerState()
        {
            return new Subscription(_remote);
        }
    }

    public sealed class ConnectApi : Java.Lang.Object
    {
        readonly SpotifyAppRemote _remote;

        internal ConnectApi(SpotifyAppRemote remote)
        {
            _remote = remote;
        }

        /// <summary>Playback is on this phone already.</summary>
        public CallResult ConnectSwitchToLocalDevice()
        {
            // Succeeds without doing anything, where the SDK moves playback from another Connect
            // device to this phone.
            return _remote.Call(() => { });
        }
    }

    /// <summary>The app on the phone: one player, its state published to every subscription.</summary>
    sealed class SpotifyApp
    {
        const long TrackMs = 180000;

        public static readonly SpotifyApp Instance = new SpotifyApp();

        readonly List<Subscription> _subscriptions = new List<Subscription>();
        readonly PlaybackClock _clock;
        string _uri;

        SpotifyApp()
        {
            _clock = new PlaybackClock(Publish);
        }

        public void Play(string uri)
        {
            if (uri == null || !uri.StartsWith("spotify:", StringComparison.Ordinal))
                throw new SpotifyAppRemoteException("Not a Spotify URI: " + uri);
            lock (this)
            {
                _uri = uri;
                _clock.Reset();
                _clock.SetDuration(TrackMs);
                _clock.Start();
            }
            Publish();
        }

        public void Pause()
        {
            _clock.Pause();
            Publish();
        }

        public void Resume()
        {
            if (_uri == null)
                throw new SpotifyAppRemoteException("Nothing to resume.");
            _clock.Start();
            Publish();
        }

        public void SeekTo(long positionMs)
        {
            if (_uri == null)
                throw new SpotifyAppRemoteException("Nothing is playing.");
            _clock.Seek(positionMs);
            Publish();
        }

        public void Subscribe(Subscription subscription)
        {
            lock (_subscriptions)
                _subscriptions.Add(subscription);
            Publish();
        }

        public void Unsubscribe(SpotifyAppRemote remote)
        {
            lock (_subscriptions)
                _subscriptions.RemoveAll(s => s.Remote == remote);
        }

        void Publish()
        {
            PlayerState state;
            lock (this)
                state = new PlayerState(!_clock.Running, _clock.PositionMs, _uri == null ? null : new Track(_uri, TrackMs));
            Subscription[] subscriptions;
            lock (_subscriptions)
                subscriptions = _subscriptions.ToArray();
            Looper.MainLooper.Post(() =>
            {
                foreach (var subscription in subscriptions)
                    subscription.Callback?.OnEvent(state);
            });
        }
    }
}

namespace Com.Spotify.Android.Appremote.Api.Error
{
    public class CouldNotFindSpotifyApp : SpotifyAppRemoteException
    {
    }

    public class NotLoggedInException : SpotifyAppRemoteException
    {
    }

    public class LoggedOutException : SpotifyAppRemoteException
    {
    }

    public class OfflineModeException : SpotifyAppRemoteException
    {
    }

    public class UnsupportedFeatureVersionException : SpotifyAppRemoteException
    {
    }
}

namespace Com.Spotify.Protocol.Error
{
    public class SpotifyAppRemoteException : Java.Lang.Exception
    {
        public SpotifyAppRemoteException()
        {
        }

        public SpotifyAppRemoteException(string message) : base(message)
        {
        }
    }
}

namespace Com.Spotify.Protocol.Client
{
    public interface IResult
    {
        bool IsSuccessful { get; }

        Java.Lang.Throwable Error { get; }

        string ErrorMessage { get; }
    }

    /// <summary>The answer to a command; the stand-in app answers at once.</summary>
    public sealed class CallResult : Java.Lang.Object, IResult
    {
        internal CallResult(Java.Lang.Throwable error)
        {
            Error = error;
        }

        public bool IsSuccessful => Error == null;

        public Java.Lang.Throwable Error { get; }

        public string ErrorMessage => Error?.Message;

        /// <summary>
        /// Returns itself at once, where the SDK's await blocks until the app answers and its
        /// result can carry data.
        /// </summary>
        public IResult Await()
        {
            return this;
        }
    }
}

namespace Com.Spotify.Protocol.Client.Subscription
{
    public interface IEventCallback
    {
        void OnEvent(Java.Lang.Object data);
    }

    public sealed class Subscription : Java.Lang.Object
    {
        internal Subscription(Android.Appremote.Api.SpotifyAppRemote remote)
        {
            Remote = remote;
        }

        internal Android.Appremote.Api.SpotifyAppRemote Remote { get; }

        internal IEventCallback Callback { get; private set; }

        /// <summary>Sets the callback; it hears the current state at once and then each change.</summary>
        public Subscription SetEventCallback(IEventCallback callback)
        {
            Callback = callback;
            Android.Appremote.Api.SpotifyApp.Instance.Subscribe(this);
            return this;
        }
    }
}

namespace Com.Spotify.Protocol.Types
{
    /// <summary>
    /// Holds only the pause flag, position and track, where the SDK's player state also has
    /// playback speed, options and restrictions.
    /// </summary>
    public sealed class PlayerState : Java.Lang.Object
    {
        internal PlayerState(bool isPaused, long playbackPosition, Track track)
        {
            IsPaused = isPaused;
            PlaybackPosition = playbackPosition;
            Track = track;
        }

        public bool IsPaused { get; }

        public long PlaybackPosition { get; }

        public Track Track { get; }
    }

    /// <summary>
    /// Only the URI and duration are kept, where the SDK's Track also carries name, artist, album
    /// and image.
    /// </summary>
    public sealed class Track : Java.Lang.Object
    {
        internal Track(string uri, long duration)
        {
            Uri = uri;
            Duration = duration;
        }

        public string Uri { get; }

        public long Duration { get; }
    }
}

namespace Com.Spotify.Protocol.Mappers
{
    public interface IJsonMapper
    {
        string ToJson(Java.Lang.Object p0);

        IJsonArray ToJsonArray(string p0);
    }

    public interface IJsonArray
    {
    }
}

namespace Com.Spotify.Protocol.Mappers.Gson
{
    /// <summary>JSON of the SDK's data objects (their own public properties), and JSON arrays parsed from text.</summary>
    public sealed class GsonMapper : Java.Lang.Object, IJsonMapper
    {
        GsonMapper()
        {
        }

        public static GsonMapper Create()
        {
            return new GsonMapper();
        }

        public string ToJson(Java.Lang.Object p0)
        {
            var json = new JsonObject();
            // Writes the public properties declared on the object's own class under their C#
            // names, where Gson writes the Java object's fields, inherited ones included.
            foreach (var property in p0.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                var value = property.GetValue(p0);
                json[property.Name] = value is Java.Lang.Object inner ? JsonNode.Parse(ToJson(inner)) : JsonSerializer.SerializeToNode(value);
            }
            return json.ToJsonString();
        }

        public IJsonArray ToJsonArray(string p0)
        {
            return new JsonArrayPeer(JsonNode.Parse(p0).AsArray());
        }

        sealed class JsonArrayPeer : Java.Lang.Object, IJsonArray
        {
            readonly JsonArray _array;

            internal JsonArrayPeer(JsonArray array)
            {
                _array = array;
            }

            public override string ToString()
            {
                return _array.ToJsonString();
            }
        }
    }
}
