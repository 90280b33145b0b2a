/*
 * Closes the prompt panel, when one is assigned, and then calls NativeShare to share.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FriendHelp : MonoBehaviour, IPointerClickHandler
{
    public GameObject promptPanel;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (promptPanel != null) { promptPanel.SetActive(false); }
        NativeShare.Instance.Share();
    }
}
