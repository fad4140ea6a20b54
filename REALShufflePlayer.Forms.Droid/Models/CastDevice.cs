/*
 * Adapts an AndroidX MediaRouter route to the app's IRemoteDevice interface, reporting it as a
 * Chromecast-type device whose icon follows Helper.IsDark.
 */
using AndroidX.MediaRouter.Media;
using REALShufflePlayer.Forms.Helpers;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Forms.Models;

namespace REALShufflePlayer.Forms.Droid.Models {
    public class CastDevice : IRemoteDevice {
        public CastDevice(MediaRouter.RouteInfo chromecast) {
            Chromecast = chromecast;
        }

        public MediaRouter.RouteInfo Chromecast { get; set; }
        /// <summary>
        /// Id and Name are read from the route on each access, so assigning a new Chromecast
        /// changes both.
        /// </summary>
        public string Id => Chromecast.Id;
        public string Name => Chromecast.Name;
        public CastDeviceType Type => CastDeviceType.Chromecast;
        public string Icon => Helper.IsDark ? "chromewhite.png" : "chrome.png";
    }
}
