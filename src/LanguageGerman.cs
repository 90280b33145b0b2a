/*
 * Supplies the German interface text through the ILanguage contract as constant string literals,
 * with no fields and no state between calls. UseLanguage names the language in English, and
 * UseSystemLanguage returns the matching Unity SystemLanguage value. The sixteen achievement texts
 * are private getters, and callers reach them only through AchievementName and AchievementDesc by
 * an id from 1 to 8. NewAchivement builds the announcement sentence for a name, typically one of
 * those names.
 */
using UnityEngine;

public class LanguageGerman: ILanguage
{
    /// <summary>
    /// The constructor is empty because every value is a literal returned by a getter.
    /// </summary>
    public LanguageGerman ()
    {	
	}

    /// <summary>
    /// The English word "German", paired with SystemLanguage.German below; both getters describe
    /// the same language and are changed together.
    /// </summary>
    public string UseLanguage 
	{
		get{
            return "German";
		}
	}

    public UnityEngine.SystemLanguage UseSystemLanguage
    {
        get
        {
            return SystemLanguage.German;
        }
    }


	public string LOAD_LEVELS 
	{
		get  {
            return "Bitte verbinde dich mit dem Internet, um neue Levels zu laden.";
		}
	}

    public string NEW_LEVELS
    {
        get
        {
            return "Du hast alle Level abgeschlossen. Wir werden bald die neuen hinzufügen! Sie können unsere anderen interessanten Spiele finden.";
        }
    }

	public string LOAD_LEVELS_ERROR 
	{
		get  {
            return "Hoppla... die Level sind entwischt, versuche es später noch einmal oder wende dich an den Support.";
		}
	}

	/// <summary>
	/// German letter set of 29 letters: the 26 base letters with each umlaut inserted straight
	/// after its base vowel, so Ä follows A, Ö follows O and Ü follows U.
	/// </summary>
	public string ALPHABET
	{
		get  {
            return "AÄBCDEFGHIJKLMNOÖPQRSTUÜVWXYZ";
		}
	}

	public string MESSAGE_REWIND 
	{
		get  {
            return "Alle abgeschlossenen Level und erworbenen Schlüssel werden zurückgesetzt! Bist du sicher, dass du das machen willst?";
		}
	}

    public string MESSAGE_NO_MONEY
    {
        get
        {
            return "Nicht genug Schlüssel. Lade dein Guthaben im Store auf";
        }
    }

    /// <summary>
    /// The closing colon and space keep any text concatenated onto this message apart from it.
    /// </summary>
    public string MESSAGE_SHARE_FRIEND
    {
        get {
            return "Hilf mir herauszufinden, was auf dem Bild ist! Dies ist ein Bild aus dem Spiel: ";
        }
    }

    public string MESSAGE_REPORT_SENDED
    {
        get
        {
            return "Deine Nachricht wurde erfolgreich gesendet!";
        }
    }

    public string MESSAGE_REQUIRED_FIELD
    {
        get
        {
            return "Verpflichtend";
        }
    }

	public string MESSAGE_NO_INTERNET
	{
		get	{
            return "Für diese Aktion ist eine Internetverbindung erforderlich.";
		}
	}

	public string MESSAGE_RATING
	{
		get	{
            return "Magst du das Spiel?";
		}
	}

	public string MESSAGE_RATING_SUCCESS
	{
		get	{
            return "Vielen Dank! Wir werden es zu schätzen wissen, wenn du uns im Play Store bewertest.";
		}
	}

	public string MESSAGE_RATING_FAIL
	{
		get	{
            return "Wir entschuldigen uns! Schreibe, was bei diesem Spiel für dich nicht funktioniert hat, und wir werden es sicher beheben.";
		}
	}

	public string MESSAGE_QUIT
	{
		get	{
            return "Möchtest du das Spiel wirklich beenden?";
		}
	}
	/// <summary>
	/// Contains the placeholder {N} in upper case, returned as it is; the code filling it in has to
	/// use that same case.
	/// </summary>
	public string MESSAGE_SHARE
	{
		get	{
			return "I complete level {N} in ";
		}
	}

	public string MESSAGE_RATE_US
	{
		get	{
			return "If you like our app, show us some love with a 5-Stars Rating: it really helps.";
		}
	}

	public string MESSAGE_THANK_YOU
	{
		get	{
			return "Thank you!";
		}
	}

	/// <summary>
	/// The \n escape splits the text into two lines after "Thank you!".
	/// </summary>
	public string MESSAGE_BAD_RATE
	{
		get	{
			return "Thank you! \nPlease write your opinion, help us become better";
		}
	}

	public string MESSAGE_PERFECT_RATE
	{
		get	{
			return "Rate 5 Stars in Google Play?";
		}
	}

	public string TITLE_LEVEL
	{
		get  {
            return "Niveau";
		}
	}

	public string TITLE_WARNING 
	{
		get  {
            return "Achtung!";
		}
	}

	public string TITLE_LANGUAGE
	{
		get  {
            return "Sprache";
		}
	}

	public string TITLE_OOPS
	{
		get {
            return "Upps!";
		}
	}

	public string TITLE_SHARE_FRIEND
	{
		get {
            return "Mit einem Freund teilen";
		}
	}

	public string TITLE_REPORT_BUG
	{
		get {
            return "Einen Fehler melden";
		}
	}

	public string TITLE_MESSAGE
	{
		get {
            return "Deine Nachricht";
		}
	}

	public string TITLE_MESSAGE_PLACEHOLDER
	{
		get {
            return "Gib deinen Text ein …";
		}
	}

	public string TITLE_DAILI_BONUS
	{
		get {
            return "Täglicher Bonus";
		}
	}

	public string TITLE_DAY
	{
		get {
            return "Tag";
		}
	}

	public string TITLE_ACHIEVEMENTS
	{
		get {
            return "Erfolge";
		}
	}

	public string TITLE_NO_ADS
	{
		get {
            return "Werbung blockieren";
		}
	}

	public string TITLE_BANNER
	{
		get {
            return "Danke, dass Sie sich uns angeschlossen haben";
		}
	}

	public string TITLE_RATE_US 
	{
		get {
			return "Rate Us";
		}
	}

	public string TITLE_OTHER_GAMES 
	{
		get {
			return "Other Our Games";
		}
	}

	public string BUTTON_START
	{
		get  {
            return "ABSPIELEN";
		}
	}

	public string BUTTON_PROMPT
	{
		get  {
            return "Hilfe";
		}
	}

	public string BUTTON_PROMPT_OPEN_LETTER
	{
		get  {
            return "Öffne einen Brief";
		}
	}

	public string BUTTON_PROMPT_TRASH
	{
		get  {
            return "Lösche die Buchstaben";
		}
	}

	public string BUTTON_PROMPT_NEXT
	{
		get  {
            return "Schließe ein Level ab";
		}
	}

	public string BUTTON_FOR_REWARD
	{
		get {
            return "Für ein Video";
		}
	}

	public string BUTTON_YES
	{
		get {
            return "Ja";
		}
	}

	public string BUTTON_NO
	{
		get {
            return "Nein";
		}
	}

	public string BUTTON_OK 
	{
		get {
			return "OK";
		}
	}

	public string BUTTON_LOAD
	{
		get {
            return "Hochladen";
		}
	}

	public string BUTTON_SKIP
	{
		get {
            return "Überspringen";
		}
	}

	public string BUTTON_IN_SHOP
	{
		get {
            return "Geschäft";
		}
	}

	public string BUTTON_HELP_FRIEND
	{
		get {
            return "Hilfe von einem Freund";
		}
	}

	public string BUTTON_SEND 
	{
		get {
            return "Senden";
		}
	}

	public string BUTTON_CANCEL 
	{
		get {
            return "Stornieren";
		}
	}

	public string BUTTON_LATER
	{
		get {
            return "Später";
		}
	}

	public string BUTTON_WRITE
	{
		get {
            return "Schreiben";
		}
	}

	public string BUTTON_FIND
	{
		get {
            return "Finden";
		}
	}

	public string BUTTON_RATE 
	{
		get {
			return "GIVE 5 STAR";
		}
	}

	/// <summary>
	/// Without an access modifier these achievement getters are private, so AchievementName and
	/// AchievementDesc are the only way other code can read them.
	/// </summary>
	string ACHIEVEMENT_NAME_1
	{
		get {
            return "Rater";
		}
	}

	string ACHIEVEMENT_NAME_2
	{
		get {
            return "Neugierig";
		}
	}

	string ACHIEVEMENT_NAME_3
	{
		get {
            return "Entdecker";
		}
	}

	string ACHIEVEMENT_NAME_4
	{
		get {
            return "Intelligent";
		}
	}

	string ACHIEVEMENT_NAME_5
	{
		get {
            return "Hartnäckig";
		}
	}

	string ACHIEVEMENT_NAME_6
	{
		get {
            return "Banker";
		}
	}

	string ACHIEVEMENT_NAME_7
	{
		get {
            return "Gauner";
		}
	}

	string ACHIEVEMENT_NAME_8
	{
		get {
            return "Meister";
		}
	}

	string ACHIEVEMENT_DESC_1
	{
		get {
            return "Rate die Wörter, indem du 1 Quadrat öffnest";
		}
	}

	string ACHIEVEMENT_DESC_2
	{
		get {
            return "Videos ansehen";
		}
	}

	string ACHIEVEMENT_DESC_3
	{
		get {
            return "Zellen öffnen";
		}
	}

	string ACHIEVEMENT_DESC_4
	{
		get {
            return "Buchstaben erraten";
		}
	}

	/// <summary>
	/// Carries a lower-case {n} token, a different case from MESSAGE_SHARE's {N}; it is left
	/// unreplaced here.
	/// </summary>
	string ACHIEVEMENT_DESC_5
	{
		get {
            return "Spiele das Spiel {n} Minuten lang";
		}
	}

	string ACHIEVEMENT_DESC_6
	{
		get {
            return "Schlüssel gewinnen";
		}
	}

	string ACHIEVEMENT_DESC_7
	{
		get {
            return "Hinweise nutzen";
		}
	}

	string ACHIEVEMENT_DESC_8
	{
		get {
            return "Levels abschliessen";
		}
	}

    /// <summary>
    /// Chooses the name by id with a switch: 1 gives ACHIEVEMENT_NAME_1 up to 8 giving
    /// ACHIEVEMENT_NAME_8, so AchievementName(8) returns "Meister". With result preset to
    /// string.Empty and no default branch, an unknown id such as 0 or 9 yields an empty string
    /// instead of an exception.
    /// </summary>
    public string AchievementName(int id)
    {
        string result = string.Empty;
        switch (id)
        {
            case 1: result = ACHIEVEMENT_NAME_1; break;
            case 2: result = ACHIEVEMENT_NAME_2; break;
            case 3: result = ACHIEVEMENT_NAME_3; break;
            case 4: result = ACHIEVEMENT_NAME_4; break;
            case 5: result = ACHIEVEMENT_NAME_5; break;
            case 6: result = ACHIEVEMENT_NAME_6; break;
            case 7: result = ACHIEVEMENT_NAME_7; break;
            case 8: result = ACHIEVEMENT_NAME_8; break;
        }

        return result;
    }

    /// <summary>
    /// Uses the same id range and fallback over the description getters: AchievementDesc(5) returns
    /// the sentence with {n} still in it, and an id like 12 returns string.Empty.
    /// </summary>
    public string AchievementDesc(int id)
    {
        string result = string.Empty;
        switch (id)
        {
            case 1: result = ACHIEVEMENT_DESC_1; break;
            case 2: result = ACHIEVEMENT_DESC_2; break;
            case 3: result = ACHIEVEMENT_DESC_3; break;
            case 4: result = ACHIEVEMENT_DESC_4; break;
            case 5: result = ACHIEVEMENT_DESC_5; break;
            case 6: result = ACHIEVEMENT_DESC_6; break;
            case 7: result = ACHIEVEMENT_DESC_7; break;
            case 8: result = ACHIEVEMENT_DESC_8; break;
        }
        
        return result;
    }

    /// <summary>
    /// Quotes the name inside a fixed German sentence, so NewAchivement("Meister") gives Erfolg
    /// erhalten "Meister"!. Because C# treats a null operand in string concatenation as empty, a
    /// null name produces a pair of empty quotes rather than an error.
    /// </summary>
    public string NewAchivement(string name)
    {
        return "Erfolg erhalten \"" + name + "\"!";
    }

}
