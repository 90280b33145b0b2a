/*
 * Keeps one Google Mobile Ads interstitial alive at a time. Load makes a fresh ad and subscribes
 * to its events. A failed load retries after sixty seconds. A closed ad is destroyed and replaced
 * at once. Show needs both the canShow gate and a loaded ad. It clears the gate, and WaitPeriod
 * reopens it later, so IsLoading and the gate are the only state callers see or set.
 */
using GoogleMobileAds.Api;
using System.Collections;
using UnityEngine;

/// <summary>
/// Lazily created singleton for the interstitial ad. It is shown only after CanShow, then waits
/// Params.PeriodicityShowInterstatial before the next; every close loads the next one.
/// </summary>
public class Interstatial : MonoBehaviour
{
    private static Interstatial instance;
    private InterstitialAd interstitial;
    /// <summary>
    /// True from Load until the ad reports either loaded or failed.
    /// </summary>
    private bool isLoading;
    /// <summary>
    /// False at start, so Show does nothing until CanShow has been called once.
    /// </summary>
    private bool canShow;

    public static Interstatial Instance
    {
        get
        {
            // Made on first access as a new GameObject, so no scene object is needed; a destroyed
            // instance compares equal to null in Unity and gets recreated.
            if (instance == null)
                instance = new GameObject("Interstatial").AddComponent<Interstatial>();
            return instance;
        }
    }

    public bool IsLoading { get { return isLoading; } }

    public void Load()
    {
        isLoading = true;
        // Each Load replaces the field with a new ad, so the handlers below always act on the
        // latest one.
        interstitial = new InterstitialAd(Config.InterstatialIDGooglePlay);
        interstitial.OnAdLoaded += HandleAdLoaded;
        interstitial.OnAdFailedToLoad += HandleAdFailedToLoad;
        interstitial.OnAdClosed += HandleAdClosed;
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void CanShow()
    {
        canShow = true;
    }

    public void Show()
    {
        // Needs Load to have run first, since interstitial is only assigned there.
        if (canShow && interstitial.IsLoaded())
        {
            canShow = false;
            interstitial.Show();
            // The wait starts when the ad is shown, so the period counts from showing, not from
            // closing.
            StartCoroutine(WaitPeriod());
        }
    }

    private void HandleAdLoaded(object sender, System.EventArgs args)
    {
        isLoading = false;
    }

    private void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        isLoading = false;
        StartCoroutine(Reload());
    }

    private void HandleAdClosed(object sender, System.EventArgs args)
    {
        // Destroyed before Load overwrites the field with a new ad object.
        interstitial.Destroy();
        Load();
    }

    private IEnumerator Reload()
    {
        // Sixty seconds between attempts keeps a failing ad unit from being requested every frame.
        yield return new WaitForSeconds(60f);
        interstitial.Destroy();
        Load();
    }

    private IEnumerator WaitPeriod()
    {
        yield return new WaitForSeconds(Params.Instance.PeriodicityShowInterstatial);
        CanShow();
    }
}
