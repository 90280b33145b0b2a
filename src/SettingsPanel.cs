/*
 * Each time settings open, the sound and music buttons show the on or off icon that matches the
 * saved toggles. The language button shows the flag for the language in use, and the report-bug
 * label is localized.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsPanel : MonoBehaviour
{
    public GameObject soundButton;
    public GameObject musicButton;
    public GameObject languageButton;

    public GameObject TextReportBug;

    void Start()
    {
    }

    void OnEnable()
    {
        soundButton.transform.Find("Icon_on").gameObject.SetActive(Game.Instance.Sound);
        soundButton.transform.Find("Icon_off").gameObject.SetActive(!Game.Instance.Sound);
        musicButton.transform.Find("Icon_on").gameObject.SetActive(Game.Instance.Music);
        musicButton.transform.Find("Icon_off").gameObject.SetActive(!Game.Instance.Music);
        languageButton.GetComponent<Image>().sprite = Params.Instance.Flag(Language.Instance.UseLanguage);
        Game.SetTextField(TextReportBug, Language.Instance.TITLE_REPORT_BUG);
    }
}
