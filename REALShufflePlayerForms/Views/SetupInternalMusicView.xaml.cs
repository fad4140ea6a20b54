/*
 * Sets up a view whose three grids get padding from a PaddingHelper, first with a 1 by 1 size at
 * construction and again whenever the view is resized; tapping a tree item flips its check state.
 */
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.ViewModels;
using Syncfusion.TreeView.Engine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace REALShufflePlayer.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupInternalMusicView : ContentView
    {
        private readonly PaddingHelper _paddingHelper;
        
        public SetupInternalMusicView()
        {
            InitializeComponent();

            _paddingHelper = new PaddingHelper();
            _paddingHelper.SetPaddingIfNeeded(1, 1, ContainerGrid, TopGrid, BottomGrid);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // The null check covers size allocations that arrive before the constructor assigns
            // the helper.
            _paddingHelper?.SetPaddingIfNeeded(width, height, ContainerGrid, TopGrid, BottomGrid);
        }

        private void SfTreeView_ItemTapped(object sender, Syncfusion.XForms.TreeView.ItemTappedEventArgs e)
        {
            // Tapping anywhere on an item toggles its checkbox, so a checked node becomes
            // unchecked and the reverse.
            e.Node.IsChecked = !e.Node.IsChecked;
        }
    }
}
