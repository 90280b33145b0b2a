using GoogleMobileAds.Api;
using System.Collections;
using UnityEngine;

/// <summary>
/// Lazily created banner singleton on its own GameObject; a failed load is retried after 60
/// seconds. The banner is shown or hidden on load as ShowBanner/HideBanner last asked.
/// </summary>
public abstract class BannerAd<T> : MonoBehaviour where T : BannerAd<T>
{
    private static T instance;
    private BannerView bannerView;
    private bool isLoaded;
    protected bool show;

    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }

    public bool IsLoaded { get { return isLoaded; } }

    protected abstract string AdUnitId { get; }

    public void Load()
    {
        bannerView = new BannerView(AdUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }

    private void HandleAdLoaded(object sender, System.EventArgs args)
    {
        isLoaded = true;
        if (show) bannerView.Show(); else bannerView.Hide();
    }

    private void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        StartCoroutine(Reload());
    }

    private IEnumerator Reload()
    {
        yield return new WaitForSeconds(60f);
        bannerView.Destroy();
        Load();
    }

    public virtual void ShowBanner()
    {
        show = true;
        if (isLoaded) bannerView.Show();
    }

    public virtual void HideBanner()
    {
        show = false;
        if (isLoaded) bannerView.Hide();
    }
}

/// <summary>
/// The main banner, shown from the start; Params.Banner keeps its room in the layout and is shown
/// and hidden with it.
/// </summary>
public class Banner : BannerAd<Banner>
{
    protected override string AdUnitId { get { return Config.BannerIDGooglePlay; } }

    private void Awake()
    {
        show = true;
    }

    public override void ShowBanner()
    {
        base.ShowBanner();
        Params.Instance.Banner.SetActive(true);
    }

    public override void HideBanner()
    {
        base.HideBanner();
        Params.Instance.Banner.SetActive(false);
    }
}
