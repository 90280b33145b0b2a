// Stand-in for the Google Mobile Ads SDK's InterstitialAd.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd : FullScreenAd
    {
        private readonly string adUnitId;

        public InterstitialAd(string adUnitId) : base("interstitial") { this.adUnitId = adUnitId; }

        /// <summary>
        /// Synchronous here; the SDK loads asynchronously.
        /// </summary>
        public void LoadAd(AdRequest request) { Load(adUnitId); }

        public void Destroy()
        {
            Unload();
            Console.WriteLine("[Ads] interstitial destroyed");
        }
    }
}
