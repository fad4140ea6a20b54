// Stand-in for Plugin.Connectivity: the device's network state, which the host sets through
// CrossConnectivity.Current (default: connected over WiFi; mobile data is Cellular alone).
using System.Collections.Generic;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public enum ConnectionType
    {
        Cellular,
        WiFi,
        Desktop,
        Wimax,
        Other
    }
}

namespace Plugin.Connectivity
{
    public class ConnectivityImplementation
    {
        public bool IsConnected { get; set; } = true;
        public IEnumerable<ConnectionType> ConnectionTypes { get; set; } = new[] { ConnectionType.WiFi };
    }

    public static class CrossConnectivity
    {
        public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();
    }
}
