// Stand-in for Microsoft.AppCenter (+ Analytics, Crashes): start, events and errors are written to
// the log (standard output) instead of being sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <summary>
        /// The appSecret is ignored here, whereas the real AppCenter.Start uses it to identify the
        /// app to the service.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            Console.WriteLine("AppCenter: start " + string.Join(", ", services.Select(s => s.Name)));
        }

        internal static string Format(IDictionary<string, string> properties)
        {
            return properties == null ? "" : " " + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            Console.WriteLine("AppCenter event: " + name + AppCenter.Format(properties));
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.WriteLine("AppCenter error: " + exception + AppCenter.Format(properties));
        }
    }
}
