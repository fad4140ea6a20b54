// Stand-in for Xamarin.Essentials (its netstandard build throws for every call): Launcher has no
// browser or store here, so it writes the URI to the log (standard output).
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine("open URI: " + uri);
            return Task.CompletedTask;
        }
    }
}
