/*
 * Fills the help panel's four option buttons once at start. Each button gets its localized label
 * in its PanelLayer/Text child. The open-letter, delete-trash and next-level buttons also show
 * their coin price from Prices in the PanelLayer/Number child.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpPanel : MonoBehaviour
{
    public GameObject OpenLetter;
    public GameObject DeleteLetter;
    public GameObject PassLevel;
    public GameObject HelpFriend;

    private void Start()
    {
        Game.SetTextField(OpenLetter.transform.Find("PanelLayer").Find("Text").gameObject, Language.Instance.BUTTON_PROMPT_OPEN_LETTER);
        Game.SetTextField(DeleteLetter.transform.Find("PanelLayer").Find("Text").gameObject, Language.Instance.BUTTON_PROMPT_TRASH);
        Game.SetTextField(PassLevel.transform.Find("PanelLayer").Find("Text").gameObject, Language.Instance.BUTTON_PROMPT_NEXT);
        Game.SetTextField(HelpFriend.transform.Find("PanelLayer").Find("Text").gameObject, Language.Instance.BUTTON_HELP_FRIEND);
        
        // The friend-help button has no price line, so only three Number labels are written.
        OpenLetter.transform.Find("PanelLayer").Find("Number").GetComponent<Text>().text = Prices.Instance.GetPrice("OpenLetter").ToString();
        DeleteLetter.transform.Find("PanelLayer").Find("Number").GetComponent<Text>().text = Prices.Instance.GetPrice("DeleteTrash").ToString();
        PassLevel.transform.Find("PanelLayer").Find("Number").GetComponent<Text>().text = Prices.Instance.GetPrice("NextLevel").ToString();
    }
}
