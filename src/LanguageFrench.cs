/*
 * Supplies the French text for the game's interface through the ILanguage contract. Every member
 * returns a fixed string literal and the class keeps no fields, so any two instances give
 * identical results. UseLanguage and UseSystemLanguage identify the language, one as an English
 * word and one as Unity's enum value. Achievement texts sit in private getters that are reached
 * only through AchievementName and AchievementDesc, which map ids 1 to 8 onto them, and
 * NewAchivement wraps a name in an announcement sentence.
 */
using UnityEngine;

public class LanguageFrench: ILanguage
{
    /// <summary>
    /// Nothing to set up: all text lives in the getters, so construction has no side effects.
    /// </summary>
    public LanguageFrench ()
    {	
	}

    /// <summary>
    /// Gives the language as the English word, while UseSystemLanguage below gives Unity's
    /// SystemLanguage.French; when this class is copied for another language, both must name the
    /// same one.
    /// </summary>
    public string UseLanguage 
	{
		get{
            return "French";
		}
	}

    public UnityEngine.SystemLanguage UseSystemLanguage
    {
        get
        {
            return SystemLanguage.French;
        }
    }


	public string LOAD_LEVELS 
	{
		get  {
            return "S’il vous plait, connectez à Internet pour charger nouveaux niveaux.";
		}
	}

    public string NEW_LEVELS
    {
        get
        {
            return "Vous avez réussi tous les niveaux. Nous ajouterons les nouveaux très bientôt! Vous pouvez trouver nos autres jeux intéressants.";
        }
    }

	public string LOAD_LEVELS_ERROR 
	{
		get  {
            return "Il y avait une erreur, écrire à l'appui.";
		}
	}

	/// <summary>
	/// The letter set for French: the 26 base letters with each accented form placed straight after
	/// its base letter, 40 letters in all, for example À and Â after A and Ÿ after Y.
	/// </summary>
	public string ALPHABET
	{
		get  {
            return "AÀÂBCÇDEÉÈÊËFGHIÎÏJKLMNOÔPQRSTUÙÛÜVWXYŸZ";
		}
	}

	public string MESSAGE_REWIND 
	{
		get  {
            return "Tous les niveaux réussis et clés gagnés seront annulés ! Êtes-vous sûr que vous en voulez ?";
		}
	}

    public string MESSAGE_NO_MONEY
    {
        get
        {
            return "Pas assez de clés. Vous pouvez récupérer la solde dans le Magasinе";
        }
    }

    /// <summary>
    /// Ends with a colon and a space, so anything concatenated onto it stays separated from the
    /// colon.
    /// </summary>
    public string MESSAGE_SHARE_FRIEND
    {
        get {
            return "Aides-moi de deviner ce qu’il y a sur cette image! Voilà l’image de ce jeu: ";
        }
    }

    public string MESSAGE_REPORT_SENDED
    {
        get
        {
            return "Le message a été envoyé avec succès!";
        }
    }

    public string MESSAGE_REQUIRED_FIELD
    {
        get
        {
            return "Champ obligatoire";
        }
    }

	public string MESSAGE_NO_INTERNET
	{
		get	{
            return "Connexion à Internet est requise afin de le faire.";
		}
	}

	public string MESSAGE_RATING
	{
		get	{
            return "Avez-vous aimé le jeu?";
		}
	}

	public string MESSAGE_RATING_SUCCESS
	{
		get	{
            return "Merci! Nous vous serons reconnaissants si vous laissez un avis et une note sur Play Store.";
		}
	}

	public string MESSAGE_RATING_FAIL
	{
		get	{
            return "Nous sommes désolés! Écrivez-nous ce que vous n’avez pas aimé, et nous le sûrement résoudrons.";
		}
	}

	public string MESSAGE_QUIT
	{
		get	{
            return "Êtes-vous sûr de vouloir quitter le jeu?";
		}
	}
	/// <summary>
	/// Holds the literal token {N} with an upper-case N. This getter does no substitution, so
	/// whatever replaces the token has to match that exact case.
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
	/// The \n escape breaks the text after the first sentence, so it shows on two lines.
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
            return "Attention!";
		}
	}

	public string TITLE_LANGUAGE
	{
		get  {
            return "La langue";
		}
	}

	public string TITLE_OOPS
	{
		get {
            return "Oops!";
		}
	}

	public string TITLE_SHARE_FRIEND
	{
		get {
            return "Partager avec un ami";
		}
	}

	public string TITLE_REPORT_BUG
	{
		get {
            return "Signaler une erreur";
		}
	}

	public string TITLE_MESSAGE
	{
		get {
            return "Message";
		}
	}

	public string TITLE_MESSAGE_PLACEHOLDER
	{
		get {
            return "Entrez le texte…";
		}
	}

	public string TITLE_DAILI_BONUS
	{
		get {
            return "Un bon quotidien";
		}
	}

	public string TITLE_DAY
	{
		get {
            return "Jour";
		}
	}

	public string TITLE_ACHIEVEMENTS
	{
		get {
            return "Réalisations";
		}
	}

	public string TITLE_NO_ADS
	{
		get {
            return "Désactiver les pubs";
		}
	}

	public string TITLE_BANNER
	{
		get {
            return "Merci de vous être joint à nous";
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
            return "JOUER";
		}
	}

	public string BUTTON_PROMPT
	{
		get  {
            return "Aide";
		}
	}

	public string BUTTON_PROMPT_OPEN_LETTER
	{
		get  {
            return "Ouvrir une lettre";
		}
	}

	public string BUTTON_PROMPT_TRASH
	{
		get  {
            return "Supprimer tous les lettres";
		}
	}

	public string BUTTON_PROMPT_NEXT
	{
		get  {
            return "Réussir un niveau";
		}
	}

	public string BUTTON_FOR_REWARD
	{
		get {
            return "Pour le video";
		}
	}

	public string BUTTON_YES
	{
		get {
            return "Oui";
		}
	}

	public string BUTTON_NO
	{
		get {
            return "Non";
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
            return "Charger";
		}
	}

	public string BUTTON_SKIP
	{
		get {
            return "Sauter";
		}
	}

	public string BUTTON_IN_SHOP
	{
		get {
            return "Magasin";
		}
	}

	public string BUTTON_HELP_FRIEND
	{
		get {
            return "L’aide d’un ami";
		}
	}

	public string BUTTON_SEND 
	{
		get {
            return "Envoyer";
		}
	}

	public string BUTTON_CANCEL 
	{
		get {
            return "Annulation";
		}
	}

	public string BUTTON_LATER
	{
		get {
            return "Plus tard";
		}
	}

	public string BUTTON_WRITE
	{
		get {
            return "Écrire";
		}
	}

	public string BUTTON_FIND
	{
		get {
            return "Trouver";
		}
	}

	public string BUTTON_RATE 
	{
		get {
			return "GIVE 5 STAR";
		}
	}

	/// <summary>
	/// The achievement getters have no access modifier and so are private; other code reaches them
	/// only by number through AchievementName and AchievementDesc.
	/// </summary>
	string ACHIEVEMENT_NAME_1
	{
		get {
			return "Astucieux";
		}
	}

	string ACHIEVEMENT_NAME_2
	{
		get {
			return "Curieux";
		}
	}

	string ACHIEVEMENT_NAME_3
	{
		get {
			return "Découvreur";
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
			return "Accrocheur";
		}
	}

	string ACHIEVEMENT_NAME_6
	{
		get {
			return "Banquier";
		}
	}

	string ACHIEVEMENT_NAME_7
	{
		get {
			return "Malin";
		}
	}

	string ACHIEVEMENT_NAME_8
	{
		get {
			return "Master";
		}
	}

	string ACHIEVEMENT_DESC_1
	{
		get {
            return "Devine les mots par ouvrant 1 carré";
		}
	}

	string ACHIEVEMENT_DESC_2
	{
		get {
            return "Regarde le video";
		}
	}

	string ACHIEVEMENT_DESC_3
	{
		get {
            return "Ouvre les cellules";
		}
	}

	string ACHIEVEMENT_DESC_4
	{
		get {
            return "Devine les lettre";
		}
	}

	/// <summary>
	/// Contains the token {n} in lower case, unlike the {N} in MESSAGE_SHARE, and is returned
	/// unreplaced.
	/// </summary>
	string ACHIEVEMENT_DESC_5
	{
		get {
            return "Joue le jeu pendant {n} minutes";
		}
	}

	string ACHIEVEMENT_DESC_6
	{
		get {
            return "Gagne les clés";
		}
	}

	string ACHIEVEMENT_DESC_7
	{
		get {
            return "Utilise les indices";
		}
	}

	string ACHIEVEMENT_DESC_8
	{
		get {
            return "Réussis les niveaux";
		}
	}

    /// <summary>
    /// A switch maps ids 1 to 8 onto ACHIEVEMENT_NAME_1 to ACHIEVEMENT_NAME_8, so
    /// AchievementName(5) returns "Accrocheur". result starts as string.Empty and there is no
    /// default case, so an id of 0, 9 or a negative number returns an empty string and does not
    /// throw.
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
    /// Follows the same id scheme over the description getters, so AchievementDesc(5) returns the
    /// text still holding {n}, and any id outside 1 to 8 returns string.Empty.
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
    /// Puts the name in double quotes inside a fixed French sentence, so NewAchivement("Curieux")
    /// returns Succès obtenu "Curieux"!. A null name is concatenated as an empty string, which
    /// gives empty quotes, the same result as an empty name from AchievementName.
    /// </summary>
    public string NewAchivement(string name)
    {
        return "Succès obtenu \"" + name + "\"!";
    }

}
