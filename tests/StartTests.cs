/*
 * UI tests from first start through menus, levels, rating, sharing, resets and the back key. They
 * read the screen dump as an indented tree of node lines, two spaces per level, with `Text "..."`
 * lines for labels. `Under` narrows a dump to one node's subtree by a slash path, and `Texts`
 * pulls the labels from it. `Play` waits until the first start's downloads are saved and then
 * opens the current level. Restart tests reuse a `Data` folder across `Player` instances,
 * disposing each before starting the next.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

public class StartTests
{
    const string Store = "https://play.google.com/store/apps/details?id=", App = "com.example.picturewords";

    /// <summary>
    /// The count of leading whitespace characters, which is two per tree level.
    /// </summary>
    static int Indent(string line) => line.Length - line.TrimStart().Length;

    // A node's screen lines and subtree; the path starts at a root (else at any depth).
    static List<string> Under(string screen, string path)
    {
        var lines = screen.Split('\n').ToList();
        // The depth starts at -2, so the first name is searched at indent 0, a root. If it is
        // missing there, any depth is searched.
        int depth = -2;
        foreach (string name in path.Split('/'))
        {
            // A name matches a bare node line or a line that starts with the name and a space,
            // such as `StartGame "PLAY"`.
            System.Predicate<string> named = l => l.Trim() == name || l.Trim().StartsWith(name + " ");
            int i = lines.FindIndex(l => Indent(l) == depth + 2 && named(l));
            if (i < 0 && depth < 0) i = lines.FindIndex(named);
            Assert.True(i >= 0, path + "\n" + screen);
            depth = Indent(lines[i]);
            // The lines are narrowed to the matched line plus all deeper lines after it, so the
            // next name is searched one level down inside this subtree. The node's own line stays
            // first in the result.
            lines = lines.Skip(i).TakeWhile((l, k) => k == 0 || Indent(l) > depth).ToList();
        }
        return lines;
    }

    static List<string> Texts(string screen, string path) =>
        Under(screen, path).Select(l => Regex.Match(l, "^\\s*Text \"(.*)\"$")).Where(m => m.Success).Select(m => m.Groups[1].Value).ToList();

    /// <summary>
    /// This finds a root node with no value: a whole line with no indent that equals the name.
    /// </summary>
    static bool Root(string screen, string name) => screen.Split('\n').Contains(name);

    // Opens the first level once the start's own saves (new levels, their pictures) are over.
    static string Play(Player player)
    {
        player.Do("wait 1");
        // This polls for up to 10 s until the save has more than the five starting levels and
        // every level's picture is loaded.
        for (int i = 0; i < 200; i++, Thread.Sleep(50))
            if (player.Save()["levels"] is var levels && levels.Count() > 5 && levels.All(l => (bool)l["isLoaded"])) break;
        return player.Do("click StartGame", "wait 1");
    }

    static JToken Data(Player player, string key) => player.Save()["userData"][key];

    /// <summary>
    /// Each answer letter removes one matching key, so a letter repeated in the answer must appear
    /// that many times on the keyboard; spaces are skipped.
    /// </summary>
    static void HasLetters(List<string> keys, string answer) => Assert.All(answer.Replace(" ", ""), c => Assert.True(keys.Remove(c.ToString()), answer));

    // Issue 10 and 3: the first start; a second start restores the save, a played level included.
    [Fact]
    public void FirstStartShowsTheMenuAndASecondStartRestoresTheSave()
    {
        string data, played;
        using (var player = new Player())
        {
            data = player.Data;
            string screen = player.Do("wait 1");
            Assert.Contains("StartGame \"PLAY\"", screen);
            Assert.Contains("TitleOtherGames \"Other Our Games\"", screen);
            foreach (string ad in new[] { "banner", "interstitial", "rewarded video" }) Assert.Contains("[Ads] " + ad + " loaded", screen);
            Play(player);
            JToken levels = player.Save()["levels"];
            Assert.Equal(5, levels.Count(l => (bool)l["isStarting"]));
            // Level 6 comes from the server, as shown by its image URL.
            Assert.Contains(levels, l => (int)l["level"] == 6 && ((string)l["image"]).StartsWith(Player.ServerUrl));
            player.Do("click MissionPanel/Curtain/0");
            // An opened cell is scaled to zero: a second tap doesn't reach it, so it costs nothing.
            Assert.Contains("[Error] click: MissionPanel/Curtain/0 is hidden", player.Do("click MissionPanel/Curtain/0"));
            // Only the first letter of the answer is typed, so the level is partly played when the
            // game restarts.
            played = player.Type(((string)player.Level()["currectAnswer"]).Substring(0, 1));
            Assert.EndsWith("(hidden)", Under(played, "Curtain")[1]);
        }
        using var again = new Player(data);
        string restored = Play(again);
        Assert.Contains("LevelName \"# 1\"", restored);
        // Each part of the mission screen must come back line for line after the restart.
        foreach (string part in new[] { "Picture", "Curtain", "Word", "Keyboard" }) Assert.Equal(Under(played, part), Under(restored, part));
        // This matches the 150 coins set by a reset, minus the single opened curtain cell at Price
        // "5".
        Assert.Contains("GameCurrency \"145\"", restored);
    }

    // The first start takes the device language if a flag has its name, else English; later starts keep it.
    [Fact]
    public void TheDeviceLanguageIsUsedOnTheFirstStartWhenAFlagCarriesIt()
    {
        string data;
        using (var player = new Player(null, "UNITY_SYSTEM_LANGUAGE=Russian"))
        {
            data = player.Data;
            Assert.Contains("StartGame \"ИГРАТЬ\"", player.Do("wait 1"));
        }
        // The second start has a different device language but keeps the language saved on the
        // first start.
        using (var again = new Player(data, "UNITY_SYSTEM_LANGUAGE=French"))
            Assert.Contains("StartGame \"ИГРАТЬ\"", again.Do("wait 1"));
        // A new save with a language no flag carries falls back to English.
        using var other = new Player(null, "UNITY_SYSTEM_LANGUAGE=Japanese");
        Assert.Contains("StartGame \"PLAY\"", other.Do("wait 1"));
    }

    // PLAY opens the mission screen, for each starting level in turn (none asks for a rating at period 10).
    [Fact]
    public void PlayOpensTheMissionScreenOfTheCurrentLevel()
    {
        using var player = new Player();
        string screen = Play(player);
        for (int n = 1; n <= 5; n++)
        {
            JObject level = player.Level();
            string answer = (string)level["currectAnswer"];
            // "BLACK CAT" is the one two-word answer, and its word cells are laid out in other
            // rows.
            bool two = answer == "BLACK CAT";
            Assert.Contains($"LevelName \"# {n}\"", screen);
            Assert.Contains($"GameCurrency \"{player.Coins}\"", screen);
            Assert.Contains($"Picture <{Path.GetFileNameWithoutExtension((string)level["image"])}>", screen);
            // The curtain is a square of `count_cells` × `count_cells` cells, and each costs 5.
            Assert.Equal((int)level["count_cells"] * (int)level["count_cells"], Under(screen, "Curtain").Count(l => l.Trim() == "Price \"5\""));
            List<string> keys = Texts(screen, "Keyboard");
            Assert.Equal(12, keys.Count);
            HasLetters(keys, answer);
            Assert.Equal(two, Under(screen, "Word/WordRow_1")[0].EndsWith("(hidden)"));
            // For the two-word answer, WordRow_2_2 holds the three empty cells of "CAT".
            Assert.Equal(two ? 3 : answer.Length, Texts(screen, two ? "Word/WordRow_2_2" : "Word/WordRow_1").Count(t => t == ""));
            player.Type();
            screen = player.Do("click CompletedPanel/AnimationRightAnswer", "wait 1");
            Assert.False(Root(screen, "RatePanel"));
        }
    }

    [Fact]
    public void SoundAndMusicSwitchAndTheChoiceSurvivesARestart()
    {
        string data;
        using (var player = new Player())
        {
            data = player.Data;
            // The two clicks switch sound and music off.
            string screen = player.Do("wait 2", "click LeftMenu/Settings", "click Settings/Sound", "click Settings/Music");
            // Neither the Sounds node nor the Music node must be present at the root.
            Assert.False(Root(screen, "Sounds") || Root(screen, "Music"));
            // Settings is a root, so its children are indented by two spaces; the exact lines show
            // only the off icon under each button.
            foreach (string b in new[] { "Sound", "Music" }) Assert.Equal(new[] { "  " + b, "    Icon_off" }, Under(screen, "Settings/" + b));
            // No audio is played afterwards.
            Assert.DoesNotContain("[Audio]", player.Do("click Settings/Close", "click StartGame", "wait 1"));
        }
        using var again = new Player(data);
        string restarted = again.Do("wait 1", "click LeftMenu/Settings");
        Assert.False(Root(restarted, "Sounds") || Root(restarted, "Music"));
        foreach (string b in new[] { "Sound", "Music" }) Assert.Equal(new[] { "  " + b, "    Icon_off" }, Under(restarted, "Settings/" + b));
    }

    // A flag saves its language and reloads the scene; the level's English keyboard and cells are rebuilt in it.
    [Fact]
    public void ChoosingAFlagSavesTheLanguageAndReloadsTheScene()
    {
        // Chosen while the first start's pictures still download, the reload lets the downloads go on.
        using (var early = new Player())
        {
            // Grid/2 is the German flag, as the checks below on German text show.
            early.Do("wait 0.1", "click LeftMenu/Settings", "click Settings/Language", "click Languages/Grid/2/Button Layer", "wait 3");
            JToken levels = early.Save()["levels"];
            Assert.True(levels.Count() > 5 && levels.All(l => (bool)l["isLoaded"]));
        }
        using var player = new Player();
        Play(player);
        JObject level = player.Level();
        // Typing one letter leaves the level partly played in English before the language is
        // switched.
        player.Type(((string)level["currectAnswer"]).Substring(0, 1));
        string screen = player.Do("click LeftMenu/Settings", "click Settings/Language", "click Languages/Grid/2/Button Layer", "wait 2");
        Assert.Equal(15, (int)player.Save()["settings"]["language"]);
        Assert.Contains("StartGame \"ABSPIELEN\"", screen);
        // The reload returns to the start menu, so no panel stays open.
        Assert.False(Root(screen, "Languages") || Root(screen, "Settings") || Root(screen, "MissionPanel"));
        Assert.Contains("  Language <German>", Under(player.Do("click LeftMenu/Settings"), "Settings"));
        screen = player.Do("click Settings/Close", "click StartGame", "wait 1");
        string german = (string)level["answers"].First(a => (string)a["language"] == "German")["value"];
        HasLetters(Texts(screen, "Keyboard"), german);
        // After the rebuild, every cell is empty and there is one cell per letter of the German
        // answer.
        Assert.Equal(german.Replace(" ", "").Length, Texts(screen, "Word").Count(t => t == ""));
    }

    [Fact]
    public void TheCompletedLevelsTapAsksForARatingAndItsWindowsLeadOn()
    {
        foreach (var (star, button) in new[] { (2, "BadWindow/Write"), (4, "GoodWindow/Ok"), (5, "PerfectWindow/Rate") })
        {
            // A rating period of 1 makes the first completed level ask for a rating.
            using var player = new Player(null, "CONFIG_periodicityRatingQuestion=1");
            Play(player);
            player.Type();
            List<string> panel = Under(player.Do("click CompletedPanel/AnimationRightAnswer", "wait 1", "click RatePanel/Stars/Star_" + star), "RatePanel");
            // The number of Active lines equals the star tapped.
            Assert.Equal(star, panel.Count(l => l.Trim() == "Active"));
            // Exactly one window is shown, and it is the one that belongs to the tapped star.
            Assert.Equal(new[] { button.Split('/')[0] }, new[] { "BadWindow", "GoodWindow", "PerfectWindow" }.Where(w => panel.Contains("  " + w)));
            Assert.False((bool)Data(player, "showRatingQuestion"));
            string screen = player.Do("click RatePanel/" + button);
            Assert.False(Root(screen, "RatePanel"));
            // Two stars lead to the bug report, and five stars open the store page.
            Assert.Equal(star == 2, Root(screen, "ReportBug"));
            Assert.Equal(star == 5, screen.Contains("[OpenURL] " + Store + App + "\n"));
        }
    }

    [Fact]
    public void FriendHelpAndTheSocialButtonsShareTheGame()
    {
        using var player = new Player();
        Play(player);
        string output = player.Do("click MissionPanel/RightMenu/Prompt", "click PromptPanel/FriendHelp", "wait 2");
        Assert.False(Root(output, "PromptPanel"));
        // The friend-help share writes a screenshot into the save folder.
        Assert.True(new FileInfo(Path.Combine(player.Data, "Screenshot.png")).Length > 0);
        Assert.Contains("the picture! This is an image from the game:  " + Store + "com.example.othergame\")", output);
        Assert.Contains("startActivity(android.content.Intent.createChooser(android.content.Intent, \"Share with a friend\"))", output);
        player.Type();
        output = player.Do("click CompletedPanel/Facebook", "click CompletedPanel/Twitter");
        Assert.Contains("[OpenURL] https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=" + Store + App + "&", output);
        // The shared text holds the store link, escaped and lowercased, followed by a newline.
        Assert.Contains("[OpenURL] http://twitter.com/intent/tweet?text=I+complete+level+1+in+" + System.Uri.EscapeDataString(Store + App).ToLower() + "\n", output);
    }

    [Fact]
    public void RewindAsksThenResetsTheGameAndReloads()
    {
        using var player = new Player();
        Play(player);
        player.Type();
        player.Do("click CompletedPanel/AnimationRightAnswer", "wait 1");
        // One solved level leaves more than 150 coins, so the reset below can be seen.
        int coins = player.Coins;
        string screen = player.Do("click LeftMenu/Icon_rewind");
        Assert.Contains("Message \"All completed levels and gained keys will be reset!", screen);
        Assert.Equal(new[] { "Yes", "NO" }, Texts(screen, "MessageBox/Buttons"));
        // Button 1 is "NO", so this closes the message and resets nothing.
        Assert.False(Root(player.Do("click MessageBox/Buttons/1"), "MessageBox"));
        screen = player.Do("click LeftMenu/Icon_rewind", "click MessageBox/Buttons/0", "wait 1");
        // The analytics line records the coins left before the reset.
        Assert.Contains("[AppMetrica] restart_game {\"2\":{\"coins_left\":\"" + coins + "\"}}", screen);
        Assert.False(Root(screen, "MissionPanel") || Root(screen, "MessageBox"));
        Assert.Equal(1, (int)Data(player, "currentLevel"));
        Assert.True(coins > 150 && (int)Data(player, "gameСurrency") == 150);
    }

    [Fact]
    public void TheBackKeyClosesTheOpenWindowOrAsksToQuitAndSaves()
    {
        using var player = new Player();
        Play(player);
        // Escape closes only the top window, Languages, and leaves Settings open.
        string screen = player.Do("wait 2", "click LeftMenu/Settings", "click Settings/Language", "key Escape");
        Assert.True(!Root(screen, "Languages") && Root(screen, "Settings"));
        Assert.False(Root(player.Do("key Escape"), "Settings"));
        screen = player.Do("key Escape");
        // Play time stays 0 until the game saves on quit.
        Assert.Equal(0, (int)Data(player, "playTime"));
        Assert.Equal("  Message \"Are you sure you want to quit the game?\"", Under(screen, "MessageBox")[2]);
        Assert.Equal(new[] { "Yes", "NO" }, Texts(screen, "MessageBox/Buttons"));
        Assert.False(Root(player.Do("key Escape"), "MessageBox"));
        player.Do("key Escape");
        // This Escape reopens the quit question, and button 0, "Yes", quits.
        player.Do("screen", "click MessageBox/Buttons/0");
        Assert.Contains("[Quit]", player.Quit());
        // The quit saves at least the two seconds waited above.
        Assert.True((int)Data(player, "playTime") >= 2);
    }

    // Under a locale with a decimal comma the file still reads as written.
    [Fact]
    public void StyleColoursTheObjectsAndSavesAndLoadsTheColorsFile()
    {
        // A locale with a decimal comma checks that numbers are written and read with a dot.
        using var player = new Player(null, "LC_ALL=de_DE.UTF-8");
        string file = Path.Combine(player.DataPath, "Game", "Styles", "colors"), language = "  Language <English> RGBA";
        Assert.Contains("[Error] Not found file \"colors\"", player.Do("wait 1", "send Scene/Game LoadColors"));
        string screen = player.Do("send Scene/Game UpdateColors", "send Scene/Game SaveColors", "click LeftMenu/Settings");
        Assert.Contains(language + "(0.200, 0.600, 1.000, 1.000)", Under(screen, "Settings"));
        // The button colour is set to red and the word-cell colour to grey, and the rest of the
        // saved file is kept.
        var lines = File.ReadAllLines(file).Select(l => l.StartsWith("Buttons=") ? "Buttons=1,0,0,1" : l.StartsWith("defaultWordCellColor=") ? "defaultWordCellColor=0.5,0.5,0.5,1" : l).ToList();
        // A bad last line is reported by its number; the lines before it still apply.
        File.WriteAllLines(file, lines.Append("Texts=bad"));
        screen = player.Do("send Scene/Game LoadColors", "send Scene/Game UpdateColors");
        Assert.Contains((lines.Count + 1) + ":Texts=bad", screen);
        // The earlier lines still apply: the Language button shows the red set above.
        Assert.Contains(language + "(1.000, 0.000, 0.000, 1.000)", Under(screen, "Settings"));
        screen = player.Do("click Settings/Close", "click StartGame", "wait 1");
        // The word cells take the grey from `defaultWordCellColor`.
        Assert.Contains(Under(screen, "Word"), l => l.Trim() == "PanelLayer RGBA(0.500, 0.500, 0.500, 1.000)");
    }

    // Issue 4: a hint the coins can't pay for.
    [Fact]
    public void NotEnoughCoinsShowsTheMessageWithTheWayToTheStore()
    {
        using var player = new Player();
        Play(player);
        // The first next-level hint is paid for, which leaves too few coins for a second one.
        string first = player.Do("click MissionPanel/RightMenu/Prompt", "click PromptPanel/NextLevel", "wait 1");
        int coins = player.Coins, level = (int)Data(player, "currentLevel");
        string screen = player.Do("click MissionPanel/RightMenu/Prompt", "click PromptPanel/NextLevel");
        Assert.Equal(new[] { "  Title \"Upps!\"", "  Message \"Not enough keys. Recharge your balance in the Store\"" }, Under(screen, "MessageBox").Skip(1).Take(2));
        Assert.Equal(new[] { "Store" }, Texts(screen, "MessageBox/Buttons"));
        // The failed hint leaves the shown currency unchanged.
        Assert.Equal(Under(first, "GameCurrency")[0], Under(screen, "GameCurrency")[0]);
        screen = player.Do("click MessageBox/Buttons/0");
        // The Store button opens the shop.
        Assert.True(!Root(screen, "MessageBox") && Root(screen, "Shop"));
        Assert.Equal(coins, player.Coins);
        Assert.Equal(level, (int)Data(player, "currentLevel"));
    }
}
