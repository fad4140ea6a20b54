/*
 * Hosts the Xamarin.Forms app on Android and wires platform services into it.
 * MainActivity.OnCreate attaches or builds the shared audio player, sets notification icons,
 * starts analytics, initialises the Forms, auth, Essentials, dialog and Cast libraries, then loads
 * App and hands it any shared text. Later callbacks forward shared links, permission results,
 * sign-in continuations and document-folder picks. The folder pick is handed back through the
 * static FileSystemHelper completion source and path list, which OnDestroy resets. MainApplication
 * exposes a static context and keeps CrossCurrentActivity pointed at the latest created, started
 * or resumed activity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

using Xamarin.Forms;
using Xamarin.Auth;
using Xamarin.Auth.Presenters.XamarinAndroid;
using Xamarin.Essentials;

using REALShufflePlayer.Forms.Droid.Dependencies;

using Plugin.MediaManager;
using Plugin.MediaManager.Abstractions.Enums;
using Plugin.Permissions;
using Plugin.MediaManager.MediaSession;
using Plugin.CurrentActivity;

using Acr.UserDialogs;

using Microsoft.Identity.Client;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

using FFImageLoading.Forms.Platform;

using AndroidX.DocumentFile.Provider;

using Android.Gms.Cast.Framework;

using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Forms.Droid
{
    [Activity(Label = "REAL Shuffle Player", Icon = "@mipmap/ic_launcher", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode, LaunchMode = LaunchMode.SingleInstance)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        App _app;

        [System.ComponentModel.LocalizableAttribute(false)]
        protected override void OnCreate(Bundle savedInstanceState)
        {
            System.Console.WriteLine("RSP-ACTIVITY: OnCreate()");

            // Stores the width in density-independent units, e.g. 1080 px at density 2.625 gives
            // 411.
            App.ScreenWidth = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);

            // If the player survived an earlier activity (OnDestroy only unbinds it), it is
            // rebound to its service; otherwise a HybridPlayer is created over a session manager
            // that is reused if one already exists.
            if (CrossMediaManager.Current.IsAudioPlayerInitalized && CrossMediaManager.Current.AudioPlayer is HybridPlayer.HybridPlayer player)
                player.BindMediaPlayerService();
            else
            {
                var mediaManager = (MediaManagerImplementation)CrossMediaManager.Current;
                if (mediaManager.MediaSessionManager == null)
                    mediaManager.MediaSessionManager = new MediaSessionManager(this, CrossMediaManager.Current);

                HybridPlayer.HybridPlayer newPlayer = new HybridPlayer.HybridPlayer(mediaManager.MediaSessionManager);
                CrossMediaManager.Current.AudioPlayer = newPlayer;
            }

            // These are static settings, so the media notification controls use these drawables.
            MediaNotificationManagerImplementation.PauseIconDrawableId = Resource.Drawable.controls_pause;
            MediaNotificationManagerImplementation.PlayIconDrawableId = Resource.Drawable.controls_play;
            MediaNotificationManagerImplementation.NextIconDrawableId = Resource.Drawable.controls_next;
            MediaNotificationManagerImplementation.PreviousIconDrawableId = Resource.Drawable.controls_previous;
            MediaNotificationManagerImplementation.SmallIconDrawableId = Resource.Drawable.ic_launcher;
            MediaNotificationManagerImplementation.StopIconDrawableId = Resource.Drawable.controls_stop;

            // FormsAppCompatActivity reads these layouts in base.OnCreate, so they must be set
            // before that call.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

			AppCenter.Start("<appcenter-app-secret>",
                   typeof(Analytics), typeof(Crashes));


            base.OnCreate(savedInstanceState);

            // Flags must be set before Forms.Init for them to take effect.
            Xamarin.Forms.Forms.SetFlags(new string[] { "FastRenderers_Experimental" });
            CachedImageRenderer.Init(true);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            AuthenticationConfiguration.Init(this, savedInstanceState);
            // Null means Xamarin.Auth shows no message when its custom tab closes.
            CustomTabsConfiguration.CustomTabsClosingMessage = null;

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            UserDialogs.Init(() => this);

            // Initialises the Cast framework's shared context; the returned instance is not kept.
            CastContext.GetSharedInstance(this);
            _app = new App();

			LoadApplication(_app);

            // Runs after LoadApplication, so _app exists when a share intent launched the
            // activity.
            HandleSharedText(Intent);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            HandleSharedText(intent);
        }

        /// <summary>
        /// Only plain-text shares with a non-empty text extra reach App.OnSharedLink; other intents
        /// are ignored.
        /// </summary>
        void HandleSharedText(Intent intent)
        {
            if (intent != null && intent.Type == "text/plain")
            {
                var sharedText = intent.GetStringExtra(Intent.ExtraText);
                if (!string.IsNullOrEmpty(sharedText))
                {
                    _app?.OnSharedLink(sharedText);
                }
            }
        }

        /// <summary>
        /// Both permission libraries get every result, since either may have made the request.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // MSAL continues an interactive sign-in from this result; results without data are not
            // passed to it.
            if (data != null)
				AuthenticationContinuationHelper.SetAuthenticationContinuationEventArgs(requestCode, resultCode, data);

			// Every outcome of a folder pick completes the pending task: the found folder, or null
			// on cancel, missing data or any exception.
			if (requestCode == MainApplication.DocumentRequestId)
            {
                if (resultCode == Result.Ok && data != null)
                {
                    try
                    {
                        var docFile = GetRoot(data);
                        // Walks down one path segment at a time from the picked tree. FindFile
                        // returns null for a missing name, so a missing middle segment throws on
                        // the next step and ends in the catch, while a missing last segment yields
                        // null.
                        foreach (var folder in FileSystemHelper.SplitFilePath)
                            docFile = docFile.FindFile(folder);

                        // TrySetResult completes the task only once and ignores later calls, and
                        // the null-conditional skips it when no pick is pending.
                        FileSystemHelper.DocumentTaskCompletionSource?.TrySetResult(docFile);
                    }
                    catch (Exception e)
                    {
                        DebugHelper.Report(e);
                        FileSystemHelper.DocumentTaskCompletionSource?.TrySetResult(null);
                    }
                }
                else
                    FileSystemHelper.DocumentTaskCompletionSource?.TrySetResult(null);
            }
        }

        DocumentFile GetRoot(Intent data)
        {
            // Keeps only the read/write grant bits, since those are the only flags a persistable
            // URI permission can take.
            ActivityFlags takeFlags = data.Flags & (ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);
            Android.Net.Uri uri = data.Data;
            // Persisting the grant keeps access to the folder after the activity and process end.
            ContentResolver.TakePersistableUriPermission(uri, takeFlags);
            return DocumentFile.FromTreeUri(this, uri);
        }

        protected override void OnResume()
        {
            System.Console.WriteLine("RSP-ACTIVITY: OnResume()");

            base.OnResume();
        }

        protected override void OnDestroy()
        {
            System.Console.WriteLine("RSP-ACTIVITY: OnDestroy()");

            // Completing with null lets any code awaiting a folder pick continue instead of
            // waiting forever once the activity is gone.
            FileSystemHelper.DocumentTaskCompletionSource?.TrySetResult(null);
            FileSystemHelper.DocumentTaskCompletionSource = null;
            FileSystemHelper.SplitFilePath = null;

            (CrossMediaManager.Current.AudioPlayer as HybridPlayer.HybridPlayer)?.UnbindMediaPlayerService();

            // Lets App release what it holds for this activity; dropping the reference makes later
            // shared-text calls no-ops.
            _app?.OnActivityDestroyed();
            _app = null;

            base.OnDestroy();
        }
    }

    [Application(AllowBackup = true, Icon = "@mipmap/ic_launcher", Debuggable = false)]
    public class MainApplication : Android.App.Application, Android.App.Application.IActivityLifecycleCallbacks
	{
        /// <summary>
        /// OnActivityResult uses this request code to pick out document-folder results.
        /// </summary>
        internal const int DocumentRequestId = 25;

        static MainApplication _instance;

        /// <summary>
        /// Android creates the Application through this JNI constructor; keeping the instance lets
        /// StaticContext serve code that has no activity at hand.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            _instance = this;
        }

        public override void OnCreate()
        {
            System.Console.WriteLine("RSP-APPLICATION OnCreate()");

            base.OnCreate();

            // Registering itself makes the activity callbacks below run for every activity in the
            // process.
            RegisterActivityLifecycleCallbacks(this);
        }

        public override void OnTerminate()
        {
            System.Console.WriteLine("RSP-APPLICATION OnTerminate()");

            base.OnTerminate();

            UnregisterActivityLifecycleCallbacks(this);
        }

        public static Context StaticContext
        {
            get { return _instance; }
        }

        public override void OnLowMemory()
        {
            System.Console.WriteLine("RSP-APPLICATION OnLowMemeory()");

            GC.Collect(GC.MaxGeneration);

            base.OnLowMemory();
        }

		public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
		{
            // Create, start and resume each record the activity, so CrossCurrentActivity follows
            // whichever came to the front last.
            CrossCurrentActivity.Current.Activity = activity;
		}

		public void OnActivityDestroyed(Activity activity)
		{
		}

		public void OnActivityPaused(Activity activity)
		{
		}

		public void OnActivityResumed(Activity activity)
		{
            CrossCurrentActivity.Current.Activity = activity;
		}

		public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
		{
		}

		public void OnActivityStarted(Activity activity)
		{
			CrossCurrentActivity.Current.Activity = activity;
		}

		public void OnActivityStopped(Activity activity)
		{
		}
	}
}
