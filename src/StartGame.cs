/*
 * Plays the start sound and hands control to Game.Instance.StartGame on each click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StartGame : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        Audio.PlaySound("StartGame");
        Game.Instance.StartGame();
    }
}
