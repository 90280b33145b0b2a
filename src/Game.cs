/*
 * Keeps the player's whole saved state (level list, settings and user data) in one singleton
 * component and persists it to PlayerPrefs under the key "Game" as base64-encoded UTF-8 JSON. The
 * state is loaded in Awake and rewritten by SaveGame after most changes. Start applies settings,
 * tops up the starting levels from a bundled resource, then starts level loading and ads. Update
 * prefetches images for pending levels while the device is online, and re-shows the mission panel
 * once LoadedLevel is raised. Currency, daily rewards, bonus expiry and achievement progress all
 * live in userData, and the date-based properties depend on Timer's current time string, treating
 * an empty one as "no time known".
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Game : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance. The first Game to run Awake claims it, and any later Game leaves
    /// it unchanged, so other scripts must not read Game.Instance before this Awake.
    /// </summary>
    static private Game instanse;

    /// <summary>
    /// Levels are matched by their level number, not by list position. GetLevel looks up
    /// userData.currentLevel here, so list order does not matter.
    /// </summary>
    private List<Level> levels = new List<Level>();
    private bool loadedLevel = false;

    private Settings settings = new Settings();
    private UserData userData = new UserData();

    /// <summary>
    /// Set only by SetGameCurrency when the balance rises, so it keeps the last positive gain
    /// across spending.
    /// </summary>
    private int lastIncome;

    public GameObject missionPanel;
    public GameObject startButton;
    public GameObject complitedPanel;
    public GameObject titleOtherGames;

    static public Game Instance { get { return instanse; } }

    private void Awake()
    {
        if (instanse == null)
            instanse = this;

        // Decodes in the reverse order of SaveGame: base64, then UTF-8, then JSON. With no saved
        // key, the fields keep their initial empty objects.
        if (PlayerPrefs.HasKey("Game"))
        {
            string json = Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString("Game")));
            GameData gameData = JsonUtility.FromJson<GameData>(json);

            levels = gameData.levels;
            settings = gameData.settings;
            userData = gameData.userData;
        }

        Timer.Instance.StartTimer();
    }

    void Start()
    {
        SetSettings();
        // SetSettings runs first so the language is chosen before the text fields below read
        // Language.Instance, which caches the table built for whatever language is set at its
        // first access.
        AddStartingLevels();
        LoadingLevel.Instance.load(false);

        AdvertisingLoader.Instance.Load();

        SetTextField(startButton, Language.Instance.BUTTON_START);
        SetTextField(titleOtherGames, Language.Instance.TITLE_OTHER_GAMES);
    }

    void Update()
    {
        // Prefetches at most one level image per frame. It does so only when online, when levels
        // are loaded, when no ad or image is loading, and while fewer than 20
        // loaded-but-incomplete levels exist. Starting levels are excluded because they are
        // already marked loaded.
        if (InternetСonnected && LevelsLoaded && Banner.Instance.IsLoaded && !Interstatial.Instance.IsLoading && !RewardedVideo.Instance.IsLoading &&
            !ImageObject.IsLoading && LoadingLevels < 20)
            ImageObject.Instance.LoadAndSave(GetLevels().Find(item => !item.isLoaded && !item.isStarting), false);

        // LoadedLevel is raised by LoadLevel when CheckLevel succeeds. If the panel is already
        // open, it and its overlays are switched off first, so the panel always goes through an
        // off-to-on change. Clearing the flag makes this happen once per load.
        if (LoadedLevel)
        {
            if (missionPanel.activeSelf)
            {
                if (complitedPanel.activeSelf) complitedPanel.SetActive(false);
                if (Params.Instance.CrossPromoPanel.activeSelf) Params.Instance.CrossPromoPanel.SetActive(false);
                missionPanel.SetActive(false);
            }

            missionPanel.SetActive(true);

            LoadedLevel = false;
        }
    }    

    public List<Level> AddLevels(List<Level> lvls)
    {
        // Every existing level numbered at or above the first new level is replaced. For example,
        // with levels 1 to 10 and lvls starting at 8, levels 8, 9 and 10 are dropped before the
        // new ones are appended. lvls must be non-empty. The returned list is the same instance
        // that the game holds.
        levels.RemoveAll(item => item.level >= lvls[0].level);
        levels.AddRange(lvls);

        SaveGame();

        return levels;
    }

    public void AddStartingLevels()
    {
        // Tops up starting levels to the count in Params by drawing random entries from the
        // bundled resource without replacement. Entries whose id is already a starting level are
        // skipped. New entries are numbered consecutively: with 1 present and 3 required, the
        // picks become levels 2 and then 3.
        int coundStartigLevels = Params.Instance.CountStartLevels;
        int startingLevelCount = levels.FindAll(item => item.isStarting).Count;

        if (startingLevelCount >= coundStartigLevels) return;

        TextAsset content = Resources.Load("StartingLevels/content") as TextAsset;
        RequestData lvls = JsonUtility.FromJson<RequestData>(content.text);
        System.Random random = new System.Random();

        while (startingLevelCount < coundStartigLevels && lvls.Levels.Count > 0)
        {
            int index = random.Next(0, lvls.Levels.Count);
            Level lvl = lvls.Levels[index];

            if (levels.Find(item => item.isStarting && item.id == lvl.id) == null)
            {
                lvl.isStarting = lvl.isLoaded = true;
                lvl.level = ++startingLevelCount;

                // A level already holding that number is replaced unless it is completed. In that
                // case the whole loop stops and the remaining slots stay unfilled.
                int ind = levels.FindIndex(item => item.level == lvl.level);
                if (ind != -1)
                {
                    if (levels[ind].complite) break;
                    
                    levels.RemoveAt(ind);
                }
                levels.Add(lvl);
            }

            // Each drawn entry is removed whether or not it was used, so the loop ends once the
            // resource runs out.
            lvls.Levels.RemoveAt(index);
        }

        SaveGame();
    }

    /// <summary>
    /// Returns true when the current level can be shown. It first steps once past a completed
    /// level, then sets the answer. A starting level, or one whose image is cached, is ready.
    /// Otherwise a download starts and the result is false, so LoadedLevel stays false until a
    /// later LoadLevel.
    /// </summary>
    bool CheckLevel()
    {
        var level = GetLevel();

        if (level.complite)
        {
            if (!OpenNextLevel()) return false;
            level = GetLevel();
        }

        // Picks the answer for the active language; a level without an answer in that language
        // takes its first answer.
        level.currectAnswer = (level.answers.Find(item => item.language == Language.Instance.UseLanguage) ?? level.answers[0]).value;

        // Starting levels count as ready without checking for a cached image.
        if (level.isStarting || ImageObject.ImageIsLoaded(ImageObject.GetLocalPath(level.image))) return true;

        ImageObject.Instance.LoadAndSave(level, true);

        return false;
    }

    public int GetCurrentLevel()
    {
        return userData.currentLevel;
    }

    public Level GetLevel()
    {
        return levels.Find(item => item.level == userData.currentLevel);
    }

    public List<Level> GetLevels()
    {
        return levels;
    }

    public int GetNumberCurrentLevel
    {
        get { return userData.currentLevel; }
    }
    
    public bool LevelsLoaded
    {
        get { return userData.levelsLoaded; }
        set { userData.levelsLoaded = value; }
    }

    public bool LoadedLevel
    {
        get { return loadedLevel; }
        set { loadedLevel = value; }
    }

    /// <summary>
    /// Update stops prefetching once this count reaches 20.
    /// </summary>
    public int LoadingLevels
    {
        get { return levels.FindAll(item => item.isLoaded && !item.complite).Count; }
    }

    public void LoadLevel()
    {
        loadedLevel = CheckLevel();
    }

    /// <summary>
    /// Advances only when a level with the next number already exists, and saves the new position.
    /// Otherwise currentLevel is left as is and the loader is asked to fetch more levels.
    /// </summary>
    public bool OpenNextLevel()
    {
        int nextLevel = userData.currentLevel + 1;
        Level level = levels.Find(item => { return item.level == nextLevel; });
        if (level != null)
        {
            userData.currentLevel = nextLevel;

            SaveGame();

            return true;
        }

        LoadingLevel.Instance.load(true);
        return false;
    }

    public void StartGame()
    {
        LoadLevel();
        StartCoroutine(StartTimer());
    }

    public bool ChooseLanguage
    {
        get { return userData.chooseLanguage; }
        set { userData.chooseLanguage = value; }
    }

    public SystemLanguage GameLanguage
    {
        get { return settings.language; }
        set { settings.language = value; }
    }

    public SystemLanguage LastGameLanguage
    {
        get { return userData.lastLanguage; }
        private set { userData.lastLanguage = value; }
    }

    public void SetLastLanguage()
    {
        LastGameLanguage = settings.language;
    }
    
    /// <summary>
    /// Returns the stored progress for an achievement. If none exists, it creates one with an entry
    /// per achievement level. The new or extended record lives in userData but is written only by
    /// the next SaveGame.
    /// </summary>
    public ProgressAcheivement GetProgressAcheivement(Achievement achievement)
    {
        ProgressAcheivement progress = userData.progressAcheivements.Find(item => item.id == achievement.ID);
        if (progress == null)
        {
            progress = new ProgressAcheivement { id = achievement.ID };

            foreach (LevelAchievement lvlAchievement in achievement.Levels)
                progress.levels.Add(new PrAchLevel { number = lvlAchievement.Number });

            userData.progressAcheivements.Add(progress);
        }

        // Backfills entries for achievement levels added after the record was created. Matching is
        // by Number, so existing entries and their progress are kept.
        if (progress.levels.Count < achievement.Levels.Count)
            foreach (LevelAchievement lvlAchieve in achievement.Levels)
                if (progress.levels.Find(item => item.number == lvlAchieve.Number) == null)
                    progress.levels.Add(new PrAchLevel { number = lvlAchieve.Number });

        return progress;
    }

    public int LastIncome
    {
        get { return lastIncome; }
    }

    /// <summary>
    /// Adds one to playTime each second. Only every 60th tick reports achievement id 5 and saves,
    /// so ticks between those saves persist only if something else saves.
    /// </summary>
    IEnumerator StartTimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            userData.playTime++;
            if (userData.playTime % 60 == 0)
            {
                Achievements.Instance.UpdateProgress(new int[] { 5 });
                SaveGame();
            }

        }
    }

    /// <summary>
    /// Needs a known current time, otherwise the value is ignored. The expiry stored is midnight
    /// after today: any hour on day D gives D+1 at 00:00. The date is written with ToString and
    /// read back with DateTime.Parse, both using the current culture.
    /// </summary>
    public int BonusBuyCell
    {
        get { return userData.bonusBuyCell; }
        set
        {
            if (Timer.Instance.NowDateTime == string.Empty) return;

            System.DateTime today = System.DateTime.Parse(Timer.Instance.NowDateTime).Date;
            userData.bonusBuyCell = value;
            userData.dateBonusBuyCell = today.AddDays(1).ToString();

            SaveGame();
        }
    }

    /// <summary>
    /// True all through day D for an expiry of D+1 midnight. On D+1 the expiry equals today, so the
    /// result is false. It is also false when no expiry is stored or no time is known.
    /// </summary>
    public bool CheckDateBonusBuyCell
    {
        get
        {
            if (Timer.Instance.NowDateTime == string.Empty) return false;

            System.DateTime today = System.DateTime.Parse(Timer.Instance.NowDateTime).Date;
            if (userData.dateBonusBuyCell != string.Empty && System.DateTime.Parse(userData.dateBonusBuyCell) > today) return true;

            return false;
        }
    }

    /// <summary>
    /// The reward streak index resets to 0 once it has reached 7, or when the last reward day is
    /// before yesterday. With a stored value of 3 and the last reward on D-1, today D gives 3. A
    /// last reward on D-2 gives 0.
    /// </summary>
    public int LastNumberReward
    {
        get
        {
            int numberReward;
            // Without a current time the streak counts from the start.
            if (Timer.Instance.NowDateTime == string.Empty) return 0;

            System.DateTime today = System.DateTime.Parse(Timer.Instance.NowDateTime).Date;
            // Relies on lastRewardedDay holding a parsable date, which ToDayIsRewarded writes when
            // it is empty.
            System.DateTime lastRewardDay = System.DateTime.Parse(userData.lastRewardedDay).Date;

            if (userData.lastNumberReward >= 7 || lastRewardDay < today.AddDays(-1)) numberReward = 0;
            else numberReward = userData.lastNumberReward;

            return numberReward;
        }
        set { userData.lastNumberReward = value; }
    }

    /// <summary>
    /// Records today's date at midnight in the current culture format. It does not save.
    /// </summary>
    public void SetLastRewardedDay()
    {
        if (Timer.Instance.NowDateTime == string.Empty) return;

        System.DateTime today = System.DateTime.Parse(Timer.Instance.NowDateTime).Date;
        userData.lastRewardedDay = today.ToString();
    }

    /// <summary>
    /// True when no time is known, or when the last reward day is today or later. When no day is
    /// recorded, yesterday is stored, so the first check on a fresh profile returns false.
    /// </summary>
    public bool ToDayIsRewarded
    {
        get
        {
            if (Timer.Instance.NowDateTime == string.Empty) return true;

            System.DateTime today = System.DateTime.Parse(Timer.Instance.NowDateTime).Date;
            System.DateTime lastRewardDay;
            if (userData.lastRewardedDay == string.Empty)
            {
                lastRewardDay = today.AddDays(-1);
                userData.lastRewardedDay = lastRewardDay.ToString();
            }
            else lastRewardDay = System.DateTime.Parse(userData.lastRewardedDay);

            if (lastRewardDay < today) return false;

            return true;
        }
    }

    IEnumerator Wait(float time, UnityAction action)
    {
        yield return new WaitForSeconds(time);
        action();
    }

    private void ChangeTextGameСurrency(int money)
    {
        Params.Instance.GameСurrency.GetComponent<Text>().text = money.ToString();
    }

    /// <summary>
    /// Unity's Destroy is deferred until later in the frame, so the children can be destroyed while
    /// the transform is being enumerated.
    /// </summary>
    static public void DestroyElments(RectTransform parent)
    {
        if (parent.childCount != 0)
            foreach (Transform child in parent)
                Destroy(child.gameObject);
    }

    public int GameCurrency
    {
        get
        {
            // A stored value of -1111 is replaced in userData by the default from Params before it
            // is returned.
            if (userData.gameСurrency == -1111)
                userData.gameСurrency = Params.Instance.DefaultGameСurrency;

            return userData.gameСurrency;
        }
    }

    public string GetShareText
    {
        // Replaces {N} in the localized message with the current level number, then appends the
        // share URL and the application identifier.
        get { return Language.Instance.MESSAGE_SHARE.Replace("{N}", GetLevel().level.ToString()) + Config.ShareURLGame + Application.identifier; }
    }

    public bool FirstEnterShop
    {
        get { return userData.firstEnterShop; }
    }

    public bool InternetСonnected
    {
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }

    public bool Music
    {
        get { return settings.music; }
        set { settings.music = value; }
    }

    public void ResetGame()
    {
        // Reports an analytics event keyed by the current level with the remaining coins. It then
        // clears levels and achievement progress, returns to level 1, and marks levels as not
        // loaded. Settings and other userData fields survive. SetGameCurrency saves the result.
        AppMetrica.Instance.ReportEvent("restart_game", new Dictionary<string, object>()
                                                        { { userData.currentLevel.ToString(), new Dictionary<string, object>()
                                                                                             {{ "coins_left", userData.gameСurrency.ToString() }}}});

        levels = new List<Level>();
        userData.currentLevel = 1;
        userData.progressAcheivements = new List<ProgressAcheivement>();
        userData.levelsLoaded = false;

        SetGameCurrency(Params.Instance.DefaultGameСurrency);
    }

    public void RewarForWin()
    {
        // Goes around SetGameCurrency, so neither lastIncome nor the achievement progress changes.
        // The balance is saved at once, but the on-screen number changes only 2 seconds after the
        // animation trigger.
        userData.gameСurrency += Prices.Instance.GetPrice("Win");
        SaveGame();
        Animator animator = Params.Instance.AnimationRewar.GetComponent<Animator>();
        StartCoroutine(Wait(2, () => ChangeTextGameСurrency(userData.gameСurrency)));
        animator.SetTrigger("Show");
    }

    public void SaveGame()
    {
        // The exact inverse of the decoding in Awake, so any format change must be made in both
        // places.
        string encoded = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonUtility.ToJson(new GameData(levels, settings, userData))));
        PlayerPrefs.SetString("Game", encoded);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A rise records the gain: 100 to 150 sets lastIncome to 50 and reports achievement id 6. A
    /// drop or no change leaves lastIncome as it was. With save false, the caller leaves writing to
    /// a later SaveGame.
    /// </summary>
    public void SetGameCurrency(int gameСurrency, bool save = true)
    {
        if (userData.gameСurrency < gameСurrency)
        {
            lastIncome = gameСurrency - userData.gameСurrency;
            Achievements.Instance.UpdateProgress(new int[] { 6 });
        }

        userData.gameСurrency = gameСurrency;
        if (save)
            SaveGame();

        ChangeTextGameСurrency(userData.gameСurrency);
    }

    public void SetFirstEnterShop()
    {
        userData.firstEnterShop = false;
    }

    /// <summary>
    /// The default language is chosen only once, guarded by ChooseLanguage. Neither this nor the
    /// sound toggles save by themselves.
    /// </summary>
    public void SetSettings()
    {
        if (!ChooseLanguage)
        {
            GameLanguage = Language.GetDefaultLanguage();
            ChooseLanguage = true;
        }

        Params.Instance.Sound.SetActive(settings.sound);
        Params.Instance.Music.SetActive(settings.music);
    }

    static public void SetTextField(GameObject obj, string text)
    {
        if (obj != null && obj.GetComponent<Text>() != null)
            obj.GetComponent<Text>().text = text;
    }

    /// <summary>
    /// Selects which word layout SetWordLeter writes into: one row or two.
    /// </summary>
    static public bool oneAnswerRow = true;

    /// <summary>
    /// In the two-row layout, indices below the first row's child count go to that row and the rest
    /// are offset. With 5 cells in the first row, index 7 lands on child 2 of the second row.
    /// </summary>
    static public void SetWordLeter(int index, string letter)
    {
        Transform wordTransform = Params.Instance.Word.transform;
        if (oneAnswerRow)
            wordTransform.Find("WordRow_1").GetChild(index).GetComponentInChildren<Text>().text = letter;
        else
            if (wordTransform.Find("WordRow_2_1").childCount > index)
            wordTransform.Find("WordRow_2_1").GetChild(index).GetComponentInChildren<Text>().text = letter;
        else
            wordTransform.Find("WordRow_2_2").GetChild(index - wordTransform.Find("WordRow_2_1").childCount).GetComponentInChildren<Text>().text = letter;
    }

    public bool ShowRaitingQuestion
    {
        get { return userData.showRatingQuestion; }
        set { userData.showRatingQuestion = value; SaveGame(); }
    }

    /// <summary>
    /// An unknown onWhat costs 0 and succeeds. When the balance would go negative, a message with a
    /// shop button is shown and nothing changes. Otherwise the price is added to the level's
    /// spendMoney and the balance is lowered without saving, leaving lastIncome untouched.
    /// </summary>
    public bool SpendMoney(string onWhat)
    {
        int gameСurrency = userData.gameСurrency;
        int price = 0;
        Level level = GetLevel();

        switch (onWhat)
        {
            case "BuyCell":
                price = Prices.Instance.GetPrice("BuyCell");
                break;
            case "DeleteTrash":
                price = Prices.Instance.GetPrice("DeleteTrash");
                break;
            case "NextLevel":
                price = Prices.Instance.GetPrice("NextLevel");
                break;
            case "OpenLetter":
                price = Prices.Instance.GetPrice("OpenLetter");
                break;
        }

        gameСurrency -= price;
        if (gameСurrency < 0)
        {
            Messager.Instance.ShowMessage(Language.Instance.TITLE_OOPS, Language.Instance.MESSAGE_NO_MONEY, new List<ButtonForMessager>()
                        { new ButtonForMessager {title = Language.Instance.BUTTON_IN_SHOP, action = () => {Messager.Instance.CloseMessager(); Params.Instance.ShopPanel.SetActive(true); } } });
            return false;
        }

        level.spendMoney += price;

        SetGameCurrency(gameСurrency, false);

        return true;
    }

    public bool Sound
    {
        get { return settings.sound; }
        set { settings.sound = value; }
    }

    public float Version
    {
        get { return 3000.1f; }
    }
}
