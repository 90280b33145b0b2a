/*
 * Supplies UI texts through a language table. The table is chosen from the game's language,
 * created lazily on the first read of Instance, and cached until Reset. GetDefaultLanguage picks a
 * starting language from the flag list in Params and the device language, falling back to English.
 * LanguageEnglish is one such table. It returns fixed English strings and maps achievement ids to
 * their names and descriptions.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language : MonoBehaviour
{
    /// <summary>
    /// The cached table, shared by every caller, and null until the first read of Instance or after
    /// Reset.
    /// </summary>
    static ILanguage _language = null;

    static public ILanguage Instance
    {
        get
        {
            // Built once from GameLanguage at first access. Any language outside the five listed
            // gets the English table.
            if (_language == null)
            {
                switch (Game.Instance.GameLanguage)
                {
                    case SystemLanguage.Russian:
                        _language = new LanguageRussian();
                        break;
                    case SystemLanguage.German:
                        _language = new LanguageGerman();
                        break;
                    case SystemLanguage.Spanish:
                        _language = new LanguageSpanish();
                        break;
                    case SystemLanguage.Portuguese:
                        _language = new LanguagePortuguese();
                        break;
                    case SystemLanguage.French:
                        _language = new LanguageFrench();
                        break;
                    default:
                        _language = new LanguageEnglish();
                        break;
                }
            }

            return _language;
        }
    }

    /// <summary>
    /// With exactly one flag, that flag's name decides. With several, English is returned unless a
    /// flag is named after the device language. The device language is then mapped, with anything
    /// unlisted giving English. Flags Russian and English on a German device therefore give
    /// English.
    /// </summary>
    static public SystemLanguage GetDefaultLanguage()
    {
        if (Params.Instance.Flags.Count == 1)
            return GetSystemLanguage(Params.Instance.Flags[0].name);
        else
        {
            if (Params.Instance.Flags.Find(item => item.name == Application.systemLanguage.ToString()) == null)
                return SystemLanguage.English;
        }

        switch (Application.systemLanguage)
        {
            case SystemLanguage.Russian:
                return SystemLanguage.Russian;
            case SystemLanguage.German:
                return SystemLanguage.German;
            case SystemLanguage.Spanish:
                return SystemLanguage.Spanish;
            case SystemLanguage.Portuguese:
                return SystemLanguage.Portuguese;
            case SystemLanguage.French:
                return SystemLanguage.French;
            default:
                return SystemLanguage.English;
        }
    }

    /// <summary>
    /// Matches the exact names of the five supported languages. Any other string, including
    /// differently cased names, gives English.
    /// </summary>
    static public SystemLanguage GetSystemLanguage(string name)
    {
        switch (name)
        {
            case "Russian":
                return SystemLanguage.Russian;
            case "German":
                return SystemLanguage.German;
            case "Spanish":
                return SystemLanguage.Spanish;
            case "Portuguese":
                return SystemLanguage.Portuguese;
            case "French":
                return SystemLanguage.French;
            default:
                return SystemLanguage.English;

        }
    }

    /// <summary>
    /// Clears the cache, so the next read of Instance builds the table for the current
    /// GameLanguage. Changing GameLanguage alone leaves the old table in use.
    /// </summary>
    static public void Reset()
    {
        _language = null;
    }
}

public class LanguageEnglish : ILanguage
{
    /// <summary>
    /// CheckLevel compares this string with each answer's language field to pick the level's
    /// answer.
    /// </summary>
    public string UseLanguage
    {
        get { return "English"; }
    }

    public SystemLanguage UseSystemLanguage
    {
        get { return SystemLanguage.English; }
    }

    #region TEXTS
    public string LOAD_LEVELS
    {
        get { return "Please connect the device to the Internet to download new levels."; }
    }

    public string NEW_LEVELS
    {
        get { return "You completed all the levels. We will soon add the new ones! You can find our other interesting games."; }
    }

    public string LOAD_LEVELS_ERROR
    {
        get { return "Oops, s...the levels have escaped, try to stop by later or contact support."; }
    }

    public string ALPHABET
    {
        get { return "ABCDEFGHIJKLMNOPQRSTUVWXYZ"; }
    }

    public string MESSAGE_REQUIRED_FIELD
    {
        get { return "cannot be blank."; }
    }

    public string MESSAGE_REWIND
    {
        get { return "All completed levels and gained keys will be reset! Are you sure you want to do that? "; }
    }

    public string MESSAGE_NO_MONEY
    {
        get { return "Not enough keys. Recharge your balance in the Store"; }
    }

    public string MESSAGE_SHARE_FRIEND
    {
        get { return "Help me find out what’s on the picture! This is an image from the game: "; }
    }

    public string MESSAGE_REPORT_SENDED
    {
        get { return "Your message has been sent successfully!"; }
    }

    public string MESSAGE_NO_INTERNET
    {
        get { return "Internet connection is required for this action."; }
    }

    public string MESSAGE_RATING
    {
        get { return "Do you like our game?"; }
    }

    public string MESSAGE_RATING_SUCCESS
    {
        get { return "Thank you! We will appreciate if you rate us in Play Store."; }
    }

    public string MESSAGE_RATING_FAIL
    {
        get { return "We are sorry! Write what didn’t work for you about this play, and we will surely fix it. "; }
    }

    public string MESSAGE_QUIT
    {
        get { return "Are you sure you want to quit the game?"; }
    }

    /// <summary>
    /// The {N} placeholder is replaced with the level number in GetShareText, and the trailing
    /// space separates the text from the URL appended there.
    /// </summary>
    public string MESSAGE_SHARE
    {
        get { return "I complete level {N} in "; }
    }

    public string MESSAGE_RATE_US
    {
        get { return "If you like our app, show us some love with a 5-Stars Rating: it really helps."; }
    }

    public string MESSAGE_THANK_YOU
    {
        get { return "Thank you!"; }
    }

    public string MESSAGE_BAD_RATE
    {
        // The embedded newline splits the text onto two lines when shown.
        get { return "Thank you! \nPlease write your opinion, help us become better"; }
    }

    public string MESSAGE_PERFECT_RATE
    {
        get { return "Rate 5 Stars in Google Play?"; }
    }

    public string TITLE_LEVEL
    {
        get { return "Level"; }
    }

    public string TITLE_WARNING
    {
        get { return "Warning!"; }
    }

    public string TITLE_LANGUAGE
    {
        get { return "Language"; }
    }

    public string TITLE_OOPS
    {
        get { return "Upps!"; }
    }

    public string TITLE_SHARE_FRIEND
    {
        get { return "Share with a friend"; }
    }

    public string TITLE_MESSAGE
    {
        get { return "Message"; }
    }

    public string TITLE_MESSAGE_PLACEHOLDER
    {
        get { return "Enter your text…"; }
    }

    public string TITLE_DAILI_BONUS
    {
        get { return "Daily Bonus"; }
    }

    public string TITLE_DAY
    {
        get { return "day"; }
    }

    public string TITLE_ACHIEVEMENTS
    {
        get { return "Achievements"; }
    }

    public string TITLE_NO_ADS
    {
        get { return "No Ads"; }
    }

    public string TITLE_BANNER
    {
        get { return "Thank you for being with us"; }
    }

    public string TITLE_RATE_US
    {
        get { return "Rate Us"; }
    }

    public string TITLE_OTHER_GAMES
    {
        get { return "Other Our Games"; }
    }

    public string BUTTON_START
    {
        get { return "PLAY"; }
    }

    public string BUTTON_PROMPT
    {
        get { return "Help"; }
    }

    public string BUTTON_PROMPT_OPEN_LETTER
    {
        get { return "Open a letter"; }
    }

    public string BUTTON_PROMPT_TRASH
    {
        get { return "Remove letters"; }
    }

    public string BUTTON_PROMPT_NEXT
    {
        get { return "Complete a level"; }
    }

    public string BUTTON_FOR_REWARD
    {
        get { return "For a video"; }
    }

    public string BUTTON_YES
    {
        get { return "Yes"; }
    }

    public string BUTTON_NO
    {
        get { return "NO"; }
    }

    public string BUTTON_OK
    {
        get { return "OK"; }
    }

    public string BUTTON_LOAD
    {
        get { return "Download"; }
    }

    public string BUTTON_SKIP
    {
        get { return "Skip"; }
    }

    public string BUTTON_IN_SHOP
    {
        get { return "Store"; }
    }

    public string BUTTON_HELP_FRIEND
    {
        get { return "Help from a friend"; }
    }

    public string TITLE_REPORT_BUG
    {
        get { return "Report a bug"; }
    }

    public string BUTTON_SEND
    {
        get { return "Send"; }
    }

    public string BUTTON_CANCEL
    {
        get { return "Cancel"; }
    }

    public string BUTTON_LATER
    {
        get { return "Later"; }
    }

    public string BUTTON_WRITE
    {
        get { return "Write"; }
    }

    public string BUTTON_FIND
    {
        get { return "Find"; }
    }

    public string BUTTON_RATE
    {
        get { return "GIVE 5 STAR"; }
    }

    #region Achievements
    /// <summary>
    /// These names and descriptions are private and reached only through AchievementName and
    /// AchievementDesc by id.
    /// </summary>
    string ACHIEVEMENT_NAME_1
    {
        get { return "Ingenious"; }
    }

    string ACHIEVEMENT_NAME_2
    {
        get { return "Curious"; }
    }

    string ACHIEVEMENT_NAME_3
    {
        get { return "Discoverer"; }
    }

    string ACHIEVEMENT_NAME_4
    {
        get { return "Smart"; }
    }

    string ACHIEVEMENT_NAME_5
    {
        get { return "Persistent"; }
    }

    string ACHIEVEMENT_NAME_6
    {
        get { return "Banker"; }
    }

    string ACHIEVEMENT_NAME_7
    {
        get { return "Trickster"; }
    }

    string ACHIEVEMENT_NAME_8
    {
        get { return "Master"; }
    }

    string ACHIEVEMENT_DESC_1
    {
        get { return "Guess words by opening 1 square"; }
    }

    string ACHIEVEMENT_DESC_2
    {
        get { return "Watch videos"; }
    }

    string ACHIEVEMENT_DESC_3
    {
        get { return "Open cells"; }
    }

    string ACHIEVEMENT_DESC_4
    {
        get { return "Guess letters"; }
    }

    string ACHIEVEMENT_DESC_5
    {
        // Uses a lowercase {n} placeholder, unlike the {N} in MESSAGE_SHARE, so any code filling
        // it must match this case.
        get { return "Play for {n} minutes"; }
    }

    string ACHIEVEMENT_DESC_6
    {
        get { return "Gain keys"; }
    }

    string ACHIEVEMENT_DESC_7
    {
        get { return "Use clues"; }
    }

    string ACHIEVEMENT_DESC_8
    {
        get { return "Complete levels"; }
    }

    /// <summary>
    /// Ids 1 to 8 map to the names above. Any other id returns an empty string.
    /// </summary>
    public string AchievementName(int id)
    {
        string name = string.Empty;
        switch (id)
        {
            case 1:
                name = ACHIEVEMENT_NAME_1;
                break;
            case 2:
                name = ACHIEVEMENT_NAME_2;
                break;
            case 3:
                name = ACHIEVEMENT_NAME_3;
                break;
            case 4:
                name = ACHIEVEMENT_NAME_4;
                break;
            case 5:
                name = ACHIEVEMENT_NAME_5;
                break;
            case 6:
                name = ACHIEVEMENT_NAME_6;
                break;
            case 7:
                name = ACHIEVEMENT_NAME_7;
                break;
            case 8:
                name = ACHIEVEMENT_NAME_8;
                break;
        }

        return name;
    }

    /// <summary>
    /// Follows the same id mapping as AchievementName, with an empty string for unknown ids.
    /// </summary>
    public string AchievementDesc(int id)
    {
        string desc = string.Empty;
        switch (id)
        {
            case 1:
                desc = ACHIEVEMENT_DESC_1;
                break;
            case 2:
                desc = ACHIEVEMENT_DESC_2;
                break;
            case 3:
                desc = ACHIEVEMENT_DESC_3;
                break;
            case 4:
                desc = ACHIEVEMENT_DESC_4;
                break;
            case 5:
                desc = ACHIEVEMENT_DESC_5;
                break;
            case 6:
                desc = ACHIEVEMENT_DESC_6;
                break;
            case 7:
                desc = ACHIEVEMENT_DESC_7;
                break;
            case 8:
                desc = ACHIEVEMENT_DESC_8;
                break;
        }

        return desc;
    }

    /// <summary>
    /// Wraps the given name in double quotes inside the English announcement text.
    /// </summary>
    public string NewAchivement(string name)
    {
        return "New Achievement \"" + name + "\"!";
    }
    #endregion
    #endregion
}
