using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// Asks the player to confirm a restart. On yes, it calls Game.ResetGame and reloads the active
/// scene.
/// </summary>
public class Rewind : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        Audio.PlaySound("Click");
        // The message offers two buttons: yes runs rewind, and Messager supplies the default
        // second button.
        Messager.Instance.ShowMessage(string.Empty, Language.Instance.MESSAGE_REWIND,
                                      new List<ButtonForMessager>{ new ButtonForMessager {
                                                                   title = Language.Instance.BUTTON_YES,
                                                                   action = rewind},
                                                                   Messager.Instance.GetDefaultButton()});
    }

    void rewind()
    {
        Game.Instance.ResetGame();
        // Reloading by build index restarts the same scene, so its objects start again after the
        // reset.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
