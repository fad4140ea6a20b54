// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init installs headless platform services
// (UI work on the main looper, timers, named sizes, system resources); FormsAppCompatActivity loads the app and passes
// lifecycle and back presses to it; PlatformEffect over the Android view stand-ins; the window and AppCompat night mode.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void SetFlags(params string[] flags)
        {
            Device.SetFlags(flags);
        }

        public static void Init(global::Android.Content.Context activity, Bundle bundle)
        {
            var metrics = activity.Resources.DisplayMetrics;
            Device.PlatformServices = new Platform.Android.AndroidPlatformServices();
            Device.Info = new Platform.Android.AndroidDeviceInfo(metrics.WidthPixels, metrics.HeightPixels, metrics.Density);
            // The idiom is always Phone in this stub, whereas Xamarin.Forms on Android picks Phone
            // or Tablet from the device's screen configuration.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.ResourcesProvider>();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application _application;
        bool _asleep;

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        /// <summary>Makes the app current, starts it and shows its main page.</summary>
        protected void LoadApplication(Application application)
        {
            _application = application ?? throw new ArgumentNullException(nameof(application));
            Application.Current = application;
            application.PropertyChanging += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    application.MainPage?.SendDisappearing();
            };
            application.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    application.MainPage?.SendAppearing();
            };
            application.SendStart();
            application.MainPage?.SendAppearing();
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (_asleep)
            {
                _asleep = false;
                _application?.SendResume();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            _asleep = true;
            _application?.SendSleep();
        }

        /// <summary>The page handles the back press first; unhandled, the activity finishes.</summary>
        public override void OnBackPressed()
        {
            if (_application?.MainPage?.SendBackButtonPressed() != true)
                base.OnBackPressed();
        }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self)
        {
            int Byte(double value) => (int)Math.Round(Math.Clamp(value, 0, 1) * 255);
            return new global::Android.Graphics.Color(Byte(self.A) << 24 | Byte(self.R) << 16 | Byte(self.G) << 8 | Byte(self.B));
        }
    }

    public abstract class PlatformEffect : PlatformEffect<global::Android.Views.ViewGroup, global::Android.Views.View>
    {
    }

    /// <summary>Device services without a screen: UI work runs on the main looper.</summary>
    sealed class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient _http = new HttpClient();

        public bool IsInvokeRequired => !Looper.MainLooper.IsCurrentThread;

        public OSAppTheme RequestedTheme => AndroidX.AppCompat.App.AppCompatDelegate.NightTheme;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => Looper.MainLooper.Post(action);

        public Ticker CreateTicker() => new LooperTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        /// <summary>
        /// Every name gives Color.Default in this stub, unlike Xamarin.Forms on Android, which
        /// looks the name up among the platform's colours.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => _http.GetStreamAsync(uri, cancellationToken);

        /// <summary>
        /// This stub always throws, unlike Xamarin.Forms, which returns the application's isolated
        /// store.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("No isolated storage on the Android stand-in.");

        /// <summary>
        /// This stub only writes the URI to the console, whereas Xamarin.Forms on Android starts an
        /// activity to view it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("open URI: " + uri);

        /// <summary>Runs the callback on the UI looper after each interval while it returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            void Tick()
            {
                if (callback())
                    Looper.MainLooper.PostDelayed(Tick, interval);
            }
            Looper.MainLooper.PostDelayed(Tick, interval);
        }

        public void QuitApplication() => Looper.MainLooper.Quit();

        /// <summary>No native views: text is measured at half the font size per character, one line high.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // This stub sizes from text length instead of asking a native view to measure, as
            // Xamarin.Forms does. For example, a Label with text "Hello" uses the default case of
            // 14, so it is 5 × 14 / 2 = 35 wide (capped by widthConstraint) and 14 × 1.5 = 21
            // high. The same size serves as both request and minimum.
            var text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? "";
            var fontSize = GetNamedSize(NamedSize.Default, view.GetType(), false);
            var size = new Size(Math.Min(text.Length * fontSize / 2, widthConstraint), fontSize * 1.5);
            return new SizeRequest(size, size);
        }
    }

    /// <summary>Animation frames every 16 ms on the UI looper.</summary>
    sealed class LooperTicker : Ticker
    {
        Timer _timer;

        protected override void EnableTimer()
        {
            _timer = new Timer(_ => Looper.MainLooper.Post(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    sealed class AndroidDeviceInfo : DeviceInfo
    {
        public AndroidDeviceInfo(int widthPixels, int heightPixels, double density)
        {
            PixelScreenSize = new Size(widthPixels, heightPixels);
            ScaledScreenSize = new Size(widthPixels / density, heightPixels / density);
            ScalingFactor = density;
        }

        public override Size PixelScreenSize { get; }

        public override Size ScaledScreenSize { get; }

        public override double ScalingFactor { get; }
    }

    /// <summary>The device styles Forms asks DependencyService for (Device.Styles keys).</summary>
    sealed class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            foreach (var (key, size) in new[] { (Device.Styles.TitleStyleKey, 24.0), (Device.Styles.SubtitleStyleKey, 16.0), (Device.Styles.BodyStyleKey, 14.0),
                (Device.Styles.CaptionStyleKey, 12.0), (Device.Styles.ListItemTextStyleKey, 16.0), (Device.Styles.ListItemDetailTextStyleKey, 14.0) })
                resources[key] = new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
            return resources;
        }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    public static class Platform
    {
    }
}

namespace Android.Views
{
    [global::Android.Runtime.Register("android/view/View", DoNotGenerateAcw = true)]
    public class View : Java.Lang.Object
    {
    }

    [global::Android.Runtime.Register("android/view/ViewGroup", DoNotGenerateAcw = true)]
    public abstract class ViewGroup : View
    {
    }

    /// <summary>The activity's window: it keeps the status bar colour the app sets.</summary>
    [global::Android.Runtime.Register("android/view/Window", DoNotGenerateAcw = true)]
    public class Window : Java.Lang.Object
    {
        public Android.Graphics.Color StatusBarColor { get; private set; }

        public void SetStatusBarColor(Android.Graphics.Color color)
        {
            StatusBarColor = color;
        }
    }
}

namespace Android.Widget
{
    [global::Android.Runtime.Register("android/widget/SeekBar", DoNotGenerateAcw = true)]
    public class SeekBar : Android.Views.View
    {
    }
}

namespace AndroidX.AppCompat.App
{
    [global::Android.Runtime.Register("androidx/appcompat/app/AppCompatDelegate", DoNotGenerateAcw = true)]
    public abstract class AppCompatDelegate : Java.Lang.Object
    {
        public const int ModeNightFollowSystem = -1;
        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;

        static int _defaultNightMode = ModeNightFollowSystem;

        /// <summary>A new night mode changes the app's UI mode: Forms hears the theme change on the UI looper (the system theme is light).</summary>
        public static int DefaultNightMode
        {
            get => _defaultNightMode;
            set
            {
                if (_defaultNightMode == value)
                    return;
                _defaultNightMode = value;
                Looper.MainLooper.Post(() => Xamarin.Forms.Application.Current?.TriggerThemeChanged(new Xamarin.Forms.AppThemeChangedEventArgs(NightTheme)));
            }
        }

        internal static Xamarin.Forms.OSAppTheme NightTheme => _defaultNightMode == ModeNightYes ? Xamarin.Forms.OSAppTheme.Dark : Xamarin.Forms.OSAppTheme.Light;
    }
}
