// Stand-in for the Google Mobile Ads SDK's RewardBasedVideoAd.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd : FullScreenAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLeavingApplication;
        public event EventHandler<Reward> OnAdRewarded;

        private RewardBasedVideoAd() : base("rewarded video") { }

        public void LoadAd(AdRequest request, string adUnitId) { Load(adUnitId); }

        /// <summary>
        /// Fixed reward here; the SDK gives the unit's configured one.
        /// </summary>
        protected override void Shown() { OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 }); }
    }
}
