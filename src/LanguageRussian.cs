/*
 * Supplies the Russian texts for ILanguage, each as a read-only property that returns a constant
 * string. Achievement names and descriptions are private, for ids 1 to 8, and are reached only
 * through the two id lookups. NewAchivement builds the unlock message around a given name.
 */
using UnityEngine;

public class LanguageRussian : ILanguage
{
    /// <summary>
    /// Gives the language as a name string, and UseSystemLanguage gives the matching SystemLanguage
    /// value.
    /// </summary>
    public string UseLanguage
    {
        get { return "Russian"; }
    }

    public SystemLanguage UseSystemLanguage
    {
        get { return SystemLanguage.Russian; }
    }

    // MESSAGES
    public string LOAD_LEVELS { get { return "Пожалуйста, подключите устройство к сети Интернет, чтобы загрузить новые уровни."; } }
    /// <summary>
    /// Most texts here are plain; only MESSAGE_SHARE and ACHIEVEMENT_DESC_5 carry placeholder
    /// tokens.
    /// </summary>
    public string NEW_LEVELS { get { return "Вы прошли все уровни. В скором времени мы добавим новые! Вы можете найти другие наши интересные игры."; } }
    public string LOAD_LEVELS_ERROR { get { return "Упс-с... уровни сбежали, попробуйте зайти позже или обратитесь в поддержку."; } }
    /// <summary>
    /// All 33 uppercase Cyrillic letters in order, Ё included after Е.
    /// </summary>
    public string ALPHABET { get { return "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ"; } }
    /// <summary>
    /// Holds a {N} token and ends with a space; this property fills neither, so the caller must
    /// complete the text.
    /// </summary>
    public string MESSAGE_SHARE { get { return "Я прошел {N} уровень в "; } }
    public string MESSAGE_REWIND { get { return "Все пройденые уровни и заработанные зум будут сброшены! Вы этого хотите?"; } }
    public string MESSAGE_NO_MONEY { get { return "Недостаточно зум. Вы можете пополнить баланс в магазине"; } }
    /// <summary>
    /// Ends with a colon and a space, so further text can be appended after it.
    /// </summary>
    public string MESSAGE_SHARE_FRIEND { get { return "Помоги угадать что изображено! Картинка из игры: "; } }
    public string MESSAGE_REPORT_SENDED { get { return "Сообщение успешно отправлено!"; } }
    /// <summary>
    /// A lowercase fragment rather than a full sentence.
    /// </summary>
    public string MESSAGE_REQUIRED_FIELD { get { return "обязательно для заполнения"; } }
    public string MESSAGE_NO_INTERNET { get { return "Для выполнение данного действия необходимо подключение к Интернету."; } }
    public string MESSAGE_RATING { get { return "Вам понравилась игра?"; } }
    public string MESSAGE_RATING_SUCCESS { get { return "Спасибо! Мы будем вам благодарны за отзыв и оценку в Play Store."; } }
    public string MESSAGE_RATING_FAIL { get { return "Мы сожалеем! Напишите нам то, что Вам не понравилось, и мы это обязательно исправим."; } }
    public string MESSAGE_QUIT { get { return "Вы действительно хотите выйти из игры?"; } }
    public string TITLE_BANNER { get { return "Спасибо, что вы с нами"; } }
    public string MESSAGE_RATE_US { get { return "Если Вам понравилось наше приложеие, покажите нам Вашу любовь, оценив на 5 звезд."; } }
    public string MESSAGE_THANK_YOU { get { return "Спасибо!"; } }
    /// <summary>
    /// The \n splits the text into two lines.
    /// </summary>
    public string MESSAGE_BAD_RATE { get { return "Спасибо! \nПожалуйста, напишите свое мнение, помогите нам стать лучше"; } }
    public string MESSAGE_PERFECT_RATE { get { return "Поставите 5 звезд в Google Play?"; } }


    // TITLE
    public string TITLE_LEVEL { get { return "Уровень"; } }
    public string TITLE_WARNING { get { return "Внимание!"; } }
    public string TITLE_LANGUAGE { get { return "Язык"; } }
    public string TITLE_OOPS { get { return "Упп-с!"; } }
    public string TITLE_SHARE_FRIEND { get { return "Поделиться с другом"; } }
    public string TITLE_REPORT_BUG { get { return "Сообщить об ошибке"; } }
    public string TITLE_MESSAGE { get { return "Сообщение"; } }
    public string TITLE_MESSAGE_PLACEHOLDER { get { return "Введите текст..."; } }
    public string TITLE_DAILI_BONUS { get { return "Ежедневный бонус"; } }
    /// <summary>
    /// A single lowercase word, unlike the capitalized titles around it.
    /// </summary>
    public string TITLE_DAY { get { return "день"; } }
    public string TITLE_ACHIEVEMENTS { get { return "Достижения"; } }
    public string TITLE_NO_ADS { get { return "Отключение рекламы"; } }

    public string TITLE_RATE_US { get { return "Оцените нас"; } }
    public string TITLE_OTHER_GAMES { get { return "Другие наши игры"; } }

    // BUTTONS
    public string BUTTON_START { get { return "ИГРАТЬ"; } }
    public string BUTTON_PROMPT { get { return "Помощь"; } }
    public string BUTTON_PROMPT_OPEN_LETTER { get { return "Открыть букву"; } }
    public string BUTTON_PROMPT_TRASH { get { return "Удалить буквы"; } }
    public string BUTTON_PROMPT_NEXT { get { return "Пройти уровень"; } }
    /// <summary>
    /// A lowercase fragment like MESSAGE_REQUIRED_FIELD.
    /// </summary>
    public string BUTTON_FOR_REWARD { get { return "за видео"; } }
    public string BUTTON_YES { get { return "Да"; } }
    public string BUTTON_NO { get { return "Нет"; } }
    /// <summary>
    /// Latin letters, the same text as in the Spanish class.
    /// </summary>
    public string BUTTON_OK { get { return "OK"; } }
    public string BUTTON_LOAD { get { return "Загрузить"; } }
    public string BUTTON_SKIP { get { return "Пропустить"; } }
    public string BUTTON_IN_SHOP { get { return "Магазин"; } }
    public string BUTTON_HELP_FRIEND { get { return "Помощь друга"; } }
    public string BUTTON_SEND { get { return "Отправить"; } }
    public string BUTTON_CANCEL { get { return "Отмена"; } }
    public string BUTTON_LATER { get { return "Позже"; } }

    public string BUTTON_WRITE { get { return "Написать"; } }
    public string BUTTON_FIND { get { return "Найти"; } }

    /// <summary>
    /// Uppercase, like BUTTON_START.
    /// </summary>
    public string BUTTON_RATE { get { return "ПОСТАВИТЬ 5 ЗВЕЗД"; } }


    // ACHIEVEMENTS
    string ACHIEVEMENT_NAME_1 { get { return "Догадливый"; } }
    string ACHIEVEMENT_NAME_2 { get { return "Любознательный"; } }
    string ACHIEVEMENT_NAME_3 { get { return "Открыватель"; } }
    string ACHIEVEMENT_NAME_4 { get { return "Умный"; } }
    string ACHIEVEMENT_NAME_5 { get { return "Упорный"; } }
    string ACHIEVEMENT_NAME_6 { get { return "Банкир"; } }
    string ACHIEVEMENT_NAME_7 { get { return "Хитрец"; } }
    string ACHIEVEMENT_NAME_8 { get { return "Мастер"; } }

    /// <summary>
    /// Like the names above, these are private and reached only through AchievementDesc.
    /// </summary>
    string ACHIEVEMENT_DESC_1 { get { return "Отгадывай слова, открыв 1 клетку"; } }
    string ACHIEVEMENT_DESC_2 { get { return "Смотри видео"; } }
    string ACHIEVEMENT_DESC_3 { get { return "Открывай ячейки"; } }
    string ACHIEVEMENT_DESC_4 { get { return "Отгадывай буквы"; } }
    /// <summary>
    /// Holds a lowercase {n} token, unlike the {N} in MESSAGE_SHARE; AchievementDesc returns it
    /// unfilled.
    /// </summary>
    string ACHIEVEMENT_DESC_5 { get { return "Играй в игру {n} минут"; } }
    string ACHIEVEMENT_DESC_6 { get { return "Зарабатывай монеты"; } }
    string ACHIEVEMENT_DESC_7 { get { return "Используй подсказки"; } }
    string ACHIEVEMENT_DESC_8 { get { return "Проходи уровни"; } }

    /// <summary>
    /// Maps ids 1 to 8 to their names; any other id, such as 0, 9 or a negative one, gives an empty
    /// string. Example: 6 returns ACHIEVEMENT_NAME_6.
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
    /// Same mapping for descriptions; id 5 returns its text with {n} still in it, and unknown ids
    /// give an empty string.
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

    public string NewAchivement(string name)
    {
        // Puts the name in straight double quotes inside the sentence; a null name is joined as
        // empty, giving empty quotes.
        return "Получено достижение \"" + name + "\"!";
    }
}
