/*
 * Sends each of these MainView actions to the upgrade-to-pro dialog, passing an empty string, and
 * does nothing more after the dialog's task completes. The four Try methods first record their own
 * name through DebugHelper.Track, so those attempts are logged before the dialog appears.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Shared.Helpers;

namespace REALShufflePlayer.Forms.Views
{
    public partial class MainView
    {
        private async Task TryAddOneDrive()
        {
            // Tracking happens before the dialog is awaited, so the attempt is logged even if the
            // dialog never completes.
            DebugHelper.Track(nameof(TryAddOneDrive));

            await ShowUpgradeProDialog("");
            return;
        }

        private async Task TryAddGoogleDrive()
        {
            DebugHelper.Track(nameof(TryAddGoogleDrive));

            await ShowUpgradeProDialog("");
            return;
        }

        private async Task TryAddYouTube()
        {
            DebugHelper.Track(nameof(TryAddYouTube));

            await ShowUpgradeProDialog("");
            return;

        }

        private async Task TryAddSpotify()
        {
            DebugHelper.Track(nameof(TryAddSpotify));

            await ShowUpgradeProDialog("");
            return;
        }

        private async Task ExportToFolder(IList<SongF> songs)
        {
            await ShowUpgradeProDialog("");
            return;
        }

        /// <summary>
        /// Tag editing is a PRO benefit, so the editor is not opened here.
        /// </summary>
        private async Task ShowEditTag(IList<SongF> songs)
        {
            await ShowUpgradeProDialog("");
        }
    }
}
