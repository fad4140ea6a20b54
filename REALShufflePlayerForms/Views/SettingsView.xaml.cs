/*
 * Settings panel for the player. The constructor binds the shared view model, sets padding, gives
 * iOS buttons theme colors and copies stored settings into the controls. After that, the event
 * handlers either write user changes back into Context.Settings or pass them on to the owning
 * MainView. Context is read from BindingContext on every access, so every handler works on the
 * view model given to the constructor. The numeric fields parse their text and log failures rather
 * than throwing, and each theme handler checks its own button and unchecks the other two.
 */
using System;
using System.Linq;
using REALShufflePlayer.Forms.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace REALShufflePlayer.Forms.Views;

/// <summary>
/// SettingsView
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SettingsView : ContentView
{
    /// <summary>
    /// PaddingHelper
    /// </summary>
    readonly Helpers.PaddingHelper _paddingHelper;

    /// <summary>
    /// Context
    /// </summary>
    MainViewModel Context => BindingContext as MainViewModel;

    /// <summary>
    /// MainPage
    /// </summary>
    MainView MainPage { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="SettingsView"/> class.
    /// </summary>
    /// <param name="context">Context</param>
    /// <param name="page">MainView</param>
    public SettingsView(
        MainViewModel context,
        MainView page)
    {
        // Assigned first because setting IsChecked or SelectedIndex further down can fire handlers
        // that read Context.Settings; without a binding context those handlers would find no view
        // model.
        BindingContext = context;

        // Kept so that the hot/not toggle and the played-songs reset can be forwarded to the main
        // view's own handlers.
        MainPage = page;

        InitializeComponent();

        // Created after InitializeComponent because it is handed SettingsGrid, TopGrid and
        // BottomScrollView, which exist only once the XAML is loaded.
        _paddingHelper = new Helpers.PaddingHelper();
        // A nominal 1 by 1 size applies padding once before layout; OnSizeAllocated repeats the
        // call with the real dimensions.
        _paddingHelper.SetPaddingIfNeeded(1, 1, SettingsGrid, TopGrid, BottomScrollView);

        // On iOS only, these four buttons get black text under the light theme and white text
        // under the dark theme.
        if (Device.RuntimePlatform == Device.iOS)
        {
            ResetPlayedSongsButton.SetAppThemeColor(
                Button.TextColorProperty,
                Color.Black,
                Color.White);

            ResetQueuedSongsButton.SetAppThemeColor(
                Button.TextColorProperty,
                Color.Black,
                Color.White);

            LogOutButton.SetAppThemeColor(
                Button.TextColorProperty,
                Color.Black,
                Color.White);

            BuyProButton.SetAppThemeColor(
                Button.TextColorProperty,
                Color.Black,
                Color.White);
        }

        // Index 0 falls to the default branch of the selection handler, which stores an offset of
        // 0, and disabling the box keeps the user from changing it.
        SmoothTransitionComboBox.SelectedIndex = 0;
        SmoothTransitionComboBox.IsEnabled = false;

        AboutRealShufflePlayerTextView.Text = "REAL Shuffle Player 10.9.2";

        // Setting Text raises TextChanged, which parses the same number back and stores it again,
        // so the stored value is unchanged.
        HotNotTimeoutTextBox.Text = context.Settings.HotNotTimeout.ToString();

        // 0, 1 and 2 match the values the system, light and dark handlers store; any other value
        // leaves all three buttons unchecked.
        switch (Context.Settings.AppTheme)
        {
            case 0:
                RadioButtonSystem.IsChecked = true;
                break;

            case 1:
                RadioButtonLight.IsChecked = true;
                break;

            case 2:
                RadioButtonDark.IsChecked = true;
                break;
        }

        // Not awaited, so the language list may be filled after the constructor has already
        // returned.
        SetLanguageComboBox();
    }

    /// <summary>
    /// The size allocated.
    /// </summary>
    /// <param name="width">The width.</param>
    /// <param name="height">The height.</param>
    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        // The null check covers a size allocation that arrives before the constructor has created
        // the helper.
        _paddingHelper?.SetPaddingIfNeeded(width, height, SettingsGrid, TopGrid, BottomScrollView);
    }

    async void SetLanguageComboBox()
    {
        var lang = await Helpers.LocalizationHelper.GetCurrentEffectiveLanguage();

        var languages = Shared.Models.Language.AvailableLanguagesList();

        LanguageComboBox.ItemsSource = languages;
        // Matches on Code; if no language matches, FirstOrDefault returns null and nothing is
        // selected. Because the selected code equals the current language, the selection handler
        // writes nothing.
        LanguageComboBox.SelectedItem = languages.FirstOrDefault(ci => ci.Code == lang);
    }

    void HotNotSwitch_Toggled(object sender, ToggledEventArgs e)
    {
        MainPage.HotNotSwitch_OnToggled(sender, e);
    }

    async void OnInfoTapped(object sender, EventArgs e)
    {
        var label = (Element)sender;
        // The tapped element's ClassId is shown as the alert message, with the default title and
        // an OK button.
        await Acr.UserDialogs.UserDialogs.Instance.AlertAsync(label.ClassId, default, Localization.Strings.OK);
    }

    void HotNotTimeoutTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        try
        {
            // Every keystroke is parsed, so typing "12" stores 1 and then 12. An empty,
            // non-numeric or out-of-range entry makes int.Parse throw, and the previous value
            // stays.
            var num = int.Parse(HotNotTimeoutTextBox.Text);

            Context.Settings.HotNotTimeout = num;
        }
        catch (Exception ex)
        {
            Shared.Helpers.DebugHelper.Log(ex);
        }
    }

    void YoutubeMaxLimitTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        try
        {
            // Same parse-and-log pattern as the hot/not timeout, here applied to FetchLimit.
            var num = int.Parse(YoutubeMaxLimitTextBox.Text);

            Context.Settings.FetchLimit = num;
        }
        catch (Exception ex)
        {
            Shared.Helpers.DebugHelper.Log(ex);
        }
    }

    /// <summary>
    /// Handles the Clicked event of the ChangeColorButton control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    async void ChangeColorButton_Clicked(object sender, EventArgs e)
    {
        Shared.Helpers.DebugHelper.Track("ChangeColorButton_Clicked");

        // Both panels are hidden before the picker opens, and they stay hidden even when no
        // platform service exists.
        Context.SettingsVisible = false;
        Context.EditTagVisible = false;

        var service = DependencyService.Get<Interfaces.IPlatformService>();

        if (service == null)
        {
            return;
        }

        // The callback stores each color as it is picked, and a returned value is stored again at
        // the end. When nothing is returned, only what the callback already stored remains.
        var picked = await service.PickColor(
            Helpers.Helper.AccentColor,
            Color.RoyalBlue,
            color =>
            {
                Context.Settings.AccentColor = color.ToSystemColor();
            });

        if (picked.HasValue)
        {
            Context.Settings.AccentColor = picked.Value.ToSystemColor();
        }
    }

    void SystemThemeRadioButton_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        // Unchecking the other buttons raises this event with Value false; returning early lets
        // only the newly checked button write AppTheme. For example, choosing Dark stores 2, and
        // the system and light events that follow simply return.
        if (!e.Value)
        {
            return;
        }

        Context.Settings.AppTheme = 0;

        RadioButtonSystem.IsChecked = true;
        RadioButtonLight.IsChecked = false;
        RadioButtonDark.IsChecked = false;
    }

    void LightThemeRadioButton_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (!e.Value) { return; }

        Context.Settings.AppTheme = 1;

        RadioButtonSystem.IsChecked = false;
        RadioButtonLight.IsChecked = true;
        RadioButtonDark.IsChecked = false;
    }

    void DarkThemeRadioButton_CheckedChanged(object sender, CheckedChangedEventArgs e)
    {
        if (!e.Value) { return; }

        Context.Settings.AppTheme = 2;

        RadioButtonSystem.IsChecked = false;
        RadioButtonLight.IsChecked = false;
        RadioButtonDark.IsChecked = true;
    }

    void ResetPlayedSongsButton_Clicked(object sender, EventArgs e)
    {
        Shared.Helpers.DebugHelper.Track("ResetPlayedSongsButton_Clicked");

        MainPage.ResetPlayedSongsButtonClick(sender, e);
    }

    void ResetQueuedSongsButton_Clicked(object sender, EventArgs e)
    {
        Shared.Helpers.DebugHelper.Track("ResetQueuedSongsButton_Clicked");

        // The queue is cleared directly on the view model, whereas played songs are reset through
        // MainPage.
        Context.Songs.QueuedSongs.Clear();
    }

    async void OnAboutTapped(object sender, EventArgs e)
    {
        Shared.Helpers.DebugHelper.Track("OnAboutTapped");

        // Opens the about page through the platform launcher.
        await Launcher.OpenAsync(new Uri("https://maker.example/"));
    }

    async void OnPrivacyTapped(object sender, EventArgs e)
    {
        Shared.Helpers.DebugHelper.Track("OnPrivacyTapped");

        await Launcher.OpenAsync(new Uri("https://maker.example/legal/privacy-policies/real-shuffle-player"));
    }

    async void CloseButton_Clicked(object sender, EventArgs e)
    {
        Context.SettingsVisible = false;

        // The panel is hidden first, and then playback state is saved through the shared
        // controller.
        await Models.PlaybackController.Instance.Save(null, null, 0d, false, false, false);
    }

    async void BuyProButton_Clicked(object sender, EventArgs e)
    {
        Shared.Helpers.DebugHelper.Track("BuyProButton_Clicked");

        // Only Android and iOS open a store page; on any other platform the button does nothing.
        switch(Device.RuntimePlatform)
        {
            case Device.Android:
                await Launcher.OpenAsync(new Uri("https://play.google.com/store/apps/details?id=YOUR_PLAY_STORE_APP_ID"));

                break;

            case Device.iOS:
                await Launcher.OpenAsync(new Uri("https://itunes.apple.com/app/idYOUR_APP_STORE_ID"));
                break;
        }
    }

    void SmoothTransitionComboBox_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // Returns when there is no view model or no settings yet, so nothing is stored.
        if (Context?.Settings == null)
        {
            return;
        }

        // Index 1 stores 3000, 2 stores 5000, 3 stores 10000 and 4 stores 15000; 0 or any other
        // index stores 0.
        switch (SmoothTransitionComboBox.SelectedIndex)
        {
            case 1:
                Context.Settings.SmoothTransitionOffset = 3000;
                break;

            case 2:
                Context.Settings.SmoothTransitionOffset = 5000;
                break;

            case 3:
                Context.Settings.SmoothTransitionOffset = 10000;
                break;

            case 4:
                Context.Settings.SmoothTransitionOffset = 15000;
                break;

            default:
                Context.Settings.SmoothTransitionOffset = 0;
                break;
        }
    }

    async void LanguageComboBox_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        var selected = LanguageComboBox.SelectedItem;

        if (selected is Shared.Models.Language language)
        {
            var lang = await Helpers.LocalizationHelper.GetCurrentEffectiveLanguage();
            var code = language.Code;

            // The code is written to lang.config and a hint is shown only when the chosen language
            // differs from the effective one, so reselecting the current language does nothing.
            if (lang != code)
            {
                await Helpers.FileSystemHelper.WriteToAppData("lang.config", code);

                Helpers.Helper.ShowToast(Localization.Strings.LanguageHint);
            }
        }
    }

    async void LogOutButton_Clicked(object sender, EventArgs e)
    {
        // The OneDrive logout is awaited; the Google Drive, YouTube and Spotify logouts then run
        // one after another.
        await Shared.Services.OneDriveService.Logout();
        Shared.Services.GoogleDriveService.Logout();
        Shared.Services.YouTubeService.Logout();
        Helpers.SpotifyHelper.Logout();
    }
}
