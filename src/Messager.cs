/*
 * Drives the scene's single message box. ShowMessage sets the title and text, clears the button
 * container and builds one button from buttonPrefab per entry, wiring each entry's action to
 * onClick. The string overload turns a kind name into a ready-made message. GetDefaultButton gives
 * a BUTTON_NO button whose only action closes the box.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message box of the scene: a title, a message and one button per given action.
/// </summary>
public class Messager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; Instance is null until then.
    /// </summary>
    private static Messager instance;

    /// <summary>
    /// buttonPrefab needs a Button component and a Text among its children, because ShowMessage
    /// reads both.
    /// </summary>
    public GameObject panel, title, message, buttons, buttonPrefab;

    public static Messager Instance { get { return instance; } }

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A button's action does not close the box; callers close it where they mean to.
    /// </summary>
    public void ShowMessage(string title, string message, List<ButtonForMessager> buttons)
    {
        Game.SetTextField(this.title, title);
        Game.SetTextField(this.message, message);

        RectTransform container = this.buttons.GetComponent<RectTransform>();
        // Runs before any new button is added, so it only affects what earlier calls left in the
        // container.
        Game.DestroyElments(container);

        foreach (ButtonForMessager button in buttons)
        {
            GameObject newButton = Instantiate(buttonPrefab);
            newButton.GetComponentInChildren<Text>().text = button.title;
            newButton.GetComponent<Button>().onClick.AddListener(button.action);
            // worldPositionStays false keeps the prefab's local layout under the container instead
            // of preserving its world position.
            newButton.transform.SetParent(container, false);
        }

        panel.SetActive(true);
    }

    public void ShowMessage(string kind)
    {
        // Only "LoadLevel" is handled; any other kind shows nothing and leaves the box as it was.
        switch (kind)
        {
            case "LoadLevel":
                ShowMessage(Language.Instance.TITLE_OOPS, Language.Instance.LOAD_LEVELS, new List<ButtonForMessager>()
                    { new ButtonForMessager { title = Language.Instance.BUTTON_LOAD, action = () => { CloseMessager(); LoadingLevel.Instance.load(true); } } });
                break;
        }
    }

    public void CloseMessager()
    {
        panel.SetActive(false);
    }

    public ButtonForMessager GetDefaultButton()
    {
        return new ButtonForMessager { title = Language.Instance.BUTTON_NO, action = CloseMessager };
    }
}
