/*
 * Runs the cast button, the device picker and the switch between local playback and a remote or
 * Spotify Connect device, plus small click handlers for the channel link, the PRO upsell and
 * tooltips. When not casting, a click opens an action sheet and fills the shared _castDevices
 * collection, either from the Spotify device list or from the casting service's discovery. Every
 * change to that collection rebuilds the sheet. Picking an entry runs CastToDevice for that
 * device. Clicking while casting calls SwitchPlaybackDevice with null to return to local playback,
 * and _isCasting and _castDialog carry the state between these handlers.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Timers;
using Acr.UserDialogs;
using FFImageLoading.Forms;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Localization;
using REALShufflePlayer.Forms.Models;
using REALShufflePlayer.Forms.Models.Api;
using REALShufflePlayer.Forms.ViewModels;
using REALShufflePlayer.Shared.Helpers;
using REALShufflePlayer.Shared.Models;
using Xamarin.Forms;

namespace REALShufflePlayer.Forms.Views
{
public partial class MainView : Grid
{
    async void CastBox_OnClicked(object sender, EventArgs e)
    {
        DebugHelper.Track();

        // Any open sheet is dismissed first, so a stale picker never stays on screen.
        _castDialog?.Dispose();

        if (!_isCasting)
        {
            ShowCastDialog();

            // Removing before adding keeps the handler attached once, however often the button is
            // clicked.
            _castDevices.CollectionChanged -= CastDevicesChanged;
            _castDevices.CollectionChanged += CastDevicesChanged;

            Helper.ShowToast(Strings.SearchingCastDevices);

            if (Songs.Type == SongListType.Spotify)
            {
                try
                {
                    // Only unrestricted devices that are not already the active playback target
                    // are offered.
                    var spotifyDevices = (await SpotifyHelper.GetDevices()).Where(d => !d.IsRestricted && !d.IsActive);

                    foreach (var spotifyDevice in spotifyDevices)
                    {
                        // Matching on Id stops repeated clicks from listing the same Spotify
                        // device twice.
                        if (_castDevices.All(d => d.Id != spotifyDevice.Id))
                        {
                            _castDevices.Add(spotifyDevice);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DebugHelper.Report(ex);
                }

                // Spotify lists never use the casting service; the device query above is their
                // only discovery.
                return;
            }

            // The service is resolved once and cached. If none is registered, discovery is
            // skipped.
            if (CastingService == null)
            {
                CastingService = DependencyService.Get<ICastingService>();
            }

            if (CastingService != null)
            {
                // Discovery adds into _castDevices, so each found device fires CastDevicesChanged
                // and reopens the sheet with the longer list.
                await CastingService.DiscoverCastDevices(_castDevices);
            }
        }
        else
        {
            await SwitchPlaybackDevice(null);
            CastBox.ImageSource = Helpers.Shapes.Cast(_isCasting);
        }
    }

    private void CastDevicesChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Once casting, newly found devices no longer pop up the picker.
        if (!_isCasting) ShowCastDialog();
    }

    private void ShowCastDialog()
    {
        _castDialog?.Dispose();

        // With no devices no sheet is shown, though the old one has already been disposed.
        if (_castDevices.Any())
        {
            var dialogConfig = new ActionSheetConfig
            {
                Title = Strings.CastTo
            };

            dialogConfig.SetCancel(Strings.Cancel);

            foreach (var castDevice in _castDevices)
            {
                // Each option captures its own device through the foreach variable.
                dialogConfig.Add(castDevice.Name, async () => { await CastToDevice(castDevice); }, castDevice.Icon);
            }

            // The handle is kept so the next rebuild or click can dispose this sheet.
            Helper.RunUi(() => { _castDialog = UserDialogs.Instance.ActionSheet(dialogConfig); });
        }
    }

    /// <summary>
    /// A device casts to it, while null returns to local playback only if already casting. Nothing
    /// happens without a current song or when the audio player is not an IHybridPlayer.
    /// </summary>
    private async Task SwitchPlaybackDevice(IRemoteDevice device)
    {
        if (CurrentSong == null)
        {
            return;
        }

        var currentDevice = PlatformService.GetMediaManager().AudioPlayer;

        if (currentDevice is IHybridPlayer hybridPlayer)
        {
            if (CastingService == null)
            {
                CastingService = DependencyService.Get<ICastingService>();
            }

            if (CastingService != null)
            {
                if (device != null)
                {
                    try
                    {
                        if (device.Type != REALShufflePlayer.Forms.Models.CastDeviceType.Spotify)
                        {
                            // The position is read before switching so playback resumes at the
                            // same point; a song at 83 seconds continues from 83 seconds on the
                            // new player.
                            var position = CurrentPlayer.Position;

                            var player = await CastingService.GetNewCastingPlayer(device);

                            await hybridPlayer.SwitchPlayer(player);

                            await CurrentPlayer.Play(true, CurrentSong, position);
                        }
                        else
                        {
                            await SpotifyHelper.TransferPlayback(device.Id, true);
                        }

                        // This is reached only after the switch or transfer succeeds. An exception
                        // leaves _isCasting and the icon unchanged and shows an error toast
                        // instead.
                        _isCasting = true;

                        CastBox.ImageSource = Helpers.Shapes.Cast(true);
                    }
                    catch (Exception e)
                    {
                        DebugHelper.Report(e);

                        Helper.ShowToast(Strings.ErrorConnectingToRemoteDevice);
                    }
                }
                else if (_isCasting)
                {
                    if (Songs.Type != SongListType.Spotify)
                    {
                        var position = CurrentPlayer.Position;
                        await hybridPlayer.SwitchPlayer(null);
                        await CurrentPlayer.Play(true, CurrentSong, position);
                        _isCasting = false;
                        CastBox.ImageSource = Helpers.Shapes.Cast(false);
                    }
                    else
                    {
                        // For Spotify, going local means asking the current player to transfer
                        // back, and state is cleared only if that reports success.
                        var localPlayer = await hybridPlayer.GetCurrentPlayer();

                        if (localPlayer is ISpotifyConnect spotifyConnectPlayer)
                        {
                            var locallyTransferred = await spotifyConnectPlayer.SwitchToLocalDevice();

                            if (locallyTransferred)
                            {
                                _isCasting = false;
                                CastBox.ImageSource = Helpers.Shapes.Cast(false);
                            }
                        }
                    }

                    // Discovery and local file serving stop even when the Spotify transfer back
                    // did not succeed.
                    await CastingService.StopDiscoverCastDevices();
                    CastingService.StopLocalAudioFileServing();
                }
            }
        }
    }

    private void ChannelBox_OnClicked(object sender, EventArgs e)
    {
        OnChannelBoxClicked();
    }

    private async void OnChannelBoxClicked()
    {
        DebugHelper.Track();

        Device.OpenUri(new Uri("https://www.youtube.com/channel/CHANNEL_ID_PLACEHOLDER"));
    }

    internal async Task ShowUpgradeProDialog(string customTitle = "")
    {
        DebugHelper.Track();

        // A null or empty customTitle falls back to the default PRO message.
        var title = string.IsNullOrEmpty(customTitle) ? Strings.Sorry__this_feature_requires_PRO : customTitle;

        var proText = Helper.GetProText();

        if (
            await UserDialogs.Instance.ConfirmAsync(proText, title,
                Strings.Open_store,
                Strings.Cancel))
        {
            await Helper.OpenStoreForRspPro();
        }
    }

    private void ShowTooltip(object sender, EventArgs e)
    {
        if (sender is Element view)
        {
            // The element's ClassId is shown as the tooltip text.
            Helper.ShowToast(view.ClassId);
        }
    }
}
}
