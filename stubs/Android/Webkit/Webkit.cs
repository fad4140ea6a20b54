// Stand-in for Mono.Android: Android.Webkit.URLUtil as used.
using System;
using Android.Runtime;

namespace Android.Webkit
{
    public static class URLUtil
    {
        public static bool IsHttpUrl(string url)
        {
            return url != null && url.StartsWith("http://", StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsHttpsUrl(string url)
        {
            return url != null && url.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
        }
    }
}
