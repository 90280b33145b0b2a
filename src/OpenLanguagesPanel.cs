/*
 * Plays a click and toggles the language panel between shown and hidden on each press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OpenLanguagesPanel : MonoBehaviour, IPointerClickHandler
{
    public GameObject languagePanel;
    public void OnPointerClick(PointerEventData eventData)
    {
        Audio.PlaySound("Click");
        languagePanel.SetActive(!languagePanel.activeSelf);
    }
}
