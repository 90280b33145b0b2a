// Stand-in for the Google Mobile Ads SDK's request, size, position and event argument types, and what its full-screen ads share.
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

    // The interstitial and the rewarded video: a load succeeds unless the ad unit id is empty; Show raises opening,
    // what the kind adds (the reward), then closed, and the ad is no longer loaded.
    public abstract class FullScreenAd
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        private readonly string kind;
        private bool loaded;

        protected FullScreenAd(string kind) { this.kind = kind; }

        protected void Load(string adUnitId)
        {
            loaded = Ad.Load(kind, adUnitId);
            if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, Ad.NoUnit);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded)
            {
                Console.WriteLine("[Ads] " + kind + " not loaded");
                return;
            }
            loaded = false;
            Console.WriteLine("[Ads] " + kind + " shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Shown();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Shown() { }

        protected void Unload() { loaded = false; }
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
