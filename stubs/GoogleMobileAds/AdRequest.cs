// Stand-in for the Google Mobile Ads SDK's request, size, position and event argument types.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest() { }

        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner"), SmartBanner = new AdSize("SmartBanner");
        private readonly string name;
        private AdSize(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public enum AdPosition { Top, Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    internal static class Ad
    {
        // Prints the outcome of a load and tells whether it succeeded (it fails only without an ad unit id).
        internal static bool Load(string kind, string adUnitId)
        {
            bool ok = !string.IsNullOrEmpty(adUnitId);
            Console.WriteLine("[Ads] " + kind + (ok ? " loaded " + adUnitId : " failed to load: no ad unit id"));
            return ok;
        }

        internal static AdFailedToLoadEventArgs NoUnit { get { return new AdFailedToLoadEventArgs { Message = "No ad unit id" }; } }
    }
}
