/*
 * Toggles music: it flips the stored setting, sets the music object active to match, and swaps the
 * button's on and off icons.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Music : MonoBehaviour, IPointerClickHandler
{
    public GameObject musicButton;

    public void OnPointerClick(PointerEventData eventData)
    {
        Audio.PlaySound("Click");

        bool isMusic = !Game.Instance.Music;
        Params.Instance.Music.SetActive(isMusic);
        Game.Instance.Music = isMusic;

        // Find returns null unless the children are named exactly Icon_on and Icon_off.
        musicButton.transform.Find("Icon_on").gameObject.SetActive(isMusic);
        musicButton.transform.Find("Icon_off").gameObject.SetActive(!isMusic);
    }
}
