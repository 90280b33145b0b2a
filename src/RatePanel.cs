/*
 * Runs the rate-us dialog. Texts are localized once at start, and each enable hides the three
 * result windows so only the stars show. Picking a star reports the rating, lights that many stars
 * and opens the bad, good or perfect window. The window buttons then open the bug report panel,
 * close the dialog, or report a store visit and open the app's store page.
 */
using UnityEngine;

public class RatePanel : MonoBehaviour
{
    [SerializeField] private GameObject mainTitle;
    [SerializeField] private GameObject mainText;
    [SerializeField] private GameObject badWindow;
    [SerializeField] private GameObject badTitle;
    [SerializeField] private GameObject badButton;
    [SerializeField] private GameObject goodWindow;
    [SerializeField] private GameObject goodText;
    [SerializeField] private GameObject goodButton;
    [SerializeField] private GameObject perfectWindow;
    [SerializeField] private GameObject perfectTitle;
    [SerializeField] private GameObject perfectText;
    [SerializeField] private GameObject perfectButtonLetter;
    [SerializeField] private GameObject perfectButtonRate;

    [SerializeField] private GameObject starsLayer;

    private void Start()
    {
        Game.SetTextField(mainTitle, Language.Instance.TITLE_RATE_US); 
        Game.SetTextField(mainText, Language.Instance.MESSAGE_RATE_US);
        
        Game.SetTextField(badTitle, Language.Instance.MESSAGE_BAD_RATE);
        Game.SetTextField(badButton, Language.Instance.BUTTON_WRITE);
        
        Game.SetTextField(goodText, Language.Instance.MESSAGE_THANK_YOU);
        Game.SetTextField(goodButton, Language.Instance.BUTTON_OK);
        
        Game.SetTextField(perfectTitle, Language.Instance.MESSAGE_THANK_YOU);
        Game.SetTextField(perfectText, Language.Instance.MESSAGE_PERFECT_RATE);
        Game.SetTextField(perfectButtonLetter, Language.Instance.BUTTON_LATER);
        Game.SetTextField(perfectButtonRate, Language.Instance.BUTTON_RATE);
    }

    void OnEnable()
    {
        badWindow.SetActive(false);
        goodWindow.SetActive(false);
        perfectWindow.SetActive(false);
    }

    public void SetStar(int index)
    {
        Game.Instance.ShowRaitingQuestion = false;

        // The event nests the star count, then the language, then the coins left and the level
        // number.
        AppMetrica.Instance.ReportEvent("rate_us", new System.Collections.Generic.Dictionary<string, object> { {index.ToString(), new System.Collections.Generic.Dictionary<string, object>{ 
                { Language.Instance.UseLanguage, new System.Collections.Generic.Dictionary<string, object>{ { "coint_left", Game.Instance.GameCurrency.ToString() }, { "level_id", Game.Instance.GetLevel().level } } }
            } }
        });

        int count = 0;

        // The first index stars are lit and the rest turned off, so an earlier pick doesn't stay lit.
        foreach (Transform star in starsLayer.transform)
        {
            star.GetChild(0).gameObject.SetActive(count < index);

            count++;
        }

        // For example, 1 to 3 stars open the bad window, exactly 4 opens the good one, and 5 or
        // more open the perfect one.
        if (index < 4)
        {
            badWindow.SetActive(true);
        }
        else if (index == 4)
        {
            goodWindow.SetActive(true);
        }
        else
        {
            perfectWindow.SetActive(true);
        }
    }

    public void ReportBadGame()
    {
        // A low rating leads to the bug report panel, which is opened before this dialog hides
        // itself.
        Params.Instance.RepotrPanel.SetActive(true);
        gameObject.SetActive(false);
    }

    public void RateLater()
    {
        gameObject.SetActive(false);
    }

    public void GoToRating()
    {
        // The store click is reported before leaving the app, with the same language, coins and
        // level nesting as the star event.
        AppMetrica.Instance.ReportEvent("rate_us", new System.Collections.Generic.Dictionary<string, object> { {"go_to_play_market", new System.Collections.Generic.Dictionary<string, object>{ 
                { Language.Instance.UseLanguage, new System.Collections.Generic.Dictionary<string, object>{ { "coint_left", Game.Instance.GameCurrency.ToString() }, { "level_id", Game.Instance.GetLevel().level } } }
            } }
        });

        // The store page is built from Application.identifier, so it follows the package id of the
        // running build.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        gameObject.SetActive(false);
    }
}
