using GoogleMobileAds.Api;
using System.Collections;
using UnityEngine;

/// <summary>
/// Lazily created singleton that loads the rewarded video, shows it, and adds coins when the ad
/// reports a reward.
/// </summary>
public class RewardedVideo : MonoBehaviour
{
    private RewardBasedVideoAd rewardBasedVideo;
    private bool isLoading;
    private string viewedFrom;
    public bool reward;
    public bool IsLoading { get { return isLoading; } }
    /// <summary>
    /// rewardBasedVideo is set only in Load, so LoadVideo must run before IsLoaded or Show is used.
    /// </summary>
    public bool IsLoaded { get { return rewardBasedVideo.IsLoaded(); } }

    private static RewardedVideo instance = null;
    public static RewardedVideo Instance
    {
        get
        {
            if (instance == null)
            {
                // The first access creates a new GameObject to host this component; retry
                // coroutines run on it.
                GameObject rewardedVideo = new GameObject();
                rewardedVideo.name = "RewardedVideo";
                instance = rewardedVideo.AddComponent<RewardedVideo>();
            }
            return instance;
        }
    }

    // запуск просмотра видео
    public void Show(string viewedFrom)
    {
        if (IsLoaded)
        {
            this.viewedFrom = viewedFrom;
            // Set just before showing and cleared by the first reward, so one Show grants coins at
            // most once.
            reward = true;
            rewardBasedVideo.Show();
        }
    }

    // инициализация и подгрузка видео
    public void LoadVideo()
    {
        isLoading = true;
        Load();
    }

    private void Load()
    {
        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;

        // RewardBasedVideoAd.Instance is shared and Load runs again after every close. Removing
        // each handler before adding it keeps exactly one subscription, so a reward is not counted
        // twice.
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;

        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        this.RequestRewardedVideo();
    }

    // Загружаем видеорекламу Google
    private void RequestRewardedVideo()
    {
        string adUnitId = Config.RewardedVideoIDGooglePlay;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }

    // Когда видео загрузилось
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        isLoading = false;
        Params.Instance.VideoButton.SetActive(true);
    }

    // Когда рекламу не удалось загрузить
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        isLoading = false;
        // A failed load is not retried at once; LoadRewardedVideo waits 60 seconds first.
        instance.StartCoroutine(instance.LoadRewardedVideo());
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    // Когда реклaмма закрыта, подгружаем новую рекламу
    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        // Every close starts a new load, so a video can be ready for the next Show.
        LoadVideo();
    }

    // Начисление награды
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Ignores reward events that do not follow a Show from this class.
        if (reward)
        {
            reward = false;
            Level level = Game.Instance.GetLevel();
            Achievements.Instance.UpdateProgress(AchievementType.RewardedVideo);
            level.rewarded_watch++;
            // The coins added come from the "WatchAds" price.
            Game.Instance.SetGameCurrency(Game.Instance.GameCurrency + Prices.Instance.GetPrice("WatchAds"), save: true);
            // The event path is buy, then rewarded, then the viewedFrom key, then the image and
            // level ids.
            AppMetrica.Instance.ReportEvent("buy",
            new System.Collections.Generic.Dictionary<string, object>
            {
                {
                    "rewarded",
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        {
                            viewedFrom,
                            new System.Collections.Generic.Dictionary<string, object>
                            {
                                {"image_id", level.id},
                                {"level_id", level.level}
                            }
                        }
                    }
                }
            });
        }
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {

    }

    // подгрузка рекламы через определенное время, если загрузить с первой попытки не получилось
    private IEnumerator LoadRewardedVideo()
    {
        yield return new WaitForSeconds(60f);
        // Skips reloading if a video arrived or another load started during the wait.
        if (!IsLoaded && !isLoading) { LoadVideo(); }
    }
}
