/*
 * Opens a Facebook feed dialog in the browser that links to the store page built from ShareURLGame
 * plus this app's identifier.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShareOnFacebook : MonoBehaviour, IPointerClickHandler
{
    private const string ADDRESS = "https://www.facebook.com/sharer/sharer.php";

    public void OnPointerClick(PointerEventData eventData)
    {
        Application.OpenURL("https://www.facebook.com/dialog/feed?app_id=" + Config.FB_APP_ID + "&link=" + Config.ShareURLGame + Application.identifier + "&redirect_uri=https://facebook.com/");
    }
}
