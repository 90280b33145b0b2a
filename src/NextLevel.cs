/*
 * Sells the pass-level help. Once paid for, it writes the upper-cased correct letter into each
 * answer cell that does not already hold it. It then checks the answer, updates achievements,
 * saves and reports the event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class NextLevel : MonoBehaviour, IPointerClickHandler
{
    public GameObject promptPanel;

    public void OnPointerClick(PointerEventData eventData)
    {
        Level level = Game.Instance.GetLevel();

        if (!Game.Instance.SpendMoney("NextLevel")) { return; }

        Audio.PlaySound("BuyPrompt");

        foreach (var wordCell in level.wordCells)
        {
            // Cells already right are skipped, as in OpenLetter; the hidden space cell of a two-row
            // answer takes no text.
            if (wordCell.letter == level.currectAnswer[wordCell.index].ToString().ToUpper()) continue;
            // The cell drops its link to a keyboard key, but that key's own record and scale are
            // left unchanged here.
            wordCell.indexKeybordCell = -1;
            wordCell.letter = level.currectAnswer[wordCell.index].ToString().ToUpper();
            Game.SetWordLeter(wordCell.index, wordCell.letter);
        }

        // For a five-letter answer, five cells holding text are enough to trigger CheckAnswer.
        if (level.wordCells.FindAll(item => item.letter != string.Empty).Count >= level.currectAnswer.Length)
        {
            Answer.Instance.CheckAnswer();
        }

        Achievements.Instance.UpdateProgress(AchievementType.Helps);

        Game.Instance.SaveGame();
        AppMetrica.Instance.ReportEvent("help",
            new Dictionary<string, object>
            {
                {
                    "pass_level",
                    new Dictionary<string, object>
                    {
                        {"image_id", level.id},
                        {"level_id", level.level}
                    }
                }
            });
        // The panel closes only after a paid use, because a failed purchase returns earlier and
        // leaves it open.
        promptPanel.SetActive(false);
    }
}
