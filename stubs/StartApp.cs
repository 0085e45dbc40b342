// Stand-in for the StartApp ads SDK (StartApp.StartAppWrapper): no ad network here; each call
// prints what an ad would show (the splash once), and no ad takes the back press.
using System;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum BannerType { THREED }

        public enum BannerPosition { TOP, BOTTOM }

        static bool splashShown;

        public static void init() { Console.WriteLine("StartApp: init"); }
        public static void loadAd() { Console.WriteLine("StartApp: ad loaded"); }
        public static void showAd() { Console.WriteLine("StartApp: interstitial shown"); }

        public static void showSplash()
        {
            if (splashShown) return;
            splashShown = true;
            Console.WriteLine("StartApp: splash shown");
        }

        public static void addBanner(BannerType type, BannerPosition position) { Console.WriteLine("StartApp: " + type + " banner added at " + position); }
        public static void removeBanner(BannerPosition position) { Console.WriteLine("StartApp: banner removed at " + position); }
        public static bool onBackPressed(string gameObjectName) { return false; }
    }
}
