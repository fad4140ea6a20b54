/*
 * For linked playlists, MainView records a tracking event, then awaits ShowUpgradeProDialog with
 * an empty string argument.
 */
using REALShufflePlayer.Shared.Helpers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Views
{
    public partial class MainView : Grid
    {
        async Task TryAddLinkedPlaylists()
        {
            DebugHelper.Track("TryAddLinkedPlaylists");
            await ShowUpgradeProDialog("");
        }
    }
}
