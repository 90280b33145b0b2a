/*
 * Plays levels by typing answers, using hints, buying cells and taking achievement and daily
 * rewards, then checks each step three ways: the level state from player.Level() (its keys keep
 * their own spellings, such as currectAnswer and keybordCells), the coin balance, and the last
 * printed screen tree. At turns a slash path into one trimmed screen line by walking the two-space
 * indentation, so assertions can name objects as they appear in the hierarchy. Start gives each
 * test a fresh game past the start button. The coin expectations trace prices from a start of 150:
 * 15 per solved level, 50 for DeleteTrash, 25 for OpenLetter, 100 for NextLevel and 5 for a
 * curtain cell.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// PanelLayer colours as the screen prints them: Bad marks a wrong word and Good a solved one.
    /// </summary>
    const string Bad = "RGBA(1.000, 0.300, 0.300, 1.000)", Good = "RGBA(0.300, 0.900, 0.300, 1.000)";

    // The trimmed screen line of the object at path; a number picks among the printed (active) children.
    static string At(string screen, string path)
    {
        // Keeps only the last screen in the text, drops its header line, stops at the end marker
        // and strips carriage returns.
        string[] lines = screen.Substring(screen.LastIndexOf("== screen", StringComparison.Ordinal)).Split('\n')
            .Select(l => l.TrimEnd('\r')).TakeWhile(l => l != "== end ==").Skip(1).ToArray();
        // from and to bound the lines of the current parent's subtree, at is the line found so
        // far, and depth is the indent of the children being searched.
        int from = 0, to = lines.Length, at = -1, depth = 0;
        Func<string, int> indent = l => (l.Length - l.TrimStart().Length) / 2;
        foreach (string part in path.Split('/'))
        {
            // Lines at exactly the current depth inside the range are the direct children of the
            // part matched last.
            var kids = Enumerable.Range(from, to - from).Where(i => indent(lines[i]) == depth).ToList();
            string name(int i) => lines[i].Trim();
            // A name also matches a line that carries text after it, so "Price" finds Price "10";
            // a missing name makes First throw, and a number that is too large makes the index
            // throw.
            at = int.TryParse(part, out int n) ? kids[n] : kids.First(i => name(i) == part || name(i).StartsWith(part + " "));
            from = at + 1;
            // The subtree ends at the first later line that is no deeper than the match, or at the
            // end of the screen.
            to = Enumerable.Range(from, lines.Length - from).FirstOrDefault(i => indent(lines[i]) <= depth, lines.Length);
            depth++;
        }
        // The result keeps what the screen prints after the name, such as a quoted text, a colour
        // or "(hidden)".
        return lines[at].Trim();
    }

    /// <summary>
    /// A spaced answer longer than 8 characters is laid out over two rows, so for example "BLACK
    /// CAT" (9 characters) starts in WordRow_2_1.
    /// </summary>
    static string Cell(string answer, int i) =>
        "MissionPanel/Word/" + (answer.Length > 8 && answer.Contains(' ') ? "WordRow_2_1/" : "WordRow_1/") + i;

    static Player Start(params string[] env)
    {
        var player = new Player(null, env);
        player.Do("wait 1", "click StartGame", "wait 1");
        return player;
    }

    // A wrong answer stays open in the bad colour; taking its first letter back restores the key; the right one wins 15.
    [Fact]
    public void TypingTheAnswerSolvesTheLevelAndAWrongLetterCanBeTakenBack()
    {
        using (var player = Start())
        {
            JObject level = player.Level();
            string answer = (string)level["currectAnswer"], cell = Cell(answer, 0);
            // The first key that is not part of the answer, used as a wrong letter.
            JToken filler = level["keybordCells"].First(k => !(bool)k["isTrue"]);
            // A wrong first letter followed by the rest of the answer fills every cell without
            // solving the level.
            string screen = player.Type((string)filler["letter"] + answer.Replace(" ", "").Substring(1));
            Assert.False((bool)player.Level()["complite"]);
            Assert.Equal("PanelLayer " + Bad, At(screen, cell + "/PanelLayer"));
            Assert.DoesNotContain("CompletedPanel", screen);

            // Clicking the filled cell sends its letter back to the keyboard key it came from.
            screen = player.Do("click " + cell);
            JToken key = player.Level()["keybordCells"][(int)filler["index"]];
            Assert.False((bool)key["isSelected"]);
            Assert.Equal(-1, (int)key["indexWordCell"]);
            Assert.Equal("KeyboardCell(Clone)", At(screen, "MissionPanel/Keyboard/" + (int)filler["index"]));
            Assert.Equal("Text \"\"", At(screen, cell + "/Text"));
            Assert.Equal("PanelLayer", At(screen, cell + "/PanelLayer"));

            // With no argument, Type here completes the answer, as the following assertion checks.
            screen = player.Type();
            Assert.True((bool)player.Level()["complite"]);
            // 150 plus 15 for the solved level.
            Assert.Equal(165, player.Coins);
            Assert.Equal("PanelLayer " + Good, At(screen, cell + "/PanelLayer"));
            Assert.Equal("AnimationRightAnswer", At(screen, "CompletedPanel/AnimationRightAnswer"));
        }
    }

    // DeleteTrash hides the wrong keys and clears a wrong letter in cell 1; OpenLetter fills it; NextLevel at 75 coins says "not enough".
    [Fact]
    public void HintsDoTheirWorkForTheirPriceAndNotWithoutCoins()
    {
        using (var player = Start())
        {
            JObject level = player.Level();
            string answer = (string)level["currectAnswer"], cell = Cell(answer, 1);
            // The right first letter, then a wrong one into cell 1.
            player.Type(answer.Substring(0, 1) + level["keybordCells"].First(k => !(bool)k["isTrue"])["letter"]);

            string screen = player.Do("click MissionPanel/RightMenu/Prompt", "click PromptPanel/DeleteTrash");
            level = player.Level();
            // DeleteTrash costs 50: 150 down to 100.
            Assert.Equal(100, player.Coins);
            Assert.Equal("", (string)level["wordCells"][1]["letter"]);
            Assert.Equal(-1, (int)level["wordCells"][1]["indexKeybordCell"]);
            Assert.Equal("Text \"\"", At(screen, cell + "/Text"));
            foreach (JToken k in level["keybordCells"])
            {
                // The keys that are gone are every wrong key and the key already used in cell 0;
                // both show as selected and are hidden on the keyboard.
                bool gone = !(bool)k["isTrue"] || (int)k["indexWordCell"] == 0;
                Assert.Equal(gone, (bool)k["isSelected"]);
                Assert.Equal(gone, At(screen, "MissionPanel/Keyboard/" + (int)k["index"]).EndsWith("(hidden)"));
            }

            screen = player.Do("click MissionPanel/RightMenu/Prompt", "click PromptPanel/OpenLetter");
            level = player.Level();
            string second = answer.Substring(1, 1);
            // OpenLetter costs 25: 100 down to 75.
            Assert.Equal(75, player.Coins);
            Assert.Equal(second, (string)level["wordCells"][1]["letter"]);
            Assert.Equal("Text \"" + second + "\"", At(screen, cell + "/Text"));
            JToken used = level["keybordCells"][(int)level["wordCells"][1]["indexKeybordCell"]];
            Assert.True((string)used["letter"] == second && (bool)used["isSelected"] && (int)used["indexWordCell"] == 1);
            Assert.EndsWith("(hidden)", At(screen, "MissionPanel/Keyboard/" + (int)used["index"]));

            screen = player.Do("click MissionPanel/RightMenu/Prompt", "click PromptPanel/NextLevel");
            // At 75 coins NextLevel, which costs 100, is refused, and the coins and level state
            // stay the same.
            Assert.Contains("Message \"Not enough keys. Recharge your balance in the Store\"", screen);
            Assert.Equal(75, player.Coins);
            Assert.Equal(level.ToString(), player.Level().ToString());
        }
    }

    // Levels go on in order up to BLACK CAT, in German SCHWARZE KATZE (a 14-key keyboard), kept as typed over a restart;
    // OpenLetter puts the free A in wrong cell 4 and leaves the A right in cell 10; NextLevel finishes KATZE, then the next level opens.
    // The first solved level earns an achievement, announced in German.
    [Fact]
    public void LevelsGoOnAcrossTheTwoRowAnswerFinishedByNextLevel()
    {
        string data, typed, shown = "";
        int n = 1;
        // At returns Text "X", so character 6 is the letter; for example, Text "S" gives 'S',
        // while an empty cell gives the closing quote.
        string row(string screen, string name, int count) =>
            string.Concat(Enumerable.Range(0, count).Select(i => At(screen, "MissionPanel/Word/" + name + "/" + i + "/Text")[6]));
        string keys(string screen) => string.Join("|", Enumerable.Range(0, 14).Select(i => At(screen, "MissionPanel/Keyboard/" + i + "/Text")));
        using (var player = Start("UNITY_SYSTEM_LANGUAGE=German"))
        {
            data = player.Data;
            // n is the number of the level being played; after solving level n, the next screen
            // must be titled # n+1, up to the level with id 106.
            for (; (int)player.Level()["id"] != 106; n++)
            {
                shown += player.Type();
                string next = player.Do("click CompletedPanel/AnimationRightAnswer");
                Assert.Equal("LevelName \"# " + (n + 1) + "\"", At(next, "MissionPanel/TopPanel/LevelName"));
            }
            // Ten letters: SCHW, a wrong letter in place of A in cell 4, RZE filling the first row
            // of 8, then KA in the second row.
            typed = player.Type("SCHW" + player.Level()["keybordCells"].First(k => !(bool)k["isTrue"])["letter"] + "RZEKA");
        }
        // A new Player built from the saved data stands for a restart; the using declaration
        // disposes it when the method ends.
        using var again = new Player(data);
        string screen = again.Do("wait 1", "click StartGame", "wait 1");
        // A two-row answer hides the one-row word.
        Assert.Equal("WordRow_1 (hidden)", At(screen, "MissionPanel/Word/WordRow_1"));
        Assert.Equal(row(typed, "WordRow_2_1", 8) + row(typed, "WordRow_2_2", 2), row(screen, "WordRow_2_1", 8) + row(screen, "WordRow_2_2", 2));
        Assert.Equal(keys(typed), keys(screen));
        int coins = again.Coins;
        screen = again.Do("click MissionPanel/RightMenu/Prompt", "click PromptPanel/OpenLetter");
        // OpenLetter replaces the wrong letter in cell 4 with A and leaves the rest of what was
        // typed.
        Assert.Equal("SCHWARZE", row(screen, "WordRow_2_1", 8));
        Assert.Equal("KA", row(screen, "WordRow_2_2", 2));
        screen = again.Do("click MissionPanel/RightMenu/Prompt", "click PromptPanel/NextLevel");
        Assert.DoesNotContain("[Error]", screen);
        // The achievement message may come in the first run or after the restart, so both outputs
        // are searched.
        Assert.Contains("Message \"Erfolg erhalten \"Rater\"!\"", shown + screen);
        Assert.Equal("KATZE", row(screen, "WordRow_2_2", 5));
        Assert.True((bool)again.Level()["complite"]);
        // OpenLetter costs 25 and NextLevel 100, and the solved level pays 15.
        Assert.Equal(coins - 25 - 100 + 15, again.Coins);
        screen = again.Do("click CompletedPanel/AnimationRightAnswer");
        Assert.Equal("LevelName \"# " + (n + 1) + "\"", At(screen, "MissionPanel/TopPanel/LevelName"));
    }

    // A bought cell, a hint and a solved level show in the achievements panel; a reward is taken once.
    [Fact]
    public void PlayProgressShowsInAchievementsAndARewardIsTakenOnce()
    {
        using (var player = Start())
        {
            // A curtain cell costs 5: 150 down to 145.
            string screen = player.Do("click MissionPanel/Curtain/0");
            Assert.Equal(145, player.Coins);
            Assert.Equal("CurtainCell(Clone) (hidden)", At(screen, "MissionPanel/Curtain/0"));

            player.Do("click MissionPanel/RightMenu/Prompt", "click PromptPanel/OpenLetter");
            player.Type();
            Assert.True((bool)player.Level()["complite"]);
            // 145, minus 25 for OpenLetter, plus 15 for the level, gives 135.
            Assert.Equal(135, player.Coins);

            screen = player.Do("click LeftMenu/Achievements");
            string entry(int i, string child) => At(screen, "AchievementsPanel/ScrollView/Grid/" + i + "/Button Layer/" + child);
            // Substring(7, Length - 8) strips the leading Title and quote and the closing quote;
            // for example, Title "Curious" gives Curious.
            Assert.Equal(new[] { "Ingenious", "Curious", "Discoverer", "Smart", "Persistent", "Banker", "Trickster", "Master" },
                Enumerable.Range(0, 8).Select(i => entry(i, "Title")).Select(t => t.Substring(7, t.Length - 8)));
            Assert.Equal("ProgressText \"1 / 1\"", entry(0, "ProgressBar/ProgressText"));
            Assert.Equal("ProgressText \"1 / 10\"", entry(2, "ProgressBar/ProgressText"));
            Assert.Equal("ProgressText \"1 / 5\"", entry(6, "ProgressBar/ProgressText"));
            Assert.Equal("ProgressText \"1 / 5\"", entry(7, "ProgressBar/ProgressText"));
            Assert.Equal("Medal RGBA(1.000, 0.800, 0.000, 1.000)", entry(0, "Medal"));
            Assert.Equal("Medal RGBA(0.600, 0.600, 0.600, 1.000)", entry(2, "Medal"));

            screen = player.Do("click AchievementsPanel/ScrollView/Grid/0/Button Layer");
            // Taking the first achievement's reward pays 20 (135 to 155) and moves it to its next
            // tier, 1 of 5.
            Assert.Equal(155, player.Coins);
            Assert.Equal("Star", entry(0, "StarBlank_1/Star"));
            Assert.Equal("ProgressText \"1 / 5\"", entry(0, "ProgressBar/ProgressText"));
            // A second click on the same reward pays nothing, and the save marks that tier as
            // taken.
            player.Do("click AchievementsPanel/ScrollView/Grid/0/Button Layer");
            Assert.Equal(155, player.Coins);
            Assert.True((bool)player.Save()["userData"]["progressAcheivements"].First(p => (int)p["id"] == 1)["levels"][0]["took"]);
        }
    }

    // Only a level past 5 offers the daily bonus, claimed once; cells then cost 1.
    [Fact]
    public void SolvingPastLevelFiveOffersTheDailyBonusOnce()
    {
        using (var player = Start())
        {
            for (int n = 1; n <= 7; n++)
            {
                player.Type();
                Assert.True((bool)player.Level()["complite"]);
                int coins = player.Coins;
                string screen = player.Do("click CompletedPanel/AnimationRightAnswer");
                Assert.Equal("LevelName \"# " + (n + 1) + "\"", At(screen, "MissionPanel/TopPanel/LevelName"));
                // Only the step after solving level 6 opens DailyBonusPanel.
                Assert.Equal(n == 6, screen.Contains("\nDailyBonusPanel"));
                if (n != 6) continue;

                Assert.Equal("Reward \"10\"", At(screen, "DailyBonusPanel/Days/Day_1/Reward"));
                Assert.Equal("Today", At(screen, "DailyBonusPanel/Days/Day_1/Today"));
                screen = player.Do("click DailyBonusPanel/Take");
                Assert.Equal(coins + 10, player.Coins);
                Assert.DoesNotContain("\nDailyBonusPanel", screen);
                // Sending TakeReward to the game object directly must not pay the bonus a second
                // time.
                player.Do("send Scene/Game TakeReward");
                Assert.Equal(coins + 10, player.Coins);
            }

            string next = player.Do();
            // After the daily bonus, each of the 9 curtain cells is priced at 1, and buying one
            // takes exactly 1 coin.
            Assert.True(Enumerable.Range(0, 9).All(i => At(next, "MissionPanel/Curtain/" + i + "/Price") == "Price \"1\""));
            int before = player.Coins;
            next = player.Do("click MissionPanel/Curtain/0");
            Assert.Equal(before - 1, player.Coins);
            Assert.Equal("CurtainCell(Clone) (hidden)", At(next, "MissionPanel/Curtain/0"));
        }
    }
}
