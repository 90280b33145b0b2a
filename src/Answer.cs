/*
 * Joins the letters in the level's word cells and compares the result with the stored answer. A
 * mismatch only tints the cells. A match marks the level complete, rewards the player, reports
 * achievements, saves and opens the completed panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Checks the filled answer cells against the level's answer and colours them by the result.
/// </summary>
public class Answer : MonoBehaviour
{
    private static Answer instance;

    public static Answer Instance { get { return instance; } }

    private void Awake()
    {
        // Instance stays null until this Awake runs.
        instance = this;
    }

    public void CheckAnswer()
    {
        Level level = Game.Instance.GetLevel();
        string answer = string.Empty;

        foreach (WordCell wordCell in level.wordCells)
            answer += wordCell.letter;

        // Only the stored answer is upper-cased, so the cell letters must already be upper case to
        // match.
        if (answer != level.currectAnswer.ToUpper())
        {
            SetColorWordCells(Style.Instance.BadWordCellColor);
            return;
        }

        level.complite = true;
        Game.Instance.RewarForWin();

        // Achievement 8 is reported on every win; 1 and 4 are added only when their conditions
        // hold.
        List<int> achievements = new List<int> { 8 };
        if (level.countOpenCurtainCell <= 1) achievements.Add(1);
        if (level.spendMoney == 0) achievements.Add(4);
        Achievements.Instance.UpdateProgress(achievements.ToArray());

        SetColorWordCells(Style.Instance.SuccessWordCellColor);
        Audio.PlaySound("Success");

        // Saving after setting complite keeps the completion in the saved state.
        Game.Instance.SaveGame();
        Game.Instance.complitedPanel.SetActive(true);
    }

    /// <summary>
    /// Recolours the cells of the answer rows in use; transparent cells (hidden fixed symbols) stay
    /// transparent.
    /// </summary>
    static public void SetColorWordCells(Color color)
    {
        Transform word = Params.Instance.Word.transform;
        string[] rows = Game.oneAnswerRow ? new string[] { "WordRow_1" } : new string[] { "WordRow_2_1", "WordRow_2_2" };

        foreach (string row in rows)
            foreach (Transform cell in word.Find(row))
            {
                Image image = cell.Find("PanelLayer").GetComponent<Image>();
                if (image.color.a != 0) image.color = color;
            }
    }
}
