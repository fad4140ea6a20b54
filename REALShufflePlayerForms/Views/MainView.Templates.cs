/*
 * Builds pieces of the main view: the row template for the playlist drop-down, a blank template,
 * and a resource lookup used for theme colours. Picking a cast target goes through CastToDevice,
 * which disposes any open cast dialog and then shows the upgrade dialog rather than casting. Each
 * playlist row binds to its item's Icon and DisplayName, but takes its width from PlaylistBox.
 */
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace REALShufflePlayer.Forms.Views
{
    public partial class MainView : Grid
    {
        /// <summary>
        /// Casting is a PRO benefit, so picking a device only answers with the upgrade dialog.
        /// </summary>
        private async Task CastToDevice(IRemoteDevice device)
        {
            await ReturnPlayerConnectedMessageAsync();
        }

        private async Task ReturnPlayerConnectedMessageAsync()
        {
            // The null-conditional call lets this run when no cast dialog exists; when one does,
            // it is disposed before the upgrade dialog is awaited.
            _castDialog?.Dispose();
            await ShowUpgradeProDialog("");
        }

        private DataTemplate CreatePlaylistItemTemplate()
        {
            // The factory runs once for each row created, so every row gets its own grid, image
            // and label.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };
                // Both columns are auto-sized; the icon stays in column 0 by default and the name
                // layout goes into column 1.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var icon = new Image
                {
                    Margin = new Thickness(5),
                    HeightRequest = 25,
                    WidthRequest = 25,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                icon.SetBinding(Image.SourceProperty, "Icon");
                grid.Children.Add(icon);

                var nameLayout = new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(nameLayout, 1);
                // This binding names PlaylistBox as its source instead of the row's item, so the
                // name area's width follows the drop-down width.
                nameLayout.SetBinding(VisualElement.WidthRequestProperty, new Binding("DropDownWidth", source: PlaylistBox));

                // The 50-unit right margin keeps text off the row's right edge, and middle
                // truncation keeps both the start and end of a long name.
                var nameLabel = new Label
                {
                    Margin = new Thickness(0, 0, 50, 1),
                    HeightRequest = 30,
                    LineBreakMode = LineBreakMode.MiddleTruncation,
                    VerticalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = new OnPlatform<double>
                    {
                        Platforms =
                        {
                            new On
                            {
                                // The size depends on platform and idiom; for example, an Android
                                // phone gets 14 and UWP desktop gets 18.
                                Platform = new List<string> { "Android", "iOS" },
                                Value = new OnIdiom<double> { Phone = 14, Tablet = 16 }
                            },
                            new On
                            {
                                Platform = new List<string> { "UWP" },
                                Value = new OnIdiom<double> { Desktop = 18, Phone = 16, Tablet = 18 }
                            }
                        }
                    }
                };
                nameLabel.SetBinding(Label.TextProperty, "DisplayName");
                // Light and dark text colours are set by key, so the label switches when the app
                // theme changes.
                nameLabel.SetOnAppTheme(Label.TextColorProperty, GetStaticResource("TextColor"), GetStaticResource("TextColorDark"));

                nameLayout.Children.Add(nameLabel);
                grid.Children.Add(nameLayout);
                return grid;
            });
        }

        private DataTemplate CreateEmptyTemplate()
        {
            // Each item gets a blank ContentView, so rows using this template show nothing.
            return new DataTemplate(() => new ContentView());
        }

        private object GetStaticResource(string key)
        {
            // The view's own resources are checked first; a key missing there falls back to the
            // application's dictionary, whose indexer throws when that key is missing as well.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
