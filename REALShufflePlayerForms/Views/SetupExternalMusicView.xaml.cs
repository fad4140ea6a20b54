/*
 * Code-behind for a XAML content view that has a padding helper adjust three named grids, first
 * from the constructor with a fixed 1 by 1 size, then on each later size allocation.
 */
using REALShufflePlayer.Forms.ViewModels;

namespace REALShufflePlayer.Forms.Views
{
    using Helpers;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupExternalMusicView : ContentView
    {
        private readonly PaddingHelper _paddingHelper;

        public SetupExternalMusicView()
        {
            this.InitializeComponent();
            _paddingHelper = new PaddingHelper();
            _paddingHelper.SetPaddingIfNeeded(1, 1, ContainerGrid, TopGrid, BottomGrid);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // The null-conditional skips the padding update if a size is allocated before the
            // constructor assigns the helper.
            _paddingHelper?.SetPaddingIfNeeded(width, height, ContainerGrid, TopGrid, BottomGrid);
        }
    }
}
