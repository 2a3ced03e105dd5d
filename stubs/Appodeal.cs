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

        public static void show(int adTypes) => Console.WriteLine("ad " + adTypes + ((enabled & adTypes) == adTypes ? " shown" : " not shown"));
    }
}
