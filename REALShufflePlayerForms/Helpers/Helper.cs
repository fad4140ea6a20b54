/*
 * Static helpers for shared UI work: detecting the connection type, building the pro-upgrade
 * benefits text, running work on the main thread, listing storage roots for the folder tree,
 * showing toasts, opening the store page, and handling the theme. The theme members depend on each
 * other. SetUserTheme stores the user's choice on the application and passes it to the platform
 * service. IsDark reads that choice and falls back to the system theme when it is unspecified.
 * ApplyTheme uses IsDark to swap the theme dictionaries, so ApplyTheme should run after
 * SetUserTheme.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Essentials;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using PCLExt.FileStorage;
using PCLExt.FileStorage.Folders;
using Syncfusion.XForms.Themes;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Helpers
{
    public static class Helper
    {
        /// <summary>
        /// Returns false as soon as any active connection is Wi-Fi, desktop, WiMAX or other, and
        /// returns true only when none of those appear. A list of cellular alone yields true,
        /// cellular plus Wi-Fi yields false, and an empty list also yields true.
        /// </summary>
        public static bool IsUsingMobileData()
        {
            var connectionTypes = Plugin.Connectivity.CrossConnectivity.Current.ConnectionTypes;
            foreach (var connectionType in connectionTypes)
            {
                switch (connectionType)
                {
                    case Plugin.Connectivity.Abstractions.ConnectionType.WiFi:
                    case Plugin.Connectivity.Abstractions.ConnectionType.Desktop:
                    case Plugin.Connectivity.Abstractions.ConnectionType.Wimax:
                    case Plugin.Connectivity.Abstractions.ConnectionType.Other:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds an intro line, a blank line, then one "- " bullet per benefit, each ending in a
        /// newline. iOS leaves out the tag-editing, casting and smooth-transition bullets, so it
        /// gets seven bullets and other platforms get ten.
        /// </summary>
        internal static string GetProText()
        {
            var proTextSb = new System.Text.StringBuilder();
            proTextSb.AppendLine(Strings.PRO_BENEFITS_Intro);
            proTextSb.AppendLine();
            proTextSb.Append("- ");
            proTextSb.AppendLine(Strings.PRO_BENEFITS_WarmHeart);

            // Keep this check in step with the iOS check below; both leave out what iOS lacks.
            if (Device.RuntimePlatform != Device.iOS)
            {
                proTextSb.Append("- ");
                proTextSb.AppendLine(Strings.PRO_BENEFITS_TagEditing);
                proTextSb.Append("- ");
                proTextSb.AppendLine(Strings.PRO_BENEFITS_Casting);
            }

            proTextSb.Append("- ");
            proTextSb.AppendLine(Strings.PRO_BENEFITS_OneDrive);
            proTextSb.Append("- ");
            proTextSb.AppendLine(Strings.PRO_BENEFITS_GoogleDrive);
            proTextSb.Append("- ");
            proTextSb.AppendLine(Strings.PRO_BENEFITS_Spotify);
            proTextSb.Append("- ");
            proTextSb.AppendLine(Strings.PRO_BENEFITS_Youtube);
            proTextSb.Append("- ");
            proTextSb.AppendLine(Strings.PRO_BENEFITS_LinkedPlaylists);
            proTextSb.Append("- ");
            proTextSb.AppendLine(Strings.PRO_BENEFITS_HotOrNotMode);

            if (Device.RuntimePlatform != Device.iOS)
            {
                proTextSb.Append("- ");
                proTextSb.AppendLine(Strings.PRO_BENEFITS_SmoothTransition);
            }

            return proTextSb.ToString();
        }

        /// <summary>
        /// Queues the action on the main thread and returns at once, so the caller cannot tell when
        /// it ran or whether it threw.
        /// </summary>
        public static void RunUi(Action action)
        {
            Device.BeginInvokeOnMainThread(action);
        }

        /// <summary>
        /// Lets callers await work that must run on the UI thread. The task completes with null
        /// after the action runs. If the action throws, the catch puts the exception into the task,
        /// so it surfaces at the await instead of on the main thread.
        /// </summary>
        public static Task RunUiAndWait(Action action)
        {
            var tcs = new TaskCompletionSource<object>();
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    action();
                    tcs.TrySetResult(null);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });

            return tcs.Task;
        }

        /// <summary>
        /// Uses a single node for the local root folder when the platform helper reports no
        /// external paths (null or empty). Otherwise it makes one node per reported path, in the
        /// reported order.
        /// </summary>
        internal static ObservableCollection<TreeViewItem<IFolder, IFile>> GetRootDisplayFolders()
        {
            var roots = new ObservableCollection<TreeViewItem<IFolder, IFile>>();
            var fileSystemHelper = DependencyService.Get<IFileSystemHelper>();
            var externalFolderPaths = fileSystemHelper.GetExternalFolders();
            if (externalFolderPaths == null || externalFolderPaths.Count == 0)
            {
                var root = new LocalRootFolder();
                roots.Add(
                new TreeViewItem<IFolder, IFile>(
                    root,
                    root.Name, null, "microsd.png", "microsdwhite.png", true));
            }
            else
            {
                foreach (var externalFolderPath in externalFolderPaths)
                {
                    var root = new FolderFromPath(externalFolderPath);
                    roots.Add(
                        new TreeViewItem<IFolder, IFile>(
                            root,
                            root.Name, null, "microsd.png", "microsdwhite.png", true));
                }
            }

            // Gives known name shapes readable labels. A nine-character name with '-' at index 4,
            // such as "1A2B-3C4D", becomes "SD-CARD (1A2B-3C4D)". A single digit is shown
            // one-based, so "0" becomes "INTERNAL STORAGE 1". Any other name keeps the label the
            // node was built with.
            foreach (var root in roots)
            {
                var rootName = root.Container.Name;
                if (rootName.Length == 9 && rootName[4] == '-')
                {
                    root.DisplayName = "SD-CARD (" + rootName + ")";
                }
                else if (rootName.Length == 1 && char.IsDigit(rootName[0]))
                {
                    root.DisplayName = $"INTERNAL STORAGE {int.Parse(rootName) + 1}";
                }
            }

            return roots;
        }

        /// <summary>
        /// Empty or null messages show nothing. A duration of 0 leaves the length to the dialog
        /// library's default, and any other value is taken as milliseconds. Failures are reported
        /// and swallowed, so callers never see an exception.
        /// </summary>
        internal static void ShowToast(string message, int milliseconds = 0)
        {
            try
            {
                if (!string.IsNullOrEmpty(message))
                {
                    if (milliseconds == 0)
                    {
                        UserDialogs.Instance.Toast(message);
                    }
                    else
                    {
                        UserDialogs.Instance.Toast(message, TimeSpan.FromMilliseconds(milliseconds));
                    }
                }
            }
            catch (Exception ex)
            {
                DebugHelper.Report(ex);
            }
        }

        /// <summary>
        /// On any platform other than Android or iOS nothing is opened, and the task completes at
        /// once.
        /// </summary>
        internal static async Task OpenStoreForRspPro()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    await Launcher.OpenAsync(new Uri("https://play.google.com/store/apps/details?id=YOUR_ANDROID_PACKAGE_ID"));
                    break;
                case Device.iOS:
                    await Launcher.OpenAsync(new Uri("https://itunes.apple.com/app/idYOUR_APPLE_APP_ID"));
                    break;
            }
        }

        /// <summary>
        /// The getter cast throws if the resource key is missing or not a Color. Setting the value
        /// replaces the resource entry, so views that look the key up dynamically pick up the new
        /// value.
        /// </summary>
        public static Color AccentColor 
        { 
            get => (Color)Application.Current.Resources["Accent"];
            set => Application.Current.Resources["Accent"] = value;
        }

        public static Color AccentColorDark
        {
            get => (Color)Application.Current.Resources["AccentDark"];
            set => Application.Current.Resources["AccentDark"] = value;
        }

        public static Color PageBackgroundColor => (Color)Application.Current.Resources["PageBackgroundColor"];

        public static Color PageBackgroundColorDark => (Color)Application.Current.Resources["PageBackgroundColorDark"];

        /// <summary>
        /// A user choice of Light overrides a dark system theme. The system theme decides only
        /// while the user choice is Unspecified.
        /// </summary>
        public static bool IsDark => Application.Current.UserAppTheme == OSAppTheme.Dark || (Application.Current.UserAppTheme == OSAppTheme.Unspecified && Application.Current.RequestedTheme == OSAppTheme.Dark);

        /// <summary>
        /// Maps the stored setting 0, 1 or 2 to system default, light or dark. Any other id leaves
        /// UserAppTheme as it was, but the current value is still sent to the platform service if
        /// one is registered.
        /// </summary>
        public static void SetUserTheme(int themeId)
        {
            switch (themeId)
            { 
                case 0:
                    Application.Current.UserAppTheme = OSAppTheme.Unspecified;
                    break;
                case 1:
                    Application.Current.UserAppTheme = OSAppTheme.Light;
                    break;
                case 2:
                    Application.Current.UserAppTheme = OSAppTheme.Dark;
                    break;
            }
            DependencyService.Get<IPlatformService>()?.SetUserTheme(Application.Current.UserAppTheme);
        }

        /// <summary>
        /// In dark mode it removes the first light dictionary found and adds a dark one if none is
        /// present, and it does the reverse in light mode. A second call with no theme change
        /// alters nothing.
        /// </summary>
        public static void ApplyTheme()
        {
            var mergedDictionaries = Application.Current.Resources.MergedDictionaries;
            var lightTheme = mergedDictionaries.OfType<LightTheme>().FirstOrDefault();
            var darkTheme = mergedDictionaries.OfType<DarkTheme>().FirstOrDefault();
            if (IsDark)
            {
                if (lightTheme != null)
                {
                    mergedDictionaries.Remove(lightTheme);
                }
                if (darkTheme == null)
                {
                    mergedDictionaries.Add(new DarkTheme());
                }
            }
            else
            {
                if (darkTheme != null)
                {
                    mergedDictionaries.Remove(darkTheme);
                }
                if (lightTheme == null)
                {
                    mergedDictionaries.Add(new LightTheme());
                }
            }
        }
    }
}
