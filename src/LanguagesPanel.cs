/*
 * Rebuilds a grid of flag buttons each time the panel is enabled, one button per sprite in
 * Params.Flags. Clicking a flag maps the sprite's name to a language, saves it and resets
 * Language. One second later it reloads the active scene by build index, so the scene's objects
 * are created again under the new language.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LanguagesPanel : MonoBehaviour
{
    public GameObject languagesGrid;
    public GameObject languageObject;

    void OnEnable()
    {
        RectTransform Panel = languagesGrid.GetComponent<RectTransform>();

        Game.DestroyElments(Panel);

        foreach (Sprite flag in  Params.Instance.Flags) {

            GameObject cell = Instantiate(languageObject);

            Transform button = cell.transform.Find("Button Layer");

            button.GetComponent<Image>().sprite = flag;
            // The foreach variable is new on each pass, so each listener captures its own flag and
            // not the last one.
            button.GetComponent<Button>().onClick.AddListener(() => LanguageChanged(flag.name));

            cell.transform.SetParent(Panel, false);
        }
    }


    private void LanguageChanged(string lang)
    {
        Game.Instance.GameLanguage = Language.GetSystemLanguage(lang);
        Game.Instance.SaveGame();
        Language.Reset();

        StartCoroutine(reloadScene());
    }

    private IEnumerator reloadScene()
    {
        yield return new WaitForSeconds(1);

        Scene activeScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(activeScene.buildIndex);
    }
}
