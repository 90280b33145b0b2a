using UnityEngine;
using UnityEngine.EventSystems;

// Прикрепить этот скрипт нижеперечисленным объектам на Image Level Scene
/*
 * Shop/Bg/TopPanel/CloseShop
 * 
 * articles/Bg/CloseArticles
 * leaderboards/Bg/CloseLeaderboards
 */
public class CloseWindow : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// This is the object hidden on click, set in the Inspector. It is usually a parent window, not
    /// this button.
    /// </summary>
    public GameObject closeObject;

    public void OnPointerClick(PointerEventData eventData)
    {
        Audio.PlaySound("CloseWindow");
        closeObject.SetActive(false);
    }
}
