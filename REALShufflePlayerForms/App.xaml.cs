/*
 * Sets up the Xamarin.Forms app: the constructor registers platform implementations of shared
 * interfaces, sets the language, initializes list and OneDrive support, then creates the main
 * page. Sleep, resume, activity destruction and shared links are forwarded to that page or its
 * main view.
 */
using System;
using REALShufflePlayer.Forms.Dependencies;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Interfaces;
using REALShufflePlayer.Shared.Services;
using Syncfusion.Licensing;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace REALShufflePlayer.Forms
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class App : Xamarin.Forms.Application
	{
		public static int ScreenWidth;

		public App()
		{
			InitializeComponent();

			RegisterDependencies();

			SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

			// Blocks the constructor until the language task finishes, so the main page is built
			// after the language is set.
			LocalizationHelper.SetLanguage().Wait();

			DLToolkit.Forms.Controls.FlowListView.Init();

			OneDriveService.Initialize();

			MainPage = new MainPage();
		}

		private void RegisterDependencies()
		{
			// Register the Forms specific implementations of the different shared interfaces
			DependencyManager.Register<IPlatformHelper, PlatformHelper>();
			DependencyManager.Register<IPlatformReporter, PlatformReporter>();
			DependencyManager.Register<ISyncHelper, Dependencies.SyncHelper>();
			DependencyManager.Register<ISongHelper, Dependencies.SongHelper>();
		}

		protected override void OnStart()
		{
		}

		/// <summary>
		/// Null when MainPage is not a MainPage, so the handlers below then do nothing.
		/// </summary>
		private MainPage CastedMainPage => MainPage as MainPage;

		protected override void OnSleep()
		{
			CastedMainPage?.InternalOnDisappearing();
		}

		protected override void OnResume()
		{
			CastedMainPage?.InternalOnAppearing();
		}

		public void OnActivityDestroyed()
		{
			try
			{
				CastedMainPage?.Unload();

				GC.Collect();
			}
			catch (Exception e)
			{
				DebugHelper.Report(e);
			}
		}

		public async void OnSharedLink(string link)
		{
			var mainView = CastedMainPage?.InternalMainView;
			// A link arriving with no main view is dropped.
			if (mainView != null)
			{
				await mainView.AddFromLinkButWaitForStartup(link);
			}
		}
	}
}
