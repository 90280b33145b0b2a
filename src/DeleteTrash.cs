/*
 * Sells the remove-letters help. Once paid for, it hides every keyboard key not flagged isTrue and
 * pulls those keys out of any answer cells they fill. It then checks the answer if enough cells
 * are filled, updates achievements, saves and reports the event.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class DeleteTrash : MonoBehaviour, IPointerClickHandler
{
    public GameObject promptPanel;

    public void OnPointerClick(PointerEventData eventData)
    {
        Level level = Game.Instance.GetLevel();

        if (!Game.Instance.SpendMoney("DeleteTrash")) {  return; }

        Audio.PlaySound("BuyPrompt");

        // Keys flagged isTrue are kept; each other key is hidden with zero scale and marked
        // selected.
        List<KeybordCell> keybordCells = level.keybordCells.FindAll(cell => !cell.isTrue);
        foreach (var cell in keybordCells)
        {
            Params.Instance.Keyboard.transform.GetChild(cell.index).localScale = new Vector3(0f, 0f, 0f);
            cell.isSelected = true;
            // A removed key that sits in an answer cell is unlinked on both sides, and that cell's
            // text is cleared on screen and in the level.
            if (cell.indexWordCell != -1)
            {
                level.wordCells[cell.indexWordCell].indexKeybordCell = -1;
                level.wordCells[cell.indexWordCell].letter = string.Empty;
                Game.SetWordLeter(cell.indexWordCell, string.Empty);
                cell.indexWordCell = -1;
            }
        }

        level.useTrash = true;

        // Removing keys can only empty cells, so this passes only when every filled cell held a
        // kept key.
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
                    "remove_letters",
                    new Dictionary<string, object>
                    {
                        {"image_id", level.id},
                        {"level_id", level.level}
                    }
                }
            });
        // The panel closes only after a paid use, because a failed purchase returns earlier.
        promptPanel.SetActive(false);
    }
}
