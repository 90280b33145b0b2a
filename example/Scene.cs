// The game's scene (build index 0), built in code as the Unity scene file and the Inspector wire it.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Scene
{
    /// <summary>
    /// Each name becomes a child of Sounds with its own AudioSource.
    /// </summary>
    static readonly string[] SoundNames = { "Click", "CloseWindow", "StartGame", "SelectLetter", "OpenCell", "BuyPrompt", "Success", "Achievement" };
    /// <summary>
    /// Each name labels one placeholder flag sprite, and the flags go to Params in this order.
    /// </summary>
    static readonly string[] Languages = { "English", "Russian", "German", "Spanish", "Portuguese", "French" };

    public static void Build()
    {
        // The Game object comes first, so its components wake and start before any other. It sits under a root,
        // so the survey listener's DontDestroyOnLoad keeps nothing across a reload.
        GameObject game = Go("Game", Go("Scene"));
        Game g = game.AddComponent<Game>();
        Params p = game.AddComponent<Params>();
        game.AddComponent<Prices>();
        Audio audio = game.AddComponent<Audio>();
        Style style = game.AddComponent<Style>();
        game.AddComponent<Achievements>();
        game.AddComponent<Answer>();
        Messager messager = game.AddComponent<Messager>();
        DailyBonus bonus = game.AddComponent<DailyBonus>();
        CrossPromotion crossPromotion = game.AddComponent<CrossPromotion>();
        // Held as PollFish so that its ShowSurvey can serve as the shop's Survey button handler.
        PollFish pollfish = game.AddComponent<PollfishEventListener>();
        UserEventCatch userEvents = game.AddComponent<UserEventCatch>();
        NativeShare share = game.AddComponent<NativeShare>();
        CustomActions actions = game.AddComponent<CustomActions>();

        // Audio.PlaySound finds these by name, so they come before any other object of the same name.
        GameObject sounds = Go("Sounds");
        foreach (string name in SoundNames) Go(name, sounds).AddComponent<AudioSource>();
        GameObject music = Go("Music");
        music.AddComponent<AudioSource>();
        // The camera, sized to the 1080 by 1920 screen, is handed to NativeShare and CustomActions
        // at the end of Build.
        Camera camera = Go("Main Camera", null, 1080, 1920).AddComponent<Camera>();

        // Prefabs.
        GameObject keyboardCell = Prefab("KeyboardCell", 150, 150);
        keyboardCell.AddComponent<Image>();
        keyboardCell.AddComponent<KeybordClick>();
        Txt("Text", keyboardCell);

        GameObject wordCell = Prefab("WordCell", 110, 110);
        wordCell.AddComponent<WordCellClick>();
        Img("Shadow", wordCell);
        Img("PanelLayer", wordCell);
        Txt("Text", wordCell);

        GameObject curtainCell = Prefab("CurtainCell", 150, 150);
        curtainCell.AddComponent<Image>();
        curtainCell.AddComponent<CurtainClick>();
        Txt("Price", curtainCell);

        GameObject languageCell = Prefab("LanguageCell", 200, 140);
        Img("Button Layer", languageCell).AddComponent<Button>();

        GameObject achievement = Prefab("AchievementItem", 1000, 200);
        GameObject layer = Img("Button Layer", achievement);
        layer.AddComponent<AchievementClick>();
        Txt("Title", layer);
        Txt("Description", layer);
        Txt("Text", Img("Medal", layer));
        GameObject progressBar = Img("ProgressBar", layer);
        Img("Foreground", progressBar);
        Txt("ProgressText", progressBar);
        // Three StarBlank_1 to StarBlank_3 images, each holding a Star that starts hidden.
        for (int i = 1; i <= 3; i++) Img("Star", Img("StarBlank_" + i, layer)).SetActive(false);

        GameObject messageButton = Prefab("MessageButton", 300, 100);
        messageButton.AddComponent<Image>();
        messageButton.AddComponent<Button>();
        Txt("Text", messageButton);

        // Main menu.
        GameObject startGame = Txt("StartGame", null);
        startGame.AddComponent<StartGame>();
        startGame.AddComponent<Click>();
        GameObject titleOtherGames = Txt("TitleOtherGames", null);
        // These three tiles go to CrossPromotion near the end of Build. The cross-promo panel
        // builds its own set.
        List<GameObject> menuPromos = Promos(Go("CrossPromos"));

        GameObject leftMenu = Go("LeftMenu");
        // Reward starts hidden. It is DailyBonus's indicator and opens the daily panel.
        GameObject reward = Img("Reward", leftMenu);
        reward.SetActive(false);
        Img("Icon_rewind", leftMenu).AddComponent<Rewind>();
        GameObject shopIcon = Img("Icon_shop", leftMenu);
        GameObject settingsIcon = Img("Settings", leftMenu);
        GameObject achievementsIcon = Img("Achievements", leftMenu);
        // All five children of LeftMenu get Click, Reward and Rewind included, since they all
        // exist by this point.
        foreach (Transform child in leftMenu.transform) child.gameObject.AddComponent<Click>();

        GameObject banner = Go("OurBanner", null, 1080, 170);
        // The banner's own Text child is passed to OurBanner as BannerText.
        banner.AddComponent<OurBanner>().BannerText = Txt("Text", banner);

        // Panels that start hidden, drawn over the menu in this order.
        GameObject mission = Panel("MissionPanel");
        GameObject completed = Panel("CompletedPanel");
        GameObject crossPromo = Panel("CrossPromoPanel");
        GameObject prompt = Panel("PromptPanel");
        GameObject shop = Panel("Shop");
        GameObject settings = Panel("Settings");
        GameObject languages = Panel("Languages");
        GameObject achievements = Panel("AchievementsPanel");
        GameObject daily = Panel("DailyBonusPanel");
        GameObject rate = Panel("RatePanel");
        GameObject report = Panel("ReportBug");
        GameObject messageBox = Panel("MessageBox");

        // Mission screen.
        MissionPanel missionPanel = mission.AddComponent<MissionPanel>();
        GameObject topPanel = Go("TopPanel", mission);
        topPanel.AddComponent<NoClick>();
        GameObject coins = Txt("GameCurrency", topPanel);
        // The Increase image sits inside the currency text and opens the shop.
        Opener("Increase", coins, shop);
        missionPanel.levelName = Txt("LevelName", topPanel);
        missionPanel.CoinsCounter = coins;
        GameObject picture = Img("Picture", mission, 600, 600);
        picture.AddComponent<Click>();
        // The curtain grid is the same 600 by 600 as Picture and uses the CurtainCell template.
        GameObject curtain = Grid("Curtain", mission, 600, 600, 150, curtainCell);
        GameObject word = Go("Word", mission, 1000, 250);
        Grid("WordRow_1", word, 1000, 120, 110, wordCell);
        Grid("WordRow_2_1", word, 1000, 120, 110, wordCell);
        Grid("WordRow_2_2", word, 1000, 120, 110, wordCell);
        // Keyboard cells are 150 square, matching the KeyboardCell prefab.
        GameObject keyboard = Grid("Keyboard", mission, 1000, 320, 150, keyboardCell);
        keyboard.AddComponent<Click>();
        // The Prompt button under RightMenu opens the hints panel and also gets Click.
        Opener("Prompt", Go("RightMenu", mission), prompt).AddComponent<Click>();

        // Hints.
        HelpPanel help = prompt.AddComponent<HelpPanel>();
        // Each hint button carries its own component whose promptPanel field points back at the
        // hints panel.
        help.OpenLetter = Hint<OpenLetter>("OpenLetter", prompt);
        help.DeleteLetter = Hint<DeleteTrash>("DeleteTrash", prompt);
        help.PassLevel = Hint<NextLevel>("NextLevel", prompt);
        help.HelpFriend = Hint<FriendHelp>("FriendHelp", prompt);
        Closer(prompt);

        // Level completed: a tap on the right-answer animation loads the next level.
        GameObject rightAnswer = Go("AnimationRightAnswer", completed);
        // CompletedLevel holds the bug-report panel in a field set by name.
        Set(rightAnswer.AddComponent<CompletedLevel>(), "reportPanel", report);
        rightAnswer.AddComponent<Button>().onClick.AddListener(g.LoadLevel);
        GameObject animationReward = Go("AnimationReward", completed);
        animationReward.AddComponent<Animator>();
        // PointsForLevel receives the Text component of Points, not its GameObject.
        animationReward.AddComponent<PointsForLevel>().money = Txt("Points", animationReward).GetComponent<Text>();
        GameObject watchVideo = Video("WatchVideo", completed, "completed");
        // The panel is given the Price text of its video button and the button itself. The
        // button's viewedFrom is completed.
        Set(completed.AddComponent<CompletedPanel>(), "priceRewardVideo", watchVideo.transform.Find("Price").gameObject, "buttonWatchVideo", watchVideo);
        Img("Facebook", completed).AddComponent<ShareOnFacebook>();
        Img("Twitter", completed).AddComponent<ShareOnTwitter>();
        Img("BannerCompleted", completed).AddComponent<Click>();
        // OtherGames opens the cross-promo panel.
        Opener("OtherGames", completed, crossPromo);

        // The cross-promo panel gets its own video button, tagged cross_promo, whose Price is its
        // reward. It also gets its title and its own three promo tiles.
        Set(crossPromo.AddComponent<CrossPromoPanel>(), "reward", Video("WatchVideo", crossPromo, "cross_promo").transform.Find("Price").gameObject,
            "titleOtherGames", Txt("Title", crossPromo), "crossPromosObjects", Promos(Go("Promos", crossPromo)));
        Closer(crossPromo);

        // Shop.
        GameObject shopBg = Go("Bg", shop);
        // CloseShop sits two levels down, in Bg/TopPanel, and closes the whole shop.
        Img("CloseShop", Go("TopPanel", shopBg)).AddComponent<CloseWindow>().closeObject = shop;
        GameObject buys = Go("Buys", shopBg);
        GameObject video = Video("Video", buys, "shop");
        // The shop's video button starts hidden.
        video.SetActive(false);
        // With no text, Survey is an image button. Its Price text, added next, is the survey
        // reward ShopPanel shows.
        GameObject survey = Btn("Survey", buys, pollfish.ShowSurvey);
        ShopPanel shopPanel = shop.AddComponent<ShopPanel>();
        shopPanel.rewardVideo = video.transform.Find("Price").gameObject;
        shopPanel.rewardSurvey = Txt("Price", survey);

        // Settings and languages.
        // The sound and music toggles sit in the panel whose OnEnable shows their saved state.
        SettingsPanel settingsPanel = settings.AddComponent<SettingsPanel>();
        settingsPanel.soundButton = Toggle("Sound", settings);
        // Each toggle's Sound or Music component is given a reference to its own button object.
        settingsPanel.soundButton.AddComponent<Sound>().soundButton = settingsPanel.soundButton;
        settingsPanel.musicButton = Toggle("Music", settings);
        settingsPanel.musicButton.AddComponent<Music>().musicButton = settingsPanel.musicButton;
        settingsPanel.languageButton = Img("Language", settings);
        // The language button opens the Languages panel through OpenLanguagesPanel instead of
        // OpenWindow.
        settingsPanel.languageButton.AddComponent<OpenLanguagesPanel>().languagePanel = languages;
        // The Opener image opens the bug-report panel, and its Text child becomes TextReportBug.
        settingsPanel.TextReportBug = Txt("Text", Opener("ReportBug", settings, report));
        Closer(settings);
        LanguagesPanel languagesPanel = languages.AddComponent<LanguagesPanel>();
        languagesPanel.languagesGrid = Go("Grid", languages, 1000, 600);
        // The grid's cell size of 200 by 140 matches the LanguageCell template.
        languagesPanel.languagesGrid.AddComponent<GridLayoutGroup>().cellSize = new Vector2(200, 140);
        languagesPanel.languageObject = languageCell;
        Closer(languages);

        // Rating: the stars and window buttons call RatePanel as their onClick.
        RatePanel ratePanel = rate.AddComponent<RatePanel>();
        GameObject stars = Go("Stars", rate);
        for (int i = 1; i <= 5; i++)
        {
            // C# for loops share one variable. Without this copy, every lambda would read i after
            // the loop, which is 6, instead of its own star 1 to 5.
            int star = i;
            // Each star's Active child starts hidden.
            Img("Active", Btn("Star_" + i, stars, () => ratePanel.SetStar(star))).SetActive(false);
        }
        GameObject bad = Go("BadWindow", rate);
        GameObject good = Go("GoodWindow", rate);
        GameObject perfect = Go("PerfectWindow", rate);
        // Buttons made with an empty text are Text objects carrying a Button. These are what
        // RatePanel receives as its button fields.
        Set(ratePanel, "mainTitle", Txt("Title", rate), "mainText", Txt("Text", rate), "starsLayer", stars,
            "badWindow", bad, "badTitle", Txt("Title", bad), "badButton", Btn("Write", bad, ratePanel.ReportBadGame, ""),
            "goodWindow", good, "goodText", Txt("Text", good), "goodButton", Btn("Ok", good, ratePanel.RateLater, ""),
            "perfectWindow", perfect, "perfectTitle", Txt("Title", perfect), "perfectText", Txt("Text", perfect),
            "perfectButtonLetter", Btn("Later", perfect, ratePanel.RateLater, ""), "perfectButtonRate", Btn("Rate", perfect, ratePanel.GoToRating, ""));

        // Bug report: the player types into Message; Send calls ReportBugPanel.SendMessage.
        ReportBugPanel reportPanel = report.AddComponent<ReportBugPanel>();
        reportPanel.messagePlaceholder = Txt("Placeholder", report);
        // The message field takes the Text component, not the GameObject.
        reportPanel.message = Txt("Message", report).GetComponent<Text>();
        reportPanel.buttonSendTitle = Btn("Send", report, reportPanel.SendMessage, "");
        reportPanel.buttonCancelTitle = Txt("Cancel", report);
        // The Cancel label closes the report panel itself.
        reportPanel.buttonCancelTitle.AddComponent<CloseWindow>().closeObject = report;

        AchievementsPanel achievementsPanel = achievements.AddComponent<AchievementsPanel>();
        achievementsPanel.title = Txt("Title", achievements);
        achievementsPanel.ScrollView = Go("ScrollView", achievements, 1000, 1400);
        // The scroll view is a one-cell grid holding the inner Grid at its full 1000 by 1400 size.
        achievementsPanel.ScrollView.AddComponent<GridLayoutGroup>().cellSize = new Vector2(1000, 1400);
        achievementsPanel.ScrollView.GetComponent<GridLayoutGroup>().spacing = new Vector2(0, 10);
        achievementsPanel.grid = Go("Grid", achievementsPanel.ScrollView, 1000, 1400);
        // Rows are 1000 by 200, the size of the AchievementItem template.
        achievementsPanel.grid.AddComponent<GridLayoutGroup>().cellSize = new Vector2(1000, 200);
        achievementsPanel.grid.GetComponent<GridLayoutGroup>().spacing = new Vector2(0, 10);
        achievementsPanel.achievementObj = achievement;
        Closer(achievements);

        // Daily bonus: seven days, each with Title, Reward and a Today marker; Take claims the reward.
        GameObject dailyTitle = Txt("Title", daily);
        var days = new List<GameObject>();
        GameObject daysLayer = Go("Days", daily);
        for (int i = 1; i <= 7; i++)
        {
            GameObject day = Go("Day_" + i, daysLayer);
            Txt("Title", day);
            Txt("Reward", day);
            Img("Today", day).SetActive(false);
            days.Add(day);
        }
        // The left-menu Reward image is DailyBonus's indicator. Rewards run from 10 on day 1 to
        // 100 on day 7, one per Day_ object in order.
        Set(bonus, "indicator", reward, "panel", daily, "title", dailyTitle, "days", days,
            "rewards", new[] { 10, 20, 30, 40, 50, 75, 100 }, "bonusCellPrice", 1);
        // With no text, Take is an image button calling TakeReward.
        Btn("Take", daily, bonus.TakeReward);
        Closer(daily);

        messager.panel = messageBox;
        messager.title = Txt("Title", messageBox);
        messager.message = Txt("Message", messageBox);
        messager.buttons = Go("Buttons", messageBox);
        // The Messager builds its buttons from the MessageButton prefab under Buttons.
        messager.buttonPrefab = messageButton;

        // The Game object's Inspector fields.
        g.missionPanel = mission;
        g.startButton = startGame;
        g.complitedPanel = completed;
        g.titleOtherGames = titleOtherGames;
        audio.Sounds = sounds;
        var flags = new List<Sprite>();
        foreach (string name in Languages)
        {
            // Each flag is an 8 by 8 texture with a centred pivot. Only its name tells the
            // languages apart.
            Sprite flag = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.one / 2);
            flag.name = name;
            flags.Add(flag);
        }
        // The names here must match the declared fields character for character, since Set throws
        // MissingFieldException for a name it cannot find.
        Set(p, "keyboard", keyboard, "word", word, "curtain", curtain, "keyboardCell", keyboardCell, "wordCell", wordCell,
            "curtainCell", curtainCell, "image", picture, "videoButton", video, "shopPanel", shop, "gameСurrency", coins,
            "sound", sounds, "music", music, "animationRewar", animationReward, "banner", banner, "crossPromoPanel", crossPromo,
            "ratePanel", rate, "repotrPanel", report, "countWordCell", 8, "countKeybordCell", 12, "flags", flags,
            "periodicityShowInterstatial", 30f, "showCurtain", true, "defaultGameCurrency", 150, "countStartLevels", 5);
        // Style tints the language button, the video button and the survey button as Buttons, and
        // four texts as Texts.
        Set(style, "styleObjects", new List<StyleObject> {
                new StyleObject { name = "Buttons", type = FieldType.Image, color = new Color(0.2f, 0.6f, 1, 1), gameObjects = new List<GameObject> { settingsPanel.languageButton, video, survey } },
                new StyleObject { name = "Texts", type = FieldType.Text, color = new Color(0, 0, 0, 1), gameObjects = new List<GameObject> { startGame, titleOtherGames, missionPanel.levelName, coins } } },
            "achieveBGColor", new Color(1, 1, 1, 1), "achieveTextColor", new Color(0, 0, 0, 1), "achieveProgressColor", new Color(0.3f, 0.8f, 0.3f, 1),
            "achieveMedalActiveColor", new Color(1, 0.8f, 0, 1), "achieveMedalUnactiveColor", new Color(0.6f, 0.6f, 0.6f, 1), "achieve", achievement,
            "defaultWordCellColor", new Color(1, 1, 1, 1), "badWordCellColor", new Color(1, 0.3f, 0.3f, 1), "successWordCellColor", new Color(0.3f, 0.9f, 0.3f, 1),
            "textWordCellColor", new Color(0, 0, 0, 1), "wordCell", wordCell);
        Set(crossPromotion, "crossPromosObjects", menuPromos);
        // The back key closes the first open window in this order, the message box first.
        Set(userEvents, "modalWindows", new[] { messageBox, report, rate, languages, settings, shop, achievements, daily, prompt, crossPromo });
        // The left-menu icons open their windows. Reward opens the daily bonus panel.
        Open(reward, daily);
        Open(shopIcon, shop);
        Open(settingsIcon, settings);
        Open(achievementsIcon, achievements);
        share._camera = camera;
        actions._camera = camera;
        // CustomActions' size equals the camera object's 1080 by 1920.
        actions.size = new Vector2(1080, 1920);
    }

    /// <summary>
    /// Objects without a parent sit at the scene root. With worldPositionStays false, a child keeps
    /// its local layout values when it is parented.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, float width = 100, float height = 100)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        return go;
    }

    static GameObject Prefab(string name, float width, float height)
    {
        // Unlike Go, the object comes from Host.CreatePrefab and is given no parent.
        GameObject prefab = Host.CreatePrefab(name);
        prefab.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
        return prefab;
    }

    static GameObject Panel(string name)
    {
        // Panels are root objects the size of the screen, deactivated so they start closed.
        GameObject panel = Go(name, null, 1080, 1920);
        panel.SetActive(false);
        return panel;
    }

    static GameObject Txt(string name, GameObject parent, string text = "")
    {
        GameObject go = Go(name, parent);
        // Without a text argument the label starts empty.
        go.AddComponent<Text>().text = text;
        return go;
    }

    static GameObject Img(string name, GameObject parent, float width = 100, float height = 100)
    {
        GameObject go = Go(name, parent, width, height);
        go.AddComponent<Image>();
        return go;
    }

    // A button whose onClick calls a method; with a text, the label is on the button itself.
    static GameObject Btn(string name, GameObject parent, UnityAction onClick, string text = null)
    {
        // A null text gives an image button. Any other text, an empty one included, gives a Text
        // object carrying the button.
        GameObject go = text == null ? Img(name, parent) : Txt(name, parent, text);
        go.AddComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    static GameObject Opener(string name, GameObject parent, GameObject window)
    {
        // Returns the new image, so callers can add more components or children to it.
        return Open(Img(name, parent), window);
    }

    static GameObject Open(GameObject go, GameObject window)
    {
        go.AddComponent<OpenWindow>().openObject = window;
        return go;
    }

    static void Closer(GameObject window)
    {
        // Every window closed this way gets a Close image inside it that targets the window
        // itself.
        Img("Close", window).AddComponent<CloseWindow>().closeObject = window;
    }

    static GameObject Toggle(string name, GameObject parent)
    {
        GameObject go = Img(name, parent);
        go.AddComponent<Click>();
        // The on icon starts shown and the off icon hidden.
        Img("Icon_on", go);
        Img("Icon_off", go).SetActive(false);
        return go;
    }

    static GameObject Video(string name, GameObject parent, string viewedFrom)
    {
        GameObject go = Img(name, parent);
        // The viewedFrom tag differs per screen: completed, cross_promo or shop. Callers fetch the
        // Price child through transform.Find.
        go.AddComponent<ShowRewardedVideo>().viewedFrom = viewedFrom;
        Txt("Price", go);
        return go;
    }

    static GameObject Hint<T>(string name, GameObject promptPanel) where T : Component
    {
        GameObject go = Img(name, promptPanel);
        // T must have a promptPanel field, or Set throws.
        Set(go.AddComponent<T>(), "promptPanel", promptPanel);
        GameObject panelLayer = Img("PanelLayer", go);
        Txt("Text", panelLayer);
        Txt("Number", panelLayer);
        return go;
    }

    static GameObject Grid(string name, GameObject parent, float width, float height, float cell, GameObject cellPrefab)
    {
        GameObject go = Go(name, parent, width, height);
        GridLayoutGroup grid = go.AddComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(cell, cell);
        // Cells are square and spaced 10 apart on both axes.
        grid.spacing = new Vector2(10, 10);
        // MissionPanel scales these grids itself before filling them.
        Set(go.AddComponent<AdaptiveGridLayoutGroup>(), "grid", go, "gridSize", new Vector3(width, height, 0),
            "cell", cellPrefab, "cellSize", new Vector3(cell, cell, 0), "DoScale", false);
        return go;
    }

    static List<GameObject> Promos(GameObject parent)
    {
        var tiles = new List<GameObject>();
        // Returns Promo_1 to Promo_3 in order, each with a Button and a PanelLayer holding an
        // Image and a Text.
        for (int i = 1; i <= 3; i++)
        {
            GameObject tile = Img("Promo_" + i, parent);
            tile.AddComponent<Button>();
            GameObject panelLayer = Go("PanelLayer", tile);
            Img("Image", panelLayer);
            Txt("Text", panelLayer);
            tiles.Add(tile);
        }
        return tiles;
    }

    // Sets Inspector fields by name, private [SerializeField] ones included, as the scene file does.
    static void Set(Component component, params object[] fieldsAndValues)
    {
        // The arguments come in name and value pairs. An odd count makes the last name's value
        // index run past the end of the array.
        for (int i = 0; i < fieldsAndValues.Length; i += 2)
        {
            string name = (string)fieldsAndValues[i];
            FieldInfo field = null;
            // GetField with NonPublic does not return private fields declared on base classes, so
            // each base type is searched in turn, from the most derived.
            for (System.Type t = component.GetType(); field == null && t != null; t = t.BaseType)
                field = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (field == null) throw new System.MissingFieldException(component.GetType().Name, name);
            // The value must fit the field's type, since SetValue rejects a mismatch with an
            // ArgumentException.
            field.SetValue(component, fieldsAndValues[i + 1]);
        }
    }
}
