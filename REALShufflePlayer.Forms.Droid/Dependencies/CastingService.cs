/*
 * Fills one shared observable list with cast targets from two discoveries that run side by side.
 * Google Cast routes come through the AndroidX MediaRouter and Fire TV players through the Fling
 * DiscoveryController, each feeding its own callback object. The router, callback and controller
 * are kept in fields so StopDiscoverCastDevices can detach them, and DiscoverCastDevices calls it
 * first. Once an entry is chosen, GetNewCastingPlayer turns its device type into the matching
 * player.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Cast;
using AndroidX.MediaRouter.Media;
using Com.Amazon.Whisperplay.Fling.Media.Controller;
using REALShufflePlayer.Forms.Droid.HybridPlayer;
using REALShufflePlayer.Forms.Droid.Models;
using REALShufflePlayer.Forms.Droid.Services;
using REALShufflePlayer.Forms.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(REALShufflePlayer.Forms.Droid.Dependencies.CastingService))]
namespace REALShufflePlayer.Forms.Droid.Dependencies
{
    /// <summary>
    /// Finds Chromecast (MediaRouter) and Fire TV (Fling) receivers into the list the screen
    /// shows, and builds the player that casts to the one chosen.
    /// </summary>
    public class CastingService : ICastingService
    {
        private MediaRouter _mediaRouter;
        private MediaRouterCallback _mediaRouterCallback;
        private DiscoveryController _discoveryController;

        public Task DiscoverCastDevices(ObservableCollection<IRemoteDevice> castDevices)
        {
            // Searching again replaces the running search.
            StopDiscoverCastDevices();

            // The selector admits only routes that can run the default media receiver app, and the
            // same category is handed to the callback.
            var category = CastMediaControlIntent.CategoryForCast(CastMediaControlIntent.DefaultMediaReceiverApplicationId);
            var selector = new MediaRouteSelector.Builder().AddControlCategory(category).Build();

            _mediaRouter = MediaRouter.GetInstance(Android.App.Application.Context);
            _mediaRouterCallback = new MediaRouterCallback(castDevices, category);
            // CallbackFlagPerformActiveScan makes the router scan actively for routes for as long
            // as this callback stays registered.
            _mediaRouter.AddCallback(selector, _mediaRouterCallback, MediaRouter.CallbackFlagPerformActiveScan);

            // Routes known before the callback was added are listed too.
            foreach (var route in _mediaRouter.Routes.Where(r => r.MatchesSelector(selector)))
                _mediaRouterCallback.OnRouteAdded(_mediaRouter, route);

            _discoveryController = new DiscoveryController(Android.App.Application.Context);
            _discoveryController.Start(new FlingDiscoveryListener(castDevices));

            return Task.CompletedTask;
        }

        public Task StopDiscoverCastDevices()
        {
            // The callback is removed only if one was added, so calling Stop before any Discover
            // leaves the router untouched.
            if (_mediaRouterCallback != null)
                _mediaRouter?.RemoveCallback(_mediaRouterCallback);
            _mediaRouterCallback = null;

            _discoveryController?.Stop();
            _discoveryController = null;

            return Task.CompletedTask;
        }

        /// <summary>
        /// A Chromecast is selected as the media route and its player waits for the cast session;
        /// a Fire TV is driven through its Fling player.
        /// </summary>
        public async Task<IHybridPlayerPlayer> GetNewCastingPlayer(IRemoteDevice device)
        {
            switch (device)
            {
                case CastDevice castDevice:
                    // Selecting the route is what leads to the cast session that WaitForSession
                    // awaits; a false result ends in an exception naming the device.
                    MediaRouter.GetInstance(Android.App.Application.Context).SelectRoute(castDevice.Chromecast);
                    var castPlayer = new HybridCastPlayer();
                    if (!await castPlayer.WaitForSession())
                        throw new Exception("No cast session: " + device.Name);
                    return castPlayer;
                case FlingDevice flingDevice:
                    return new HybridFlingPlayer(flingDevice.FlingPlayer);
                default:
                    // Only CastDevice and FlingDevice are handled; any other IRemoteDevice, or
                    // null, lands here.
                    throw new ArgumentOutOfRangeException(nameof(device));
            }
        }

        public void StopLocalAudioFileServing()
        {
            LocalAudioFileServer.Stop();
        }

        private class FlingDiscoveryListener : Java.Lang.Object, DiscoveryController.IDiscoveryListener
        {
            private readonly ObservableCollection<IRemoteDevice> _castDevices;

            public FlingDiscoveryListener(ObservableCollection<IRemoteDevice> castDevices)
            {
                _castDevices = castDevices;
            }

            public void DiscoveryFailure()
            {
            }

            public void PlayerDiscovered(IRemoteMediaPlayer player)
            {
                // Fling players are matched by UniqueIdentifier against the listed device Id, so a
                // player reported twice is listed once.
                if (_castDevices.All(d => d.Id != player.UniqueIdentifier))
                    _castDevices.Add(new FlingDevice(player));
            }

            public void PlayerLost(IRemoteMediaPlayer player)
            {
                // Removes every listed device whose Id equals the lost player's identifier.
                _castDevices.RemoveAll(d => d.Id == player.UniqueIdentifier);
            }
        }
    }
}
