// Stand-in for the Appodeal ads SDK, without network: it shows the ad types that initialize enabled.
using System;

namespace AppodealAds.Unity.Common { }

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        static int enabled;

        public static void disableLocationPermissionCheck() { }

        public static void initialize(string appKey, int adTypes)
        {
            enabled = adTypes;
            Console.WriteLine("ads initialized: " + appKey + ", types " + adTypes);
        }

        public static bool show(int adTypes)
        {
            bool shown = (enabled & adTypes) == adTypes;
            Console.WriteLine("ad " + adTypes + (shown ? " shown" : " not shown"));
            return shown;
        }
    }
}
