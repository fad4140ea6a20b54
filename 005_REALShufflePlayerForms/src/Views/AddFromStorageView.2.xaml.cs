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
        #region auto-generated methods

        /// <summary>
        /// Auto-generated
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(AddFromStorageView));
            ContainerGrid = this.FindByName<Grid>("ContainerGrid");
            TopGrid = this.FindByName<Grid>("TopGrid");
            BottomGrid = this.FindByName<Grid>("BottomGrid");
        }

        #endregion auto-generated methods
    }
}
