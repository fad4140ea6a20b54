/*
 * Hosts a color picker overlay bound to the main view model. Picking a color copies it into
 * Helper.AccentColor, while cancelling or tapping outside hides the overlay by clearing the view
 * model's ColorWheelVisible flag.
 */
using System;
using REALShufflePlayer.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace REALShufflePlayer.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ColorSelectorView : ContentView
    {
        public ColorSelectorView(MainViewModel context)
        {
            // Set before InitializeComponent, so bindings built from the XAML find the view model
            // as soon as they are created.
            BindingContext = context;

            InitializeComponent();
        }

        private MainViewModel Context
        {
            get { return BindingContext as MainViewModel; }
        }

        void ColorSelector_Cancelled(object sender, EventArgs e)
        {
            // Cancelling reuses the outside-tap handler, so both ways of leaving hide the overlay
            // the same way.
            OnSettingsOutsideTapped(null, EventArgs.Empty);
        }

        void ColorSelector_ColorChanged(object sender, EventArgs e)
        {
            Helper.AccentColor = ColorSelector.SelectedColor;
        }

        void OnSettingsOutsideTapped(object sender, EventArgs e)
        {
            Context.ColorWheelVisible = false;
        }
    }
}
