/*
 * Starts a rewarded video on click, tagged with viewedFrom; Show does nothing unless an ad is
 * loaded.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShowRewardedVideo : MonoBehaviour, IPointerClickHandler
{ 
    public string viewedFrom = "(no set)";
    public void OnPointerClick(PointerEventData eventData)
    {
        Audio.PlaySound("Click");
        RewardedVideo.Instance.Show(viewedFrom);
    }
}
