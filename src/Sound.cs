/*
 * Toggles sound effects: it flips the stored setting, sets the sound object active to match, and
 * swaps the button's on and off icons.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Sound : MonoBehaviour, IPointerClickHandler
{
    public GameObject soundButton;

    public void OnPointerClick(PointerEventData eventData)
    {
        Audio.PlaySound("Click");

        bool isSound = !Game.Instance.Sound;
        Params.Instance.Sound.SetActive(isSound);
        Game.Instance.Sound = isSound;

        // Find returns null unless the children are named exactly Icon_on and Icon_off.
        soundButton.transform.Find("Icon_on").gameObject.SetActive(isSound);
        soundButton.transform.Find("Icon_off").gameObject.SetActive(!isSound);
    }
}
