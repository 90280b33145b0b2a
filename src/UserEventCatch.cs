/*
 * Handles the back key (Escape). It first deals with an open survey or modal window, and asks
 * about quitting only when neither is open. Answering yes saves the game, but only Android
 * actually quits.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserEventCatch : MonoBehaviour
{
    [SerializeField] private GameObject[] modalWindows;

    /// <summary>
    /// This getter has a side effect. It closes the first active window in list order and returns
    /// true, so one key press closes one window. An open survey counts as handled without anything
    /// being closed.
    /// </summary>
    private bool CloseModalWindow {
        get {

            if( PollFish.Instance.IsShow ) return true;

            foreach( GameObject window in modalWindows ) {
                if( window.activeSelf ) {
                    window.SetActive(false);
                    return true;
                }
            }

            return false;
        }
    }

    void Update()
    {
        // && short-circuits, so the getter, and the window closing it does, runs only on a frame
        // when the key is released.
        if( Input.GetKeyUp(KeyCode.Escape) && !CloseModalWindow ) {

            Messager.Instance.ShowMessage(string.Empty, Language.Instance.MESSAGE_QUIT, new List<ButtonForMessager> {
                    new ButtonForMessager { 
                        title = Language.Instance.BUTTON_YES, 
                        action = delegate {
                            ApplicationQuit();
                        }
                    },
                    Messager.Instance.GetDefaultButton()
                }
            );
        }
    }

    private void ApplicationQuit() {
        Game.Instance.SaveGame();
        if( Application.platform == RuntimePlatform.Android ) {
            Application.Quit();
        }
    }
}
