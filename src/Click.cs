using UnityEngine;

// Прикрепить этот скрипт нижеперечисленным объектам на Image Level Scene
/*
 * Open_shop
 * StartGame
 * BannerCompleted
 * Keyboard
 * Picture
 * Icon_rewind
 * LeftMenu/Sound
 * LeftMenu/Music
 * LeftMenu/Reward
 * LeftMenu/Icon_rewind
 * LeftMenu/Icon_shop
 * RightMenu/Icon_trash
 * RightMenu/Next
 * RightMenu/OpenLeter
 * RightMenu/Friend
 * Shop/Bg/Buys/IncreasePotion
 * Shop/Bg/Buys/Trash
 * Shop/Bg/Buys/NextLevel
 * Shop/Bg/Buys/OpenLetter
 */

public class Click : MonoBehaviour
{
    /// <summary>
    /// Shrinks the object to 90% while pressed and restores full size on release. OnMouseDown needs
    /// a Collider on the object.
    /// </summary>
    private void OnMouseDown()
    {
        transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
    }

    private void OnMouseUp()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
