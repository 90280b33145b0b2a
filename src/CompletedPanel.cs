using UnityEngine;
using UnityEngine.UI;

public class CompletedPanel : MonoBehaviour
{
    [SerializeField] private GameObject priceRewardVideo;
    [SerializeField] private GameObject buttonWatchVideo;

    void Start()
    {
        priceRewardVideo.GetComponent<Text>().text = Prices.Instance.GetPrice("WatchAds").ToString();
    }

    void OnEnable() {
        // The rating prompt may be offered again each time this panel is shown.
        CompletedLevel.raitingQuestionShown = false;
        // The video button is shown only when a rewarded video is already loaded at open time.
        buttonWatchVideo.SetActive(RewardedVideo.Instance.IsLoaded);
    }
}
