/*
 * Keeps a caller-owned observable list of cast devices in step with MediaRouter route discovery.
 * Newly added routes from the Google Play services provider are wrapped as CastDevice and appended
 * once per id, and removed routes drop the entries matching their id.
 */
using AndroidX.MediaRouter.Media;
using REALShufflePlayer.Forms.Droid.Models;
using REALShufflePlayer.Forms.Interfaces;
using REALShufflePlayer.Shared.Helpers;
using System.Collections.ObjectModel;
using System.Linq;
using Object = Java.Lang.Object;

namespace REALShufflePlayer.Forms.Droid.Dependencies
{
    internal class MediaRouterCallback : MediaRouter.Callback
    {
        /// <summary>
        /// Shared with the constructor's caller, so additions and removals here raise change
        /// notifications to anything bound to that collection.
        /// </summary>
        private readonly ObservableCollection<IRemoteDevice> _castDevices;

        private readonly string _category;
        
        public MediaRouterCallback(ObservableCollection<IRemoteDevice> castDevices, string category)
        {
            _castDevices = castDevices;
            _category = category;
        }
        
        public override void OnRouteAdded(MediaRouter router, MediaRouter.RouteInfo route)
        {
            base.OnRouteAdded(router, route);

            // All is true on an empty list, so the first discovered route always passes this
            // duplicate check.
            var castDeviceValid = _castDevices.All(cd => cd.Id != route.Id);
            
            if (castDeviceValid &&
                string.Equals("com.google.android.gms", route.Provider.PackageName, System.StringComparison.OrdinalIgnoreCase))
            {
                _castDevices.Add(new CastDevice(route));
            }
        }

        public override void OnRouteRemoved(MediaRouter router, MediaRouter.RouteInfo route)
        {
            base.OnRouteRemoved(router, route);
            // Matching is by id alone, so any entry sharing the removed route's id is dropped.
            _castDevices.RemoveAll(cd => cd.Id == route.Id);
        }
    }
}
