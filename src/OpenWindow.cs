using UnityEngine;
using UnityEngine.EventSystems;

// Прикрепить этот скрипт нижеперечисленным объектам на Image Level Scene
/*
 * Shop/Bg/TopPanel/Shop
 * TopPanel/GameCurrency/Increase
 * articles/Bg/Open_articles
 * leaderboards/Bg/Open_leaderboards
 */
public class OpenWindow : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// This is the object shown on click, set in the Inspector. Examples are the shop or articles
    /// window.
    /// </summary>
    public GameObject openObject;

    public void OnPointerClick(PointerEventData eventData)
    {
        Audio.PlaySound("Click");
        openObject.SetActive(true);
    }
}
