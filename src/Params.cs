/*
 * Scene-wide holder for Inspector-set references and settings: the keyboard, answer and curtain
 * containers, cell objects, panels, audio objects, flag sprites and numeric options. Awake stores
 * the component in a static field. Other scripts read everything through Params.Instance and its
 * read-only properties. Instance stays null until this component's Awake has run, so a caller that
 * runs earlier gets null.
 */
using UnityEngine;
using System.Collections.Generic;

public class Params : MonoBehaviour
{
    /// <summary>
    /// This is set only by Awake; a second Params in the scene would replace the first.
    /// </summary>
    private static Params instance;

    [Header("GameObject")]
    [SerializeField]
    [Tooltip("Объект, в который добаялются ячейки для выбора букв")]
    private GameObject keyboard;
    [SerializeField]
    [Tooltip("объект, в который добавляются ячейки для ответа")]
    private GameObject word;
    [SerializeField]
    [Tooltip("объект, в который добавляются ячейки для сетки, скрывающей картинкку")]
    private GameObject curtain;
    [SerializeField]
    [Tooltip("объект, ячейка для выбора букв")]
    private GameObject keyboardCell;
    [SerializeField]
    [Tooltip("объект, ячейка для ответа")]
    private GameObject wordCell;
    [SerializeField]
    [Tooltip("объект, ячейка для ответа")]
    private GameObject curtainCell;
    [SerializeField]
    [Tooltip("объект, в который подгружается картинка")]
    private GameObject image;
    [SerializeField]
    [Tooltip("кнопка показа видео")]
    private GameObject videoButton;
    [SerializeField]
    [Tooltip("панель магазина")]
    private GameObject shopPanel;
    [SerializeField]
    [Tooltip("Поле, в которое вписывается текущее количество монет")]
    private GameObject gameСurrency;
    [SerializeField]
    [Tooltip("Объект со звуками")]
    private GameObject sound;
    /// <summary>
    /// The Sound click handler sets this object active or inactive to match the sound setting.
    /// </summary>
    [SerializeField]
    [Tooltip("Объект с музыкой")]
    private GameObject music;    
    /// <summary>
    /// The Music click handler sets this object active or inactive to match the music setting.
    /// </summary>
    [SerializeField]
    [Tooltip("Анимационный блок награды")]
    private GameObject animationRewar;
    [SerializeField]
    [Tooltip("Блок размера баннера")]
    private GameObject banner;
    [SerializeField]
    [Tooltip("Панель Cross-promotion, появляющаяся после похождения уровня")]
    private GameObject crossPromoPanel;
    /// <summary>
    /// CompletedLevel activates this panel when the rating question is due.
    /// </summary>
    [SerializeField]
    [Tooltip("Панель \"Оцените\"")]
    private GameObject ratePanel;
    [SerializeField]
    [Tooltip("Панель Отзыва")]
    private GameObject repotrPanel;

    [Header("Integer")]
    [SerializeField]
    [Tooltip("Количество ячеек, для которых задан размер wordSize")]
    private int countWordCell;
    [SerializeField]
    [Tooltip("Количество ячеек, в клавиатуре")]
    private int countKeybordCell;

    [Header("Sprites")]
    [SerializeField]
    [Tooltip("Флаги стран")]
    private List<Sprite> flags;
    
    [Header("Interstatial")]
    [SerializeField]
    [Tooltip("переодичность показа промежуточной рекламы в секундах")]
    private float periodicityShowInterstatial;

    [Header("Curtain")]
    [SerializeField]
    [Tooltip("Показывать сетку, закрывающую картинки")]
    private bool showCurtain;

    [SerializeField]
    [Tooltip("Игровая валюта по умолчанию")]
    private int defaultGameCurrency = 150;
    [SerializeField]
    [Tooltip("Количество стартовых уровней")]
    private int countStartLevels = 5;

    /// <summary>
    /// This is read-only and never creates a Params on demand, so callers depend on one existing in
    /// the scene.
    /// </summary>
    public static Params Instance { get { return instance; } }
    private void Awake()
    {
        // Any earlier instance is overwritten, so the last Params to wake is the one returned.
        instance = this;
    }

    public GameObject Keyboard { get { return keyboard; } }
    public GameObject Word { get { return word; } }
    public GameObject Сurtain { get { return curtain; } }
    public GameObject KeyboardCell { get { return keyboardCell; } }
    public GameObject WordCell { get { return wordCell; } }
    public GameObject СurtainCell { get { return curtainCell; } }
    public GameObject Image { get { return image; } }
    public GameObject VideoButton { get { return videoButton; } }
    public GameObject ShopPanel { get { return shopPanel; } }
    public GameObject GameСurrency { get { return gameСurrency; } }
    public int CountWordCell { get { return countWordCell; } }
    public int CountKeybordCell { get { return countKeybordCell; } }
    public int DefaultGameСurrency { get { return defaultGameCurrency; } }
    public int CountStartLevels { get { return countStartLevels; } }
    public GameObject Sound { get { return sound; } }
    public GameObject Music { get { return music; } }
    public List<Sprite> Flags { get { return flags; } }
    /// <summary>
    /// Looks up a flag sprite by exact asset name; List.Find returns null when no sprite has that
    /// name.
    /// </summary>
    public Sprite Flag(string name)
    {
        return Flags.Find(item => item.name == name);
    }
    public GameObject AnimationRewar { get { return animationRewar; } }
    public float PeriodicityShowInterstatial { get { return periodicityShowInterstatial; } }
    public bool ShowCurtain { get { return showCurtain; } }
    public GameObject Banner { get { return banner; } }
    public GameObject CrossPromoPanel { get { return crossPromoPanel; } }
    public GameObject RatePanel { get { return ratePanel; } }
    public GameObject RepotrPanel { get { return repotrPanel; } }
}
