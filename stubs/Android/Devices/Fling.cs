// Stand-in for the Java side of the Amazon Fling SDK behind the AmazonFlingBinding, registered with the JNI runtime: discovery finds one
// Fire TV on the network; its remote media player plays the URL it is given by the clock (duration from the tags of its
// bytes), answers with completed futures and tells its status listeners on an SDK thread, in order.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Java.Interop;

namespace Android.Devices
{
    static class Fling
    {
        internal const string Controller = "com/amazon/whisperplay/fling/media/controller/";
        internal const string Service = "com/amazon/whisperplay/fling/media/service/";

        static readonly Dictionary<string, JavaEnumValue> States = new[] { "Error", "Finished", "NoSource", "Paused", "Playing", "PreparingMedia", "ReadyToPlay", "Seeking" }
            .ToDictionary(n => n, n => new JavaEnumValue(Service + "MediaPlayerStatus$MediaState", n));

        static readonly Dictionary<string, JavaEnumValue> SeekModes = new[] { "Absolute", "Relative" }
            .ToDictionary(n => n, n => new JavaEnumValue(Service + "CustomMediaPlayer$PlayerSeekMode", n));

        static readonly Dictionary<string, Status> Statuses = States.ToDictionary(s => s.Key, s => new Status(s.Value));

#pragma warning disable CA2255
        [ModuleInitializer]
#pragma warning restore CA2255
        internal static void Register()
        {
            JavaSide.Register(Controller + "DiscoveryController", (signature, args) => new Discovery());
            JavaSide.Register(Service + "MediaPlayerStatus$MediaState", null, (name, signature, args) => States[name]);
            JavaSide.Register(Service + "CustomMediaPlayer$PlayerSeekMode", null, (name, signature, args) => SeekModes[name]);
        }

        internal static Status StatusOf(string state)
        {
            return Statuses[state];
        }

        internal static bool IsRelative(object seekMode)
        {
            return seekMode == SeekModes["Relative"];
        }
    }

    sealed class JavaEnumValue : JavaSideObject
    {
        readonly string _name;

        public JavaEnumValue(string className, string name) : base(className, "java/lang/Enum")
        {
            _name = name;
        }

        public override object Invoke(string name, string signature, object[] args)
        {
            // Only name and toString answer here. Java's Enum also has ordinal, compareTo, equals
            // and hashCode, and in this stub those throw MissingMethodException.
            return name == "name" || name == "toString" ? _name : throw new MissingMethodException(ClassName, name + signature);
        }

        public override string ToString()
        {
            return _name;
        }
    }

    /// <summary>A MediaPlayerStatus: one per state, its condition always good.</summary>
    sealed class Status : JavaSideObject
    {
        readonly JavaEnumValue _state;

        public Status(JavaEnumValue state) : base(Fling.Service + "MediaPlayerStatus")
        {
            _state = state;
        }

        public override object Invoke(string name, string signature, object[] args)
        {
            return name == "getState" ? _state : throw new MissingMethodException(ClassName, name + signature);
        }
    }

    sealed class Future : JavaSideObject
    {
        readonly object _value;

        public Future(object value) : base(Fling.Controller + "RemoteMediaPlayer$AsyncFuture", "java/util/concurrent/Future")
        {
            _value = value;
        }

        public override object Invoke(string name, string signature, object[] args)
        {
            // Any method named get returns the stored value at once, with or without a timeout.
            // Java's Future also has isDone, isCancelled and cancel, and in this stub those throw
            // MissingMethodException.
            return name == "get" ? _value : throw new MissingMethodException(ClassName, name + signature);
        }
    }

    sealed class Discovery : JavaSideObject
    {
        CancellationTokenSource _scan;

        public Discovery() : base(Fling.Controller + "DiscoveryController")
        {
        }

        /// <summary>start(listener) or start(serviceId, listener) reports the Fire TV after a short scan; stop ends the scan.</summary>
        public override object Invoke(string name, string signature, object[] args)
        {
            _scan?.Cancel();
            if (name == "stop")
                return null;
            if (name != "start")
                throw new MissingMethodException(ClassName, name + signature);
            var listener = args[args.Length - 1];
            var scan = _scan = new CancellationTokenSource();
            // Reports the single fixed player 700 ms after start and does not search the network.
            // Only playerDiscovered is ever called here, whereas the SDK's discovery listener can
            // also hear that a player was lost or that discovery failed.
            Task.Delay(700, scan.Token).ContinueWith(_ => JavaSide.Call(listener, "playerDiscovered", "(L" + Fling.Controller + "RemoteMediaPlayer;)V", FireTv.Instance),
                TaskContinuationOptions.OnlyOnRanToCompletion);
            return null;
        }
    }

    /// <summary>The Fire TV's media player.</summary>
    sealed class FireTv : JavaSideObject
    {
        public static readonly FireTv Instance = new FireTv();

        readonly object _lock = new object();
        readonly List<object> _listeners = new List<object>();
        readonly PlaybackClock _clock;
        Task _delivery = Task.CompletedTask;
        Timer _updates;
        string _state = "NoSource";
        double _volume = 1;

        FireTv() : base(Fling.Controller + "RemoteMediaPlayer", Fling.Service + "CustomMediaPlayer")
        {
            _clock = new PlaybackClock(() => SetState("Finished"));
        }

        public override object Invoke(string name, string signature, object[] args)
        {
            switch (name)
            {
                // The name and identifier are fixed values, where the SDK reports those of the
                // device it found.
                case "getName":
                    return "Bedroom TV";
                case "getUniqueIdentifier":
                    return "amzn1.fling.standin.7c3e91";
                case "getDuration":
                    return new Future(_clock.DurationMs);
                case "getPosition":
                    return new Future(_clock.PositionMs);
                case "getStatus":
                    return new Future(Fling.StatusOf(_state));
                case "getVolume":
                    return new Future(_volume);
                case "setVolume":
                    // The volume is only stored and read back by getVolume. Nothing sounds here,
                    // so unlike the SDK it changes no device's output.
                    _volume = (double)args[0];
                    break;
                case "addStatusListener":
                    lock (_lock)
                        _listeners.Add(args[0]);
                    break;
                case "removeStatusListener":
                    lock (_lock)
                        _listeners.Remove(args[0]);
                    break;
                case "setPositionUpdateInterval":
                    var interval = (long)args[0];
                    _updates?.Dispose();
                    _updates = new Timer(_ =>
                    {
                        if (_state == "Playing")
                            Notify();
                    }, null, interval, interval);
                    break;
                case "setMediaSource":
                    Load((string)args[0], (bool)args[2]);
                    break;
                case "play":
                    if (_state == "Paused" || _state == "ReadyToPlay")
                        SetState("Playing");
                    break;
                case "pause":
                    if (_state == "Playing")
                        SetState("Paused");
                    break;
                case "seek":
                    var position = (long)args[1];
                    _clock.Seek(Fling.IsRelative(args[0]) ? _clock.PositionMs + position : position);
                    Notify();
                    break;
                case "stop":
                    _clock.NewTrack();
                    SetState("NoSource");
                    break;
                default:
                    throw new MissingMethodException(ClassName, name + signature);
            }
            return new Future(null);
        }

        void Load(string url, bool autoPlay)
        {
            var load = _clock.NewTrack();
            SetState("PreparingMedia");
            Task.Run(() =>
            {
                try
                {
                    if (!_clock.SetDuration(load, MediaProbe.DurationMs(url)))
                        return;
                    SetState(autoPlay ? "Playing" : "ReadyToPlay");
                }
                catch (Exception)
                {
                    if (_clock.IsTrack(load))
                        SetState("Error");
                }
            });
        }

        void SetState(string state)
        {
            lock (_lock)
            {
                _state = state;
                _clock.Run(state == "Playing");
            }
            Notify();
        }

        /// <summary>Queues onStatusChange(status, position) for every listener.</summary>
        void Notify()
        {
            lock (_lock)
            {
                var status = Fling.StatusOf(_state);
                var position = _clock.PositionMs;
                var listeners = _listeners.ToArray();
                _delivery = _delivery.ContinueWith(_ =>
                {
                    foreach (var listener in listeners)
                        JavaSide.Call(listener, "onStatusChange", "(L" + Fling.Service + "MediaPlayerStatus;J)V", status, position);
                });
            }
        }
    }
}
