// Stand-in for the Google Mobile Ads SDK's BannerView.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        private readonly string adUnitId;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Console.WriteLine("[Ads] banner created " + size + " " + position);
        }

        /// <summary>
        /// Succeeds at once for any non-empty unit id; the SDK fetches over the network.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            if (Ad.Load("banner", adUnitId)) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, Ad.NoUnit);
        }

        public void Show() { Console.WriteLine("[Ads] banner shown"); }

        public void Hide() { Console.WriteLine("[Ads] banner hidden"); }

        public void Destroy() { Console.WriteLine("[Ads] banner destroyed"); }
    }
}
