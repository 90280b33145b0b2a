/*
 * Builds the puzzle screen for the current level each time the panel is enabled: the picture, the
 * curtain of buyable cells over it, the letter keyboard and one or two rows of answer cells.
 * OnEnable first decides whether the level's saved keyboard and answer cells can be reused. That
 * choice, held in newLetters, tells CreateKeybord and CreateWord either to generate fresh cells
 * into the level or to restore the saved ones. The shared level object receives all their state,
 * and lastIndex numbers answer cells across both rows.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using System;

public class MissionPanel : MonoBehaviour
{
    public GameObject levelName;
    public GameObject CoinsCounter;

    private Level level;
    private string alphabet;
    private bool newLetters;
    private int lastIndex;
    /// <summary>
    /// Matches any single character that is not a letter: non-word characters such as spaces and
    /// punctuation, digits, or the underscore. Such characters stay fixed in the answer and never
    /// reach the keyboard.
    /// </summary>
    private string pattern = @"\W|[0-9]|_";

    void OnEnable()
    {
        DailyBonus.Instance.DisabledBonusAvailable();
        alphabet = Language.Instance.ALPHABET;
        level = Game.Instance.GetLevel();

        GameObject image = Params.Instance.Image;

        // Saved keyboard and answer cells are discarded when the language changed, the keyboard
        // size changed or the answer length no longer matches, since indexes into them would be
        // wrong. A long answer has a keyboard of its own letter count, rounded up to even.
        string letters = Regex.Replace(level.currectAnswer, pattern, String.Empty);
        if (Game.Instance.LastGameLanguage != Game.Instance.GameLanguage || level.keybordCells == null || Math.Max(Params.Instance.CountKeybordCell, letters.Length + letters.Length % 2) != level.keybordCells.Count || level.wordCells == null || level.currectAnswer.Length != level.wordCells.Count)
        {
            newLetters = true;
            level.keybordCells = new List<KeybordCell>();
            level.wordCells = new List<WordCell>();
        }
        else
        {
            newLetters = false;
        }

        if (level.isStarting)
        {
            // Starting levels load their picture from Resources under StartingLevels, looked up by
            // the image's file name without extension and wrapped in a sprite with a centred
            // pivot.
            Texture2D texture = Resources.Load("StartingLevels/" + Path.GetFileNameWithoutExtension(level.image)) as Texture2D;
            Sprite picture = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one / 2);

            image.GetComponent<Image>().sprite = picture;
        }
        else
        {
            // Other pictures are hidden by a zero scale before the level and image object are
            // handed to ImageObject.
            image.transform.localScale = new Vector3(0, 0, 0);
            ImageObject.Instance.loadSpriteToObject(level, image);
        }
        
        Game.SetTextField(levelName, "# " + level.level);
        CoinsCounter.GetComponent<Text>().text = Game.Instance.GameCurrency.ToString();

        CreateCurain();

        CreateKeybord(letters);

        DefinitionRowsForWord(level.currectAnswer);

        Game.Instance.SetLastLanguage();

        // Start events go out once per level: the flag is set and saved before reporting, so
        // enabling the panel again does not send them twice.
        if (!level.eventStartSent) {
            level.eventStartSent = true;
            Game.Instance.SaveGame();

            AppMetrica.Instance.ReportEvent("image", new Dictionary<string, object> { {level.id.ToString(), new Dictionary<string, object>{ { "level_start", Language.Instance.UseLanguage } } }});
            AppMetrica.Instance.ReportEvent("level", new Dictionary<string, object> { {level.level.ToString(), new Dictionary<string, object>{ { "level_start", Language.Instance.UseLanguage } } }});
        }
    }

    private void CreateCurain()
    {
        if (!Params.Instance.ShowCurtain)
        {
            Params.Instance.Сurtain.SetActive(false);
            return;
        }

        Params.Instance.Сurtain.SetActive(true);

        RectTransform Panel = Params.Instance.Сurtain.GetComponent<RectTransform>();

        Game.DestroyElments(Panel);

        GameObject cell = Params.Instance.СurtainCell;

        // The curtain is a square grid with count_cells per side; for example, 4 on an 800 by 600
        // panel gives 200 by 150 cells and 16 cells in all.
        float cellWindth = Panel.rect.width / level.count_cells;
        float cellHeight = Panel.rect.height / level.count_cells;

        int count = level.count_cells * level.count_cells;

        Panel.GetComponent<GridLayoutGroup>().cellSize = new Vector2(cellWindth, cellHeight);

        bool newCells = false;

        // Saved open states are kept only while their count still matches the grid; otherwise
        // every cell starts closed.
        if (level.curtainCells == null || count != level.curtainCells.Count)
        {
            newCells = true;
            level.curtainCells = new List<CurtainCell>();
        }

        for (var i = 0; i < count; i++)
        {
            GameObject newCell = Instantiate(cell);
            
            newCell.GetComponent<CurtainClick>().index = i;
            newCell.GetComponentInChildren<Text>().text = Prices.Instance.GetPrice("BuyCell").ToString();
            
            if (newCells)
            {
                newCell.transform.localScale = new Vector3(1, 1, 1);
                level.curtainCells.Add(new CurtainCell(i, false));
            } 
            else if (level.curtainCells[i].isOpen)
            {
                // Opened cells get a zero scale instead of being deactivated, because a
                // GridLayoutGroup skips inactive children and the remaining cells would shift into
                // the freed slot.
                newCell.transform.localScale = new Vector3(0, 0, 0);
            } else
            {
                newCell.transform.localScale = new Vector3(1, 1, 1);
            }

            newCell.transform.SetParent(Panel, false);
        }
    }

    /// <summary>
    /// Receives the answer with non-letters removed. The keyboard holds the configured cell count,
    /// or the letter count rounded up to even when that is larger. Random letters absent from the
    /// answer fill the gap.
    /// </summary>
    private void CreateKeybord(string answer)
    {
        RectTransform Panel = Params.Instance.Keyboard.GetComponent<RectTransform>();
        string charPool = answer;

        Game.DestroyElments(Panel);

        GameObject cell = Params.Instance.KeyboardCell;

        // Scale restores the panel's base cell size and spacing each time, so the reduction below
        // starts from the base and not from the previous level's shrunken cells.
        Panel.GetComponent<AdaptiveGridLayoutGroup>().Scale();

        int countCell = answer.Length < Params.Instance.CountKeybordCell ? Params.Instance.CountKeybordCell : answer.Length + answer.Length % 2;

        Vector3 size = Panel.GetComponent<GridLayoutGroup>().cellSize;
        Vector3 spacing = Panel.GetComponent<GridLayoutGroup>().spacing;

        // A wider keyboard shrinks cells horizontally in proportion: with 12 configured cells and
        // a 15-letter answer, countCell is 16, and widths and horizontal spacing are multiplied by
        // 12/16.
        if (countCell > Params.Instance.CountKeybordCell) {
            size = new Vector3(size.x * Params.Instance.CountKeybordCell / countCell, size.y, size.z);
            spacing = new Vector2(spacing.x * Params.Instance.CountKeybordCell / countCell, spacing.y);
        }

        Panel.GetComponent<GridLayoutGroup>().cellSize = size;
        Panel.GetComponent<GridLayoutGroup>().spacing = spacing;

        if (answer.Length < countCell)
        {
            charPool += GetMoreLetter(countCell - answer.Length, answer);
        }

        charPool = charPool.ToUpper();

        System.Random rand = new System.Random();

        for (var i = 0; i < countCell; i++)
        {
            GameObject newCell = Instantiate(cell);
            string letter = "";

            // The pool holds exactly countCell letters, and each new cell takes one at random and
            // removes it, so every pool letter lands on exactly one key; isTrue marks letters that
            // occur in the answer.
            if (newLetters)
            {
                int value = rand.Next(0, charPool.Length);

                letter = charPool[value].ToString();
                charPool = charPool.Remove(value, 1);

                level.keybordCells.Add(new KeybordCell(i, letter, false, answer.ToUpper().Contains(letter)));
            } else
            {
                letter = level.keybordCells[i].letter;

                // Restored keys already placed in the answer stay hidden, and so do letters not in
                // the answer once the trash hint is used; the zero scale keeps their slots so the
                // other keys don't move.
                if (level.keybordCells[i].isSelected || (level.useTrash && !level.keybordCells[i].isTrue))
                {
                    newCell.transform.localScale = new Vector3(0, 0, 0);
                }
            }

            newCell.GetComponent<KeybordClick>().index = i;
            newCell.GetComponent<KeybordClick>().letter = newCell.GetComponentInChildren<Text>().text = letter;
            newCell.transform.SetParent(Panel, false);
        }
    }

    private void DefinitionRowsForWord(string answer)
    {
        // lastIndex is reset once here and not in CreateWord, so the second row continues
        // numbering where the first stopped and indexes match positions in level.wordCells.
        lastIndex = 0;

        GameObject WordPanel = Params.Instance.Word;

        foreach (RectTransform row in WordPanel.transform)
        {
            row.localScale = new Vector3(0, 0, 0);
        }

        // One row is used when the whole answer fits or has no space to split at; a long answer
        // without spaces is shrunk onto that single row instead.
        if (answer.Length <= Params.Instance.CountWordCell || answer.IndexOf(' ') == -1)
        {
            CreateWord(WordPanel.transform.Find("WordRow_1"), answer);
            Game.oneAnswerRow = true;
        } else
        {
            string answer_1 = "";
            string answer_2 = answer;

            SplitAnswer(ref answer_1, ref answer_2);

            Transform row_1 = WordPanel.transform.Find("WordRow_2_1");
            Transform row_2 = WordPanel.transform.Find("WordRow_2_2");

            CreateWord(row_1, answer_1);
            CreateWord(row_2, answer_2);

            // Both rows take the smaller of the two cell sizes and its spacing, so letters look
            // the same size across the rows.
            if (row_1.GetComponent<GridLayoutGroup>().cellSize.x < row_2.GetComponent<GridLayoutGroup>().cellSize.x)
            {
                row_2.GetComponent<GridLayoutGroup>().cellSize = row_1.GetComponent<GridLayoutGroup>().cellSize;
                row_2.GetComponent<GridLayoutGroup>().spacing = row_1.GetComponent<GridLayoutGroup>().spacing;
            } else
            {
                row_1.GetComponent<GridLayoutGroup>().cellSize = row_2.GetComponent<GridLayoutGroup>().cellSize;
                row_1.GetComponent<GridLayoutGroup>().spacing = row_2.GetComponent<GridLayoutGroup>().spacing;
            }

            Game.oneAnswerRow = false;
        }
    }

    private void CreateWord(Transform wordPanel, string answer)
    {
        RectTransform Panel = wordPanel.GetComponent<RectTransform>();

        Panel.localScale = new Vector3(1, 1, 1);

        Game.DestroyElments(Panel);

        GameObject cell = Params.Instance.WordCell;

        // As with the keyboard, Scale first restores the base size. A row longer than
        // CountWordCell then gets narrower cells: for example, 10 configured cells and 13
        // characters give 10/13 of the width.
        Panel.GetComponent<AdaptiveGridLayoutGroup>().Scale();

        Vector3 size = Panel.GetComponent<GridLayoutGroup>().cellSize;
        Vector2 spacing = Panel.GetComponent<GridLayoutGroup>().spacing;

        if (answer.Length > Params.Instance.CountWordCell)
        {
            size = new Vector3(size.x * Params.Instance.CountWordCell / answer.Length, size.y, size.z);
            spacing = new Vector2(spacing.x * Params.Instance.CountWordCell / answer.Length, spacing.y);
        }

        Panel.GetComponent<GridLayoutGroup>().cellSize = size;
        Panel.GetComponent<GridLayoutGroup>().spacing = spacing;

        for (var i = 0; i < answer.Length; i++)
        {
            GameObject newCell = Instantiate(cell);
            string symbol = "";

            // A non-letter character is shown as a fixed dark symbol on a transparent cell and
            // shadow, and its non-empty symbol also disables clicking below.
            if (Regex.Matches(answer[i].ToString(), pattern).Count > 0)
            {
                symbol = answer[i].ToString();

                newCell.GetComponentInChildren<Text>().color = Color.black;
                newCell.GetComponentInChildren<Text>().text = symbol;

                var colorPannel = newCell.transform.Find("PanelLayer").GetComponentInChildren<Image>().color;

                colorPannel.a = 0;

                newCell.transform.Find("PanelLayer").GetComponentInChildren<Image>().color = colorPannel;
                newCell.transform.Find("Shadow").GetComponentInChildren<Image>().color = colorPannel;
            }

            newCell.GetComponent<WordCellClick>().index = lastIndex;
            
            if (level.complite || symbol.Length > 0) { newCell.GetComponent<WordCellClick>().enabled = false; }

            if (!newLetters)
            {
                newCell.GetComponentInChildren<Text>().text = level.wordCells[lastIndex].letter;
            } else
            {
                level.wordCells.Add(new WordCell(lastIndex, -1, symbol));
            }
            lastIndex++;

            // A trailing space, left at the end of the first row by SplitAnswer, is deactivated so
            // the grid drops it. It still uses an index, so wordCells keeps one entry per answer
            // character.
            if (i == answer.Length - 1 && answer[i] == ' ') { newCell.SetActive(false); }

            newCell.transform.SetParent(Panel, false);
        }
    }

    /// <summary>
    /// Draws random alphabet letters, skipping any that occur in the answer, until count letters
    /// are collected; the extras may repeat each other.
    /// </summary>
    private string GetMoreLetter(int count, string answer)
    {
        System.Random rand = new System.Random();

        string moreLetter = "";

        while (moreLetter.Length < count)
        {
            int value = rand.Next(0, alphabet.Length);
            string letter = alphabet[value].ToString();

            if (answer.ToUpper().Contains(letter))
            {
                continue;
            }

            moreLetter += letter;
        }

        return moreLetter;
    }
    
    /// <summary>
    /// Moves whole words, with their trailing space, from answer_2 into answer_1 while answer_1 is
    /// still shorter and answer_2 has more than one word. For example, 'BIG RED APPLE' gives 'BIG '
    /// and 'RED APPLE', then 'BIG RED ' and 'APPLE', and it stops there because 8 is not below 5.
    /// </summary>
    private void SplitAnswer(ref string answer_1, ref string answer_2)
    {
        int index = answer_2.IndexOf(' ') + 1;
        
        answer_1 = answer_1 + answer_2.Substring(0, index);
        answer_2 = answer_2.Substring(index);

        if (answer_1.Length < answer_2.Length && answer_2.Split(new char[] {' '}).Length > 1)
        {
            SplitAnswer(ref answer_1, ref answer_2);
        }
    }
}
