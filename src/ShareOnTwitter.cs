/*
 * Opens a tweet-composing web page, prefilled with the game's share text, whenever this object is
 * clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShareOnTwitter : MonoBehaviour, IPointerClickHandler
{
    private const string ADDRESS = "http://twitter.com/intent/tweet";

    public void OnPointerClick(PointerEventData eventData)
    {
        // Escaping keeps spaces and ampersands in the text from breaking the query string.
        Application.OpenURL(ADDRESS + "?text="
            + WWW.EscapeURL(Game.Instance.GetShareText));
    }
}
