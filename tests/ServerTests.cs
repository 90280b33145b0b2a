/*
 * End-to-end tests for the game's server features. Levels, pictures and cross-promotion tiles come
 * from the server stub and are replayed from the cache offline. Bug reports are written by the
 * stub into the shared reports file. Editor actions rebuild bundled content from the server.
 * Several tests reuse one save folder across successive `Player` instances, each disposed before
 * the next starts, to check what a restart keeps. `UNITY_INTERNET=off` makes a player offline.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

public class ServerTests
{
    const string Solved = "click CompletedPanel/AnimationRightAnswer";
    const string NoInternetLevels = "Please connect the device to the Internet to download new levels.";

    /// <summary>
    /// This solves `levels` levels in a row: it types the answer, taps the completed panel and
    /// waits a second for the next level. It returns the last screen, or null when `levels` is 0.
    /// </summary>
    static string Solve(Player player, int levels)
    {
        string screen = null;
        for (int i = 0; i < levels; i++) { player.Type(); screen = player.Do(Solved, "wait 1"); }
        return screen;
    }

    /// <summary>
    /// The reports file is shared by all players in the test process and exists only after the
    /// first report, so absence reads as no reports.
    /// </summary>
    static string Reports() => File.Exists(Player.Reports) ? File.ReadAllText(Player.Reports) : "";

    // After the bundled levels come the server's, pictures cached; offline they play from the cache until none is left; then the server has no more.
    [Fact]
    public void ServerLevelsPlayCachedOfflineUntilNoneIsLeft()
    {
        string data;
        using (var player = new Player())
        {
            data = player.Data;
            player.Do("wait 1", "click StartGame", "wait 1");
            // Solving five levels moves from the bundled levels onto the first server level, which
            // is checked by its id 1001.
            string screen = Solve(player, 5);
            Assert.Contains("LevelName \"# 6\"", screen);
            Assert.Contains("Picture <dog>", screen);
            Assert.Equal(1001, (int)player.Level()["id"]);
            player.Do("wait 1");
            // The cached pictures are the .png files in the save folder, so the sorted names show
            // which pictures are stored.
            Assert.Equal(new[] { "apple", "bicycle", "book", "dog", "house", "polar_bear", "snowman", "sun" },
                Directory.GetFiles(data, "*.png").Select(Path.GetFileNameWithoutExtension).OrderBy(f => f));
        }
        using (var player = new Player(data)) // restarting online on a server level must not get it again
            player.Do("wait 1");
        // Offline on the same save, the server levels already cached are still playable.
        using (var player = new Player(data, "UNITY_INTERNET=off"))
        {
            string screen = player.Do("wait 1", "click StartGame", "wait 1");
            Assert.Contains("Picture <dog>", screen);
            Assert.DoesNotContain(NoInternetLevels, screen);
            // Eight more solves from level 6 use up the cache, so the screen shows the offline
            // message with the Download button.
            screen = Solve(player, 8);
            Assert.Contains("LevelName \"# 13\"", screen);
            Assert.Contains("Picture <book>", screen);
            Assert.Contains("Message \"" + NoInternetLevels + "\"", screen);
            Assert.Contains("Text \"Download\"", screen);
            // `Distinct` makes a level stored twice count once, so the count is of distinct
            // completed ids.
            Assert.Equal(13, player.Save()["levels"].Where(l => (bool)l["complite"]).Select(l => (int)l["id"]).Distinct().Count());
        }
        using (var player = new Player(data))
        {
            string screen = player.Do("wait 1", "click StartGame", "wait 1");
            // Back online, the server has nothing new, so the message points to the developer's
            // store page instead.
            Assert.Contains("Message \"You completed all the levels. We will soon add the new ones! You can find our other interesting games.\"", screen);
            Assert.Contains("Text \"Find\"", screen);
            Assert.Contains("[OpenURL] https://play.google.com/store/apps/developer?id=ExampleStudio", player.Do("click MessageBox/Buttons/0"));
            // No levels are added by this online start.
            Assert.Equal(13, player.Save()["levels"].Count());
        }
    }

    // A report reaches the server with the current level; an empty one, or one sent offline, sends nothing.
    [Fact]
    public void ReportReachesTheServerWithTheLevel()
    {
        // The random suffix makes the text unique, so the shared reports file can match only this
        // test's report.
        string text = "Wrong picture & answer " + Guid.NewGuid().ToString("N");
        using (var player = new Player())
        {
            player.Do("wait 1", "click StartGame", "wait 1");
            // After one solved level the current level is 2, which the report line must carry.
            Solve(player, 1);
            string screen = player.Do("click LeftMenu/Settings", "click Settings/ReportBug", "click ReportBug/Send", "wait 1");
            // A blank message shows a validation error and uploads nothing.
            Assert.Contains("Message \"\"Message\" cannot be blank.\"", screen);
            Assert.DoesNotContain("Form upload complete", screen);
            screen = player.Do("click MessageBox/Buttons/0", "type ReportBug/Message " + text, "click ReportBug/Send", "wait 1");
            Assert.Contains("[Log] Form upload complete!OK", screen);
            Assert.Contains("Message \"Your message has been sent successfully!\"", screen);
            // A root line starts right after a newline with no indent, so this checks that the
            // ReportBug panel is closed.
            Assert.DoesNotContain("\nReportBug", screen);
            Assert.Contains("report level=2 app_id=com.example.picturewords message=" + text + "\n", Reports());
        }
        text = "Offline " + Guid.NewGuid().ToString("N");
        using (var player = new Player(null, "UNITY_INTERNET=off"))
        {
            string screen = player.Do("wait 1", "click LeftMenu/Settings", "click Settings/ReportBug", "type ReportBug/Message " + text, "click ReportBug/Send", "wait 1");
            Assert.Contains("Message \"Internet connection is required for this action.\"", screen);
            // The offline report must never reach the reports file.
            Assert.DoesNotContain(text, Reports());
        }
    }

    // The menu tiles show the bundled promos, boosted first; once the server's pictures are in, its promos, boosted first, also from the cache after a restart.
    [Fact]
    public void PromoTilesShowTheServersPromosOnceItsPicturesAreIn()
    {
        string data;
        using (var player = new Player())
        {
            data = player.Data;
            string screen = player.Do("wait 1", "click StartGame", "wait 1");
            // Carriage returns are stripped so the indented screen can be matched with "\n" on any
            // platform.
            Assert.Contains("CrossPromos\n  Promo_1\n    PanelLayer\n      Image <maze_run>\n      Text \"Maze Run: find the way out\"\n  Promo_2\n    PanelLayer\n      Image <star_fall>", screen.Replace("\r", ""));
            player.Type();
            screen = player.Do("click CompletedPanel/OtherGames").Replace("\r", "");
            Assert.Contains("Promos\n    Promo_1\n      PanelLayer\n        Image <word_garden>\n        Text \"Word Garden: grow words from letters\"\n    Promo_2\n      PanelLayer\n        Image <puzzle_quest>", screen);
            // The three cached promo pictures show that the server's promos have loaded.
            Assert.Equal(3, Directory.GetFiles(Path.Combine(data, "CrossPromotion"), "*.png").Length);
            Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=com.example.wordgarden", player.Do("click CrossPromoPanel/Promos/Promo_1"));
            // Opened again, the tiles go on past the boosted promo at the end of the list, boosted first again.
            screen = player.Do("click CrossPromoPanel/Close", "click CompletedPanel/OtherGames").Replace("\r", "");
            // Reopening the panel must not log an error while the list wraps past its end.
            Assert.DoesNotContain("[Error]", screen);
            Assert.Contains("Image <word_garden>\n        Text \"Word Garden: grow words from letters\"\n    Promo_2\n      PanelLayer\n        Image <puzzle_quest>\n" +
                "        Text \"Puzzle Quest: solve a puzzle a day\"\n    Promo_3\n      PanelLayer\n        Image <color_cross>", screen);
        }
        using (var player = new Player(data))
        {
            player.Do("wait 1", "click StartGame", "wait 1");
            player.Type();
            // After a restart on the same save, the server promos appear again from the cache.
            Assert.Contains("Image <word_garden>", player.Do("click CompletedPanel/OtherGames"));
        }
        // A failed list request keeps the bundled promos and is made again a minute later.
        using (var player = new Player(null, "CONFIG_UrlCrossPromotion=" + Player.ServerUrl + "/android/none"))
        {
            // The promo list URL is pointed at a path the stub does not serve.
            string screen = player.Do("wait 2");
            Assert.DoesNotContain("[Error]", screen);
            // One "Not found" in two seconds shows the request is not repeated on every frame.
            Assert.Single(Regex.Matches(screen, "\\[Log\\] Not found"));
            Assert.Contains("Image <maze_run>", screen);
        }
    }

    // A level picture the server lacks is asked for again a minute later, not on every frame.
    [Fact]
    public void AMissingLevelPictureIsAskedForAgainAMinuteLater()
    {
        var first = new Player();
        first.Do("wait 1");
        // This polls for up to 200 × 50 ms = 10 s until the first start has saved level 6.
        for (int i = 0; i < 200 && !first.Save()["levels"].Any(l => (int)l["level"] == 6); i++) Thread.Sleep(50);
        // Quitting first makes sure the game has exited before its save file is rewritten below.
        first.Quit();
        JObject save = first.Save(), prefs = JObject.Parse(File.ReadAllText(Path.Combine(first.Data, "PlayerPrefs.json")));
        save["userData"]["currentLevel"] = 6;
        JToken level = save["levels"].First(l => (int)l["level"] == 6);
        // The picture URL is pointed at a file the stub lacks, and the level is marked as not
        // loaded, so a restart must fetch it.
        level["image"] = Player.ServerUrl + "/images/missing.png";
        level["isLoaded"] = false;
        // The edited game is written back the same way `Save` reads it: UTF-8 JSON, Base64, under
        // the "Game" key.
        prefs["Game"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(save.ToString()));
        File.WriteAllText(Path.Combine(first.Data, "PlayerPrefs.json"), prefs.ToString());
        using var again = new Player(first.Data);
        // Exactly one failed decode in two seconds means there was no retry on every frame.
        Assert.Single(Regex.Matches(again.Do("wait 2"), "Data is not a valid image"));
    }

    // The editor's actions rebuild StartingLevels and CrossPromotion under dataPath from the server and write numbered screenshots.
    [Fact]
    public void CustomActionsRebuildContentFromTheServerAndTakeScreenshots()
    {
        using (var player = new Player())
        {
            // Each `send` invokes a named action on the Scene/Game object. Two screenshot actions
            // should produce two numbered files.
            player.Do("wait 1", "send Scene/Game LoadStartLevel", "send Scene/Game LoadCrossPromotion",
                "send Scene/Game DoScreenShot", "send Scene/Game DoScreenShot", "wait 2");
            string levels = Path.Combine(player.DataPath, "Resources", "StartingLevels");
            string promos = Path.Combine(player.DataPath, "Resources", "CrossPromotion");
            Assert.Equal(Player.ServerUrl + "/images/cat.png",
                (string)JObject.Parse(File.ReadAllText(Path.Combine(levels, "content.json")))["Levels"][0]["image"]);
            Assert.Equal(new[] { "black_cat.png", "car.png", "cat.png", "content.json", "fish.png", "tree.png" },
                Directory.GetFiles(levels).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(new[] { "color_cross.png", "content.json", "puzzle_quest.png", "word_garden.png" },
                Directory.GetFiles(promos).Select(Path.GetFileName).OrderBy(f => f));
            // The promo picture must be byte-for-byte the file the stub serves.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Player.Root, "stubs", "GameServer", "data", "promo", "word_garden.png")),
                File.ReadAllBytes(Path.Combine(promos, "word_garden.png")));
            foreach (string shot in new[] { "screenshot0.png", "screenshot1.png" })
            {
                byte[] png = File.ReadAllBytes(Path.Combine(player.Data, shot));
                // In a PNG, bytes 16 to 23 are the IHDR width and height fields, so both shots
                // must have this fixed size.
                Assert.Equal(new byte[] { 0, 0, 4, 0x38, 0, 0, 7, 0x80 }, png.Skip(16).Take(8));
            }
        }
    }
}
