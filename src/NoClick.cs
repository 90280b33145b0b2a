using UnityEngine;
using UnityEngine.EventSystems;

// Прикрепить этот скрипт нижеперечисленным объектам на Image Level Scene
/*
 * Scroll_words
 * Scroll_trash
 * Scroll_next
 * Scroll_openLeter
 * 
 * TopPanel
 * ImageButton
 */

public class NoClick : MonoBehaviour, IPointerClickHandler
{
    // объекты, помеченые этим скриптом, будут игнорировать нажатие
    public void OnPointerClick(PointerEventData eventData)
    {
    }
}
