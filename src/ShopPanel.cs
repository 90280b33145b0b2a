/*
 * Shows the coin rewards for watching an ad and for completing a survey at start. The first time
 * the shop opens, it reports a shop_first_click event with level and coins, then marks that first
 * entry as done.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopPanel : MonoBehaviour
{
    public GameObject rewardVideo;
    public GameObject rewardSurvey;

    void Start()
    {
        Game.SetTextField(rewardVideo, Prices.Instance.GetPrice("WatchAds").ToString());
        Game.SetTextField(rewardSurvey, Prices.Instance.GetPrice("SurveyCompleted").ToString());
    }

    void OnEnable()
    {
        if(Game.Instance.FirstEnterShop) {
            AppMetrica.Instance.ReportEvent("buy", new Dictionary<string, object> { {"shop_first_click", new Dictionary<string, object>{ { "level_id", Game.Instance.GetLevel().level }, { "coins_left", Game.Instance.GameCurrency } } } });
            Game.Instance.SetFirstEnterShop();
        }
    }
}
