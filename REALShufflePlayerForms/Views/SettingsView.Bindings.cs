/*
 * Connects the settings view's controls to properties of its BindingContext through string paths
 * that are resolved only at runtime, so a renamed or misspelled property gives no compile error
 * and the control just keeps its default value. Switch toggles bind two-way by default, so
 * flipping a switch writes back into the Settings or Songs object. Grids and the buy button only
 * read flags such as IsAndroid and IsFree to show or hide themselves.
 */
using REALShufflePlayer.Forms;
using Syncfusion.SfRangeSlider.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace REALShufflePlayer.Forms.Views
{
	public partial class SettingsView : ContentView
	{
		/// <summary>
		/// Platform-specific rows are hidden by binding their containing grid rather than each
		/// switch, so one IsAndroid value hides the whole row together.
		/// </summary>
		void ApplyBindings()
		{
			SettingsGrid.SetBinding(IsVisibleProperty, "SettingsVisible");
			TrueShuffleSwitch.SetBinding(Switch.IsToggledProperty, "Settings.TrueShuffle");
			HotNotSwitch.SetBinding(Switch.IsToggledProperty, "Songs.HotNotMode");
			SeparateSwitch.SetBinding(Switch.IsToggledProperty, "Settings.SeperatePlaybackSettings");
			DoNotInterruptSwitch.SetBinding(Switch.IsToggledProperty, "Settings.DoNotInterruptMusic");
			LockscreenAlbumArtGrid.SetBinding(IsVisibleProperty, "IsAndroid");
			HideAlbumArtOnLockscreenSwitch.SetBinding(Switch.IsToggledProperty, "Settings.LockcreenAlbumArtHidden");
			FastScrollGrid.SetBinding(IsVisibleProperty, "IsAndroid");
			FastScrollSwitch.SetBinding(Switch.IsToggledProperty, "Settings.FastScroll");
			AutostartLaunchSwitch.SetBinding(Switch.IsToggledProperty, "Settings.AutostartOnLaunch");
			AutostartHeadphoneGrid.SetBinding(IsVisibleProperty, "IsAndroid");
			AutostartHeadphoneSwitch.SetBinding(Switch.IsToggledProperty, "Settings.AutostartHeadset");
			AutostartBluetoothGrid.SetBinding(IsVisibleProperty, "IsAndroid");
			AutostartBluetoothSwitch.SetBinding(Switch.IsToggledProperty, "Settings.AutostartBluetooth");
			YoutubeMaxLimitGrid.SetBinding(IsVisibleProperty, "IsAndroid");
			// The picker takes both its title and its item list from the context; its selection is
			// not bound here.
			SmoothTransitionComboBox.SetBinding(Picker.TitleProperty, "SmoothTransitionText");
			SmoothTransitionComboBox.SetBinding(Picker.ItemsSourceProperty, "SmoothTransitionItems");
			SaveDataTrueShuffleSwitch.SetBinding(Switch.IsToggledProperty, "Settings.SaveDataTrueShuffle");
			SaveDataFetchNewSwitch.SetBinding(Switch.IsToggledProperty, "Settings.SaveDataFetchNew");
			BuyProButton.SetBinding(IsVisibleProperty, "IsFree");
		}

		/// <summary>
		/// Takes the switches as parameters so the same five hidden-column settings can be bound to
		/// any set of switches passed in.
		/// </summary>
		void BindColumnSwitches(Switch artistSwitch, Switch albumSwitch, Switch bitrateSwitch, Switch dateSwitch, Switch pathSwitch)
		{
			artistSwitch.SetBinding(Switch.IsToggledProperty, "Settings.ArtistHidden");
			albumSwitch.SetBinding(Switch.IsToggledProperty, "Settings.AlbumHidden");
			bitrateSwitch.SetBinding(Switch.IsToggledProperty, "Settings.BitrateHidden");
			dateSwitch.SetBinding(Switch.IsToggledProperty, "Settings.DateHidden");
			pathSwitch.SetBinding(Switch.IsToggledProperty, "Settings.PathHidden");
		}

		/// <summary>
		/// Uses the same IsFree path as the buy button, so any element passed here shows only while
		/// IsFree is true.
		/// </summary>
		void BindFreeOnly(VisualElement element)
		{
			element.SetBinding(IsVisibleProperty, "IsFree");
		}
	}
}
