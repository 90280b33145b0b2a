/*
 * Supplies the Spanish texts for ILanguage, each as a read-only property that returns a constant
 * string. Achievement names and descriptions are private, for ids 1 to 8, and are reached only
 * through AchievementName and AchievementDesc. NewAchivement builds the unlock message around a
 * given name.
 */
using UnityEngine;

public class LanguageSpanish : ILanguage
{
    /// <summary>
    /// Gives the language as a name string, and UseSystemLanguage gives the matching SystemLanguage
    /// value.
    /// </summary>
    public string UseLanguage
    {
        get { return "Spanish"; }
    }

    public SystemLanguage UseSystemLanguage
    {
        get { return SystemLanguage.Spanish; }
    }

    // MESSAGES
    public string LOAD_LEVELS { get { return "Por favor conecte el dispositivo a Internet para descargar nuevos niveles."; } }
    /// <summary>
    /// Most texts here are plain; only MESSAGE_SHARE and ACHIEVEMENT_DESC_5 carry placeholder
    /// tokens.
    /// </summary>
    public string NEW_LEVELS { get { return "Ha pasado todos los niveles. ¡Pronto agregaremos nuevos! Puedes encontrar nuestros otros juegos interesantes."; } }
    public string LOAD_LEVELS_ERROR { get { return "Hubo un error, escribir en soporte."; } }

    /// <summary>
    /// 27 uppercase letters: A to Z, with Ñ right after N.
    /// </summary>
    public string ALPHABET { get { return "ABCDEFGHIJKLMNÑOPQRSTUVWXYZ"; } }
    /// <summary>
    /// Holds a {N} token and ends with a space; this property fills neither, so the caller must
    /// complete the text.
    /// </summary>
    public string MESSAGE_SHARE { get { return "I complete level {N} in "; } }
    public string MESSAGE_RATE_US { get { return "If you like our app, show us some love with a 5-Stars Rating: it really helps."; } }
    public string MESSAGE_REWIND { get { return "¡Todos los niveles pasados y las claves ganadas van a ser borrados! ¿Lo quiere?"; } }
    public string MESSAGE_NO_MONEY { get { return "No tiene suficiente cantidad de las claves. Puede recargar el saldo en la tienda"; } }
    /// <summary>
    /// Ends with a colon and a space, so further text can be appended after it.
    /// </summary>
    public string MESSAGE_SHARE_FRIEND { get { return "¡Ayuda a adivinar lo que está dibujado! Es una imagen del juego: "; } }
    public string MESSAGE_REPORT_SENDED { get { return "¡El mensaje fue enviado con éxito!"; } }
    /// <summary>
    /// A lowercase fragment rather than a full sentence.
    /// </summary>
    public string MESSAGE_REQUIRED_FIELD { get { return "campos obligatorios"; } }
    public string MESSAGE_NO_INTERNET { get { return "Para completar esta acción hay que tener la conexión a Internet."; } }
    public string MESSAGE_RATING { get { return "¿Le gustó el juego?"; } }
    public string MESSAGE_RATING_SUCCESS { get { return "¡Muchas gracias! Estaremos agradecidos por sus comentarios y valoraciones en Play Store."; } }
    public string MESSAGE_RATING_FAIL { get { return "¡Lo sentimos! Escríbanos lo que no le gustó, y lo arreglaremos sin falta."; } }
    public string MESSAGE_QUIT { get { return "¿De verdad quiere salir del juego?"; } }
    public string MESSAGE_THANK_YOU { get { return "Thank you!"; } }
    /// <summary>
    /// The \n splits the text into two lines.
    /// </summary>
    public string MESSAGE_BAD_RATE { get { return "Thank you! \nPlease write your opinion, help us become better"; } }
    public string MESSAGE_PERFECT_RATE { get { return "Rate 5 Stars in Google Play?"; } }


    // TITLE
    public string TITLE_LEVEL { get { return "Nivel"; } }
    public string TITLE_WARNING { get { return "Atención!"; } }
    public string TITLE_LANGUAGE { get { return "Idioma"; } }
    public string TITLE_OOPS { get { return "oops!"; } }
    public string TITLE_SHARE_FRIEND { get { return "Compartir con un amigo"; } }
    public string TITLE_REPORT_BUG { get { return "Informar de un error"; } }
    public string TITLE_MESSAGE { get { return "El mensaje"; } }
    public string TITLE_MESSAGE_PLACEHOLDER { get { return "Ingrese el texto…"; } }
    public string TITLE_DAILI_BONUS { get { return "Bonus diario"; } }
    /// <summary>
    /// A single lowercase word, unlike the capitalized titles around it.
    /// </summary>
    public string TITLE_DAY { get { return "día"; } }
    public string TITLE_ACHIEVEMENTS { get { return "Logros"; } }
    public string TITLE_NO_ADS { get { return "Desactivar publicidad"; } }

    /// <summary>
    /// Kept apart from the other titles; member order has no effect on the interface.
    /// </summary>
    public string TITLE_BANNER { get { return "Gracias por unirte a nosotros"; } }

    public string TITLE_RATE_US { get { return "Rate Us"; } }
    public string TITLE_OTHER_GAMES { get { return "Other Our Games"; } }

    // BUTTONS
    public string BUTTON_START { get { return "JUGAR"; } }
    public string BUTTON_PROMPT { get { return "Ayuda"; } }
    public string BUTTON_PROMPT_OPEN_LETTER { get { return "Abrir una letra"; } }
    public string BUTTON_PROMPT_TRASH { get { return "Eliminar letras"; } }
    public string BUTTON_PROMPT_NEXT { get { return "Pasar el nivel"; } }
    /// <summary>
    /// A lowercase fragment like MESSAGE_REQUIRED_FIELD.
    /// </summary>
    public string BUTTON_FOR_REWARD { get { return "por vídeo"; } }
    public string BUTTON_YES { get { return "Si"; } }
    public string BUTTON_NO { get { return "No"; } }
    /// <summary>
    /// Same text as in the Russian class.
    /// </summary>
    public string BUTTON_OK { get { return "OK"; } }
    public string BUTTON_LOAD { get { return "Cargar"; } }
    public string BUTTON_SKIP { get { return "Omitir"; } }
    public string BUTTON_IN_SHOP { get { return "Tienda"; } }
    public string BUTTON_HELP_FRIEND { get { return "Ayuda del amigo"; } }
    public string BUTTON_SEND { get { return "Enviar"; } }
    public string BUTTON_CANCEL { get { return "Cancelar"; } }
    public string BUTTON_LATER { get { return "Más tarde"; } }

    public string BUTTON_WRITE { get { return "Escribir"; } }
    public string BUTTON_FIND { get { return "Encontrar"; } }

    /// <summary>
    /// Uppercase, like BUTTON_START.
    /// </summary>
    public string BUTTON_RATE { get { return "GIVE 5 STAR"; } }

    // ACHIEVEMENTS
    string ACHIEVEMENT_NAME_1 { get { return "Agudo"; } }
    string ACHIEVEMENT_NAME_2 { get { return "Curioso"; } }
    string ACHIEVEMENT_NAME_3 { get { return "Descubridor"; } }
    string ACHIEVEMENT_NAME_4 { get { return "Inteligente"; } }
    string ACHIEVEMENT_NAME_5 { get { return "Persistente"; } }
    string ACHIEVEMENT_NAME_6 { get { return "Banquero"; } }
    string ACHIEVEMENT_NAME_7 { get { return "Astuto"; } }
    string ACHIEVEMENT_NAME_8 { get { return "Máster"; } }

    /// <summary>
    /// Like the names above, these are private and reached only through AchievementDesc.
    /// </summary>
    string ACHIEVEMENT_DESC_1 { get { return "Adivina las palabras, abriendo 1 cuadro"; } }
    string ACHIEVEMENT_DESC_2 { get { return "Mira el vídeo"; } }
    string ACHIEVEMENT_DESC_3 { get { return "Abre cuadros"; } }
    string ACHIEVEMENT_DESC_4 { get { return "Adivina letras"; } }
    /// <summary>
    /// Holds a lowercase {n} token, unlike the {N} in MESSAGE_SHARE; AchievementDesc returns it
    /// unfilled.
    /// </summary>
    string ACHIEVEMENT_DESC_5 { get { return "uega el juego durante {n} minutos"; } }
    string ACHIEVEMENT_DESC_6 { get { return "Gana claves"; } }
    string ACHIEVEMENT_DESC_7 { get { return "Usa pistas"; } }
    string ACHIEVEMENT_DESC_8 { get { return "Pasa niveles"; } }

    /// <summary>
    /// Maps ids 1 to 8 to their names; any other id, such as 0, 9 or a negative one, gives an empty
    /// string. Example: 3 returns ACHIEVEMENT_NAME_3.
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
    /// Same mapping for descriptions; id 5 returns its text with {n} still in it, and id 9 gives an
    /// empty string.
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
    /// Builds the unlock message around the achievement name.
    /// </summary>
    public string NewAchivement(string name)
    {
        // Uses straight double quotes and a closing exclamation mark only; a null name is joined
        // as empty, giving empty quotes.
        return "Logro obtenido \"" + name + "\"!";
    }
}
