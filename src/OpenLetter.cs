/*
 * Sells the show-letter help. Once paid for, it puts the right letter into the first answer cell
 * that holds a wrong one, and it moves a matching keyboard key into that cell. If the key came
 * from a later cell, that cell is emptied. Any key the fixed cell held before goes back onto the
 * keyboard. It then checks the answer if enough cells are filled, updates achievements, saves and
 * reports the event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class OpenLetter : MonoBehaviour, IPointerClickHandler
{
    public GameObject promptPanel;

    public void OnPointerClick(PointerEventData eventData)
    {
        GameObject word = Params.Instance.Word;
        GameObject keyboard = Params.Instance.Keyboard;
        Level level = Game.Instance.GetLevel();

        if (!Game.Instance.SpendMoney("OpenLetter")) { return; }

        Audio.PlaySound("BuyPrompt");        

        // For the answer CAT with cells showing C, T and empty, the loop skips C, fixes cell 1 to
        // A, and stops.
        foreach (var wordCell in level.wordCells)
        {
            // This is the correct letter for this cell, upper-cased the same way NextLevel writes
            // letters.
            string letter = level.currectAnswer[wordCell.index].ToString().ToUpper();

            if (wordCell.letter == letter) continue;

            wordCell.letter = letter;

            Game.SetWordLeter(wordCell.index, wordCell.letter);

            // The key must carry the letter and be free, or be placed in a later answer cell where
            // it is wrong. Keys used by earlier cells, or right where they are, stay.
            KeybordCell keybordCell = level.keybordCells.Find(cell => cell.letter == letter &&
                                                                     (cell.indexWordCell == -1 ||
                                                                      cell.indexWordCell > wordCell.index &&
                                                                      level.currectAnswer[cell.indexWordCell].ToString().ToUpper() != letter));
            // The chosen key is marked used and hidden with zero scale.
            keybordCell.isSelected = true;
            keyboard.transform.GetChild(keybordCell.index).localScale = new Vector3(0f, 0f, 0f);
            // If the key was in a later, wrong cell, that cell is cleared and unlinked so the key
            // can move.
            if (keybordCell.indexWordCell != -1)
            {
                Game.SetWordLeter(keybordCell.indexWordCell, string.Empty);
                level.wordCells[keybordCell.indexWordCell].letter = string.Empty;
                level.wordCells[keybordCell.indexWordCell].indexKeybordCell = -1;
            }

            keybordCell.indexWordCell = wordCell.index;
            // The cell's previous key index is saved before it is overwritten, so that key can be
            // released below.
            int indexKeybordCell = wordCell.indexKeybordCell;
            wordCell.indexKeybordCell = keybordCell.index;

            // Both exits break the loop, so each purchase opens exactly one letter.
            if (indexKeybordCell == -1) break;

            // The key this cell held before is unselected, unlinked and shown again at full scale
            // on the keyboard.
            var oldKeyboardCell = level.keybordCells[indexKeybordCell];
            oldKeyboardCell.isSelected = false;
            oldKeyboardCell.indexWordCell = -1;
            keyboard.transform.GetChild(oldKeyboardCell.index).localScale = new Vector3(1f, 1f, 1f);
            break;
        }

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
                        "show_letter",
                        new Dictionary<string, object>
                        {
                            {"image_id", level.id},
                            {"level_id", level.level}
                        }
                    }
                });
        promptPanel.SetActive(false);
    }
}
