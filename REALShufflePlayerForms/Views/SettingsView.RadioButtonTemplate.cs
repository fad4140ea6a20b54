/*
 * Builds in code the control template that SettingsView exposes for its radio buttons. Each call
 * produces an 80-by-80 rounded Frame holding a corner marker of three stacked ellipses and a
 * ContentPresenter for the button's own content. The ellipses are registered by name in a name
 * scope set on the frame, so the "Checked" and "Unchecked" visual states can target them with
 * opacity setters. Those setters swap the marker between an empty ring and a filled dot.
 * Background and border colours come from resources looked up first in the view, then in the
 * application, and are set per light or dark app theme.
 */
using REALShufflePlayer.Forms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Shapes;

namespace REALShufflePlayer.Forms.Views
{
    public partial class SettingsView : ContentView
    {
#pragma warning disable 1591
        public SettingsView()
        {
            InitializeComponent();
        }
#pragma warning restore 1591

        /// <summary>
        /// Each read builds a new ControlTemplate, and the template calls CreateRadioButtonFrame
        /// for every control it is applied to, so no visual tree is shared between buttons.
        /// </summary>
        public ControlTemplate RadioButtonTemplate => new ControlTemplate(CreateRadioButtonFrame);

        /// <summary>
        /// Looks in this view's dictionary first and falls back to the application's. It returns
        /// null when neither holds the key, and that null is then passed to the theme setters.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        private Frame CreateRadioButtonFrame()
        {
            var fillUncheck = new Ellipse
            {
                Fill = new SolidColorBrush(Color.White),
                HeightRequest = 18d,
                HorizontalOptions = LayoutOptions.Center,
                Stroke = new SolidColorBrush(Color.FromHex("#2E2545")),
                StrokeThickness = 2d,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 18d
            };
            // Same size as fillUncheck but with a royal blue stroke. Only one of the two rings is
            // opaque at a time.
            var fillCheck = new Ellipse
            {
                Fill = new SolidColorBrush(Color.White),
                HeightRequest = 18d,
                HorizontalOptions = LayoutOptions.Center,
                Stroke = new SolidColorBrush(Color.RoyalBlue),
                StrokeThickness = 2d,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 18d
            };
            // The 10-unit dot sits centred inside the 18-unit rings, leaving a 4-unit gap on each
            // side.
            var check = new Ellipse
            {
                BackgroundColor = Color.Transparent,
                Fill = new SolidColorBrush(Color.RoyalBlue),
                HeightRequest = 10d,
                HorizontalOptions = LayoutOptions.Center,
                Stroke = new SolidColorBrush(Color.RoyalBlue),
                StrokeThickness = 0d,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 10d
            };

            // Children added without row or column share cell 0,0, so the three ellipses overlap.
            // Each later child is drawn above the earlier ones, so the dot sits on top.
            var marker = new Grid
            {
                HeightRequest = 20d,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 20d
            };
            marker.Children.Add(fillUncheck);
            marker.Children.Add(fillCheck);
            marker.Children.Add(check);

            var content = new Grid
            {
                Margin = new Thickness(4d),
                WidthRequest = 80d
            };
            content.Children.Add(marker);
            // The presenter shares the grid cell with the marker and shows the radio button's own
            // Content.
            content.Children.Add(new ContentPresenter());

            var frame = new Frame
            {
                Padding = new Thickness(0d),
                CornerRadius = 8f,
                HasShadow = Device.RuntimePlatform == Device.Android,
                HeightRequest = 80d,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 80d,
                Content = content
            };

            // Setter TargetName values resolve through this scope, so these registered names must
            // match the ones used in the states below.
            var nameScope = new NameScope();
            NameScope.SetNameScope(frame, nameScope);
            ((INameScope)nameScope).RegisterName("FillUncheck", fillUncheck);
            if (fillUncheck.StyleId == null)
                fillUncheck.StyleId = "FillUncheck";
            ((INameScope)nameScope).RegisterName("FillCheck", fillCheck);
            if (fillCheck.StyleId == null)
                fillCheck.StyleId = "FillCheck";
            ((INameScope)nameScope).RegisterName("Check", check);
            if (check.StyleId == null)
                check.StyleId = "Check";

            // Background and border take the same light and dark resource pair.
            frame.SetOnAppTheme<object>(VisualElement.BackgroundColorProperty,
                FindResource("LightRadioButtonColor"), FindResource("DarkRadioButtonColor"));
            frame.SetOnAppTheme<object>(Frame.BorderColorProperty,
                FindResource("LightRadioButtonColor"), FindResource("DarkRadioButtonColor"));

            // Checked shows the blue ring and the dot and hides the grey ring. Unchecked reverses
            // all three opacities and also overrides the themed border colour.
            var checkedState = new VisualState { Name = "Checked" };
            checkedState.Setters.Add(new Setter { Property = Frame.BorderColorProperty, Value = Color.RoyalBlue });
            checkedState.Setters.Add(new Setter { TargetName = "Check", Property = VisualElement.OpacityProperty, Value = 1d });
            checkedState.Setters.Add(new Setter { TargetName = "FillCheck", Property = VisualElement.OpacityProperty, Value = 1d });
            checkedState.Setters.Add(new Setter { TargetName = "FillUncheck", Property = VisualElement.OpacityProperty, Value = 0d });

            var uncheckedState = new VisualState { Name = "Unchecked" };
            uncheckedState.Setters.Add(new Setter { Property = Frame.BorderColorProperty, Value = Color.FromHex("#F3F2F1") });
            uncheckedState.Setters.Add(new Setter { TargetName = "Check", Property = VisualElement.OpacityProperty, Value = 0d });
            uncheckedState.Setters.Add(new Setter { TargetName = "FillCheck", Property = VisualElement.OpacityProperty, Value = 0d });
            uncheckedState.Setters.Add(new Setter { TargetName = "FillUncheck", Property = VisualElement.OpacityProperty, Value = 1d });

            var checkedStates = new VisualStateGroup { Name = "CheckedStates" };
            checkedStates.States.Add(checkedState);
            checkedStates.States.Add(uncheckedState);

            var groups = new VisualStateGroupList();
            groups.Add(checkedStates);
            // The groups are attached to the frame because it is the template root.
            VisualStateManager.SetVisualStateGroups(frame, groups);

            return frame;
        }
    }
}
