// Stand-in for Mono.Android: Android.Content Context, ContextWrapper, Intent, ComponentName and service binding (services are created and bound on the UI looper).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        public const string StorageService = "storage";

        static readonly Dictionary<Type, (Service Service, IBinder Binder, List<IServiceConnection> Connections)> _services = new Dictionary<Type, (Service, IBinder, List<IServiceConnection>)>();

        protected Context()
        {
        }

        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            if (Handle == IntPtr.Zero)
                SetHandle(JniRuntime.NewPeer(this), transfer);
        }

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual Resources Resources => Resources.System;

        public virtual ApplicationInfo ApplicationInfo => new ApplicationInfo { Name = Application.Context?.GetType().FullName };

        public virtual Context ApplicationContext => Application.Context;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            // Any name other than the storage service gives null here, whereas Android's Context
            // returns its system services for many other names too.
            return name == StorageService ? Android.OS.Storage.StorageManager.Instance : null;
        }

        /// <summary>Creates the intent's service on first binding (OnCreate, OnBind) and connects, on the UI looper.</summary>
        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags)
        {
            Looper.MainLooper.Post(() =>
            {
                var type = service.ComponentType;
                if (!_services.TryGetValue(type, out var running))
                {
                    var instance = (Service)Activator.CreateInstance(type);
                    instance.OnCreate();
                    _services[type] = running = (instance, instance.OnBind(service), new List<IServiceConnection>());
                }
                running.Connections.Add(conn);
                conn.OnServiceConnected(new ComponentName(type.FullName), running.Binder);
            });
            // This always returns true and ignores the flags, so the service is created even
            // without AutoCreate; Android returns false when the service can't be bound and,
            // without BIND_AUTO_CREATE, doesn't create it.
            return true;
        }

        /// <summary>Disconnects; the last connection gone, the service is unbound and destroyed.</summary>
        public virtual void UnbindService(IServiceConnection conn)
        {
            // A connection that was never bound is silently ignored here, unlike Android, which
            // throws IllegalArgumentException for an unregistered connection.
            Looper.MainLooper.Post(() =>
            {
                foreach (var pair in new List<KeyValuePair<Type, (Service Service, IBinder Binder, List<IServiceConnection> Connections)>>(_services))
                {
                    if (pair.Value.Connections.Remove(conn) && pair.Value.Connections.Count == 0)
                    {
                        _services.Remove(pair.Key);
                        // OnUnbind gets null here, while Android passes the Intent that was used
                        // to bind.
                        pair.Value.Service.OnUnbind(null);
                        pair.Value.Service.OnDestroy();
                    }
                }
            });
        }
    }

    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        protected ContextWrapper(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }
    }

    [Flags]
    public enum Bind
    {
        AutoCreate = 1,
    }

    [Register("android/content/ServiceConnection", "", "Android.Content.IServiceConnectionInvoker")]
    public interface IServiceConnection : IJavaObject, IJavaPeerable
    {
        void OnServiceConnected(ComponentName name, IBinder service);

        void OnServiceDisconnected(ComponentName name);
    }

    [Register("android/content/ComponentName", DoNotGenerateAcw = true)]
    public sealed class ComponentName : Java.Lang.Object
    {
        internal ComponentName(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1,
        GrantWriteUriPermission = 2,
        GrantPersistableUriPermission = 64,
    }

    /// <summary>An intent: action, MIME type, data, flags and string extras; a component type for services.</summary>
    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionOpenDocumentTree = "android.intent.action.OPEN_DOCUMENT_TREE";
        public const string ExtraText = "android.intent.extra.TEXT";

        readonly Dictionary<string, string> _extras = new Dictionary<string, string>();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        internal Type ComponentType { get; }

        public string Action { get; set; }

        public string Type { get; set; }

        public Android.Net.Uri Data { get; set; }

        public ActivityFlags Flags { get; set; }

        public Intent PutExtra(string name, string value)
        {
            _extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return _extras.TryGetValue(name, out var value) ? value : null;
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
        UiMode = 0x200,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    [Register("android/content/pm/ApplicationInfo", DoNotGenerateAcw = true)]
    public class ApplicationInfo : Java.Lang.Object
    {
        public string Name { get; set; }
    }
}

namespace Android.Content.Res
{
    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        /// <summary>The device's resources; the host may change the display metrics.</summary>
        public static Resources System { get; } = new Resources();

        /// <summary>
        /// The metrics are fixed values here, where Android reports the device's actual display.
        /// </summary>
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3 };
    }
}

namespace Android.Util
{
    [Register("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }

        public float Density { get; set; }
    }
}
