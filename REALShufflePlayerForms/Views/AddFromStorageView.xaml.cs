/*
 * Shows the add-from-storage content view and keeps its three grids' padding in step with its
 * size: once at construction with a 1.0 by 1.0 size, then again on each size allocation.
 */
using REALShufflePlayer.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace REALShufflePlayer.Forms.Views
{
    /// <summary>
    /// The add from storage UI as a content view
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddFromStorageView : ContentView
    {
        private readonly PaddingHelper _paddingHelper;

        public AddFromStorageView()
        {
            InitializeComponent();
            _paddingHelper = new PaddingHelper();
            _paddingHelper.SetPaddingIfNeeded(1.0, 1.0, ContainerGrid, TopGrid, BottomGrid);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // The null check skips padding if layout runs before the constructor has assigned the
            // helper.
            _paddingHelper?.SetPaddingIfNeeded(width, height, ContainerGrid, TopGrid, BottomGrid);
        }

        private void SfTreeView_ItemTapped(object sender, Syncfusion.XForms.TreeView.ItemTappedEventArgs e)
        {
            // Tapping anywhere on an item flips its checkbox.
            e.Node.IsChecked = !e.Node.IsChecked;
        }
    }
}
