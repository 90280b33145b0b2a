/*
 * While the panel is shown, it swaps the usual banner for the completed-screen banner and fills in
 * the promo objects and the title text. OnDisable swaps the two banners back. Start writes the
 * price stored under "WatchAds" into the reward text once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CrossPromoPanel : MonoBehaviour
{
    [SerializeField] private GameObject reward;
    [SerializeField] private GameObject titleOtherGames;
    [SerializeField] private List<GameObject> crossPromosObjects;

    void Start()
    {
        reward.GetComponent<Text>().text = Prices.Instance.GetPrice("WatchAds").ToString();
    }

    void OnEnable() {

        BannerInCompleted.Instance.ShowBanner();
        Banner.Instance.HideBanner();

        CrossPromotion.Instance.SetCrossPromotionInObjects(crossPromosObjects);
        Game.SetTextField(titleOtherGames, Language.Instance.TITLE_OTHER_GAMES);
    }

    void OnDisable() {
        BannerInCompleted.Instance.HideBanner();
        Banner.Instance.ShowBanner();
    }
}
