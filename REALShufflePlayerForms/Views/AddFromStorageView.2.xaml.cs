using PCLExt.FileStorage;
using PCLExt.FileStorage.Folders;
using REALShufflePlayer.Forms.ViewModels;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace REALShufflePlayer.Forms.Views
{
    /// <summary>
    /// The add from storage UI as a content view
    /// </summary>
    public partial class AddFromStorageView : ContentView
    {
    }
}
