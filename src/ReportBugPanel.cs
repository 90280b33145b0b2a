/*
 * Lets the player send a written bug report. Labels are localized on each enable. SendMessage
 * refuses to send without a connection or with an empty message, showing a one-button dialog
 * either way. Otherwise it starts Send, which posts the message, current level and app identifier
 * as a form to Config.ReportsUrl and closes the panel after a successful reply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReportBugPanel : MonoBehaviour
{
    public GameObject messagePlaceholder;
    public GameObject buttonSendTitle;
    public GameObject buttonCancelTitle;
    public Text message;

    void OnEnable()
    {
        Game.SetTextField(messagePlaceholder, Language.Instance.TITLE_MESSAGE);
        Game.SetTextField(buttonSendTitle, Language.Instance.BUTTON_SEND);
        Game.SetTextField(buttonCancelTitle, Language.Instance.BUTTON_CANCEL);
    }

    public void SendMessage()
    {
        // The connection flag is checked first, so an offline player gets the no-internet notice
        // even when the message is also empty.
        if (!Game.Instance.InternetСonnected)
        {
            Messager.Instance.ShowMessage(
                string.Empty,
                Language.Instance.MESSAGE_NO_INTERNET,
                new List<ButtonForMessager>() { new ButtonForMessager() {
                        title = Language.Instance.BUTTON_OK,
                        action = Messager.Instance.CloseMessager
                    }
                }
            );

            return;
        }

        // An empty text box is rejected before any request is made; the dialog quotes the field's
        // own title ahead of the required-field message.
        if (message.text.Length <= 0)
        {
            Messager.Instance.ShowMessage(
                string.Empty,
                "\"" + Language.Instance.TITLE_MESSAGE + "\" " + Language.Instance.MESSAGE_REQUIRED_FIELD,
                new List<ButtonForMessager>() { new ButtonForMessager() {
                        title = Language.Instance.BUTTON_OK,
                        action = Messager.Instance.CloseMessager
                    }
                }
            );

            return;
        }

        StartCoroutine(Send());
    }

    private IEnumerator Send()
    {
        WWWForm form = new WWWForm();
        
        form.AddField("message", message.text);

        form.AddField("level", Game.Instance.GetCurrentLevel().ToString());
        form.AddField("app_id", Application.identifier);
        
        // The using block disposes the request once the coroutine resumes after the reply and
        // leaves the block.
        using (UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Post(Config.ReportsUrl, form))
        {
            yield return www.SendWebRequest();
            
            // The confirmation appears only when the request succeeded; a failure says the
            // connection is needed and keeps the panel and its message open.
            Messager.Instance.ShowMessage(
                string.Empty,
                www.isNetworkError || www.isHttpError ? Language.Instance.MESSAGE_NO_INTERNET : Language.Instance.MESSAGE_REPORT_SENDED,
                new List<ButtonForMessager>() { new ButtonForMessager() {
                        title = Language.Instance.BUTTON_OK,
                        action = Messager.Instance.CloseMessager
                    }
                }
            );
                        
            if (www.isNetworkError || www.isHttpError) {
                Debug.Log(www.error);
            }
            else {
                // On success the server's reply body is logged, and only then does the panel
                // close.
                Debug.Log("Form upload complete!" + www.downloadHandler.text);

                gameObject.SetActive(false);
            }
        }
    }
}
