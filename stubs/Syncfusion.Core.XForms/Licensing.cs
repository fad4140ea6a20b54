// Stand-in for Syncfusion.Licensing.SyncfusionLicenseProvider: refuses the key it is given, with one
// warning in the log; the controls go on working unlicensed.
using System;

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        private static bool _warned;

        public static void RegisterLicense(string licenseKey)
        {
            if (!_warned)
            {
                _warned = true;
                Console.WriteLine("Warning: Syncfusion licence key refused (not a valid key); the controls run unlicensed.");
            }
        }
    }
}
