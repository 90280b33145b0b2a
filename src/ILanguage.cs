/// <summary>
/// Contract for one language's interface text. Each property returns a fixed string: a caption for
/// buttons, titles or messages. AchievementName, AchievementDesc and NewAchivement build text from
/// an achievement id or name. The same names, such as TITLE_DAY, TITLE_DAILI_BONUS and BUTTON_NO,
/// are read through Language.Instance by DailyBonus and Messager when they fill their panels.
/// Implementations have to supply every member, so adding a caption here means adding it to each
/// language.
/// </summary>
public interface ILanguage
{
    string UseLanguage { get; }
    string ALPHABET { get; }
    string LOAD_LEVELS { get; }
    string NEW_LEVELS { get; }
    string MESSAGE_REQUIRED_FIELD { get; }
    string MESSAGE_NO_INTERNET { get; }
    string MESSAGE_NO_MONEY { get; }
    string MESSAGE_QUIT { get; }
    string MESSAGE_REWIND { get; }
    string MESSAGE_SHARE { get; }
    string MESSAGE_SHARE_FRIEND { get; }
    string MESSAGE_THANK_YOU { get; }
    string MESSAGE_REPORT_SENDED { get; }
    string MESSAGE_RATE_US { get; }
    string MESSAGE_BAD_RATE { get; }
    string MESSAGE_PERFECT_RATE { get; }
    string TITLE_WARNING { get; }
    string TITLE_OOPS { get; }
    string TITLE_SHARE_FRIEND { get; }
    string TITLE_MESSAGE { get; }
    string TITLE_DAILI_BONUS { get; }
    string TITLE_DAY { get; }
    string TITLE_ACHIEVEMENTS { get; }
    string TITLE_BANNER { get; }
    string TITLE_RATE_US { get; }
    string TITLE_OTHER_GAMES { get; }
    string TITLE_REPORT_BUG { get; }
    string BUTTON_START { get; }
    string BUTTON_YES { get; }
    string BUTTON_NO { get; }
    string BUTTON_OK { get; }
    string BUTTON_CANCEL { get; }
    string BUTTON_LATER { get; }
    string BUTTON_LOAD { get; }
    string BUTTON_FIND { get; }
    string BUTTON_IN_SHOP { get; }
    string BUTTON_HELP_FRIEND { get; }
    string BUTTON_PROMPT_NEXT { get; }
    string BUTTON_PROMPT_OPEN_LETTER { get; }
    string BUTTON_PROMPT_TRASH { get; }
    string BUTTON_RATE { get; }
    string BUTTON_SEND { get; }
    string BUTTON_WRITE { get; }
    string AchievementName(int id);
    string AchievementDesc(int id);
    string NewAchivement(string name);
}
