using UnityEngine;

/// <summary>
/// Lazily created singleton that starts loading every ad the game shows.
/// </summary>
public class AdvertisingLoader : MonoBehaviour
{
    private static AdvertisingLoader instance;

    public static AdvertisingLoader Instance
    {
        get
        {
            if (instance == null)
                instance = new GameObject("AdvertisingLoader").AddComponent<AdvertisingLoader>();
            return instance;
        }
    }

    public void Load()
    {
        Banner.Instance.Load();
        BannerInCompleted.Instance.Load();
        Interstatial.Instance.Load();
        RewardedVideo.Instance.LoadVideo();
    }
}
