/*
 * A first-start step that whoever shows it awaits through TaskCompletionSource: Done completes it
 * with true and Cancelled with false.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Views;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.ViewModels
{
    /// <summary>
    /// First-start step offering the online services. They are PRO sources, so their buttons and
    /// the PRO button show the upgrade dialog; Done ends the step.
    /// </summary>
    public class SetupExternalMusicViewModel : IWaitableViewModel<bool>
    {
        private readonly MainView _mainView;

        public TaskCompletionSource<bool> TaskCompletionSource { get; set; }

        public SetupExternalMusicViewModel(MainView mainView, bool isPro, int step, int total)
        {
            _mainView = mainView;
            IsPro = isPro;
            StepText = string.Format(Strings.Step0_1, step, total);
            // One shared command opens the upgrade dialog with an empty argument for every service
            // button and the PRO button.
            var upgradeCommand = new Command(async () => await _mainView.ShowUpgradeProDialog(""));
            OneDriveCommand = upgradeCommand;
            GoogleDriveCommand = upgradeCommand;
            SpotifyCommand = upgradeCommand;
            YouTubeCommand = upgradeCommand;
            RspProCommand = upgradeCommand;
            // TrySetResult keeps only the first outcome, so a second Done or a Done after
            // Cancelled is ignored. Before a source is assigned, the press does nothing.
            DoneCommand = new Command(() => TaskCompletionSource?.TrySetResult(true));
        }

        public bool IsPro { get; }

        public bool IsNotIos => Device.RuntimePlatform != Device.iOS;

        /// <summary>
        /// On iOS the YouTube row collapses to zero height. Elsewhere it takes its star share of
        /// the grid.
        /// </summary>
        public GridLength YoutTubeRowHeight => IsNotIos ? GridLength.Star : new GridLength(0);

        public string StepText { get; }

        public ICommand OneDriveCommand { get; }

        public ICommand GoogleDriveCommand { get; }

        public ICommand SpotifyCommand { get; }

        public ICommand YouTubeCommand { get; }

        public ICommand RspProCommand { get; }

        public ICommand DoneCommand { get; }

        public void Cancelled()
        {
            TaskCompletionSource?.TrySetResult(false);
        }
    }
}
