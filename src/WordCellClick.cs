/*
 * Holds the answer-cell data and its tap handler. A tap on a filled cell unlinks it from its
 * keyboard cell and restores that key's scale. It then blanks the letter on screen, resets every
 * answer cell's color and saves the level.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[System.Serializable]
public class WordCell
{
    public int index;
    /// <summary>
    /// Index into the level's keybordCells, or -1 while the cell is empty.
    /// </summary>
    public int indexKeybordCell;
    public string letter;

    public WordCell(int index, int indexKeybordCell, string letter)
    {
        this.index = index;
        this.indexKeybordCell = indexKeybordCell;
        this.letter = letter;
    }
}

/// <summary>
/// Handles a tap on one answer cell: gives its letter back to the keyboard key it came from.
/// </summary>
public class WordCellClick : MonoBehaviour, IPointerClickHandler
{
    public int index;

    public void OnPointerClick(PointerEventData eventData)
    {
        Level level = Game.Instance.GetLevel();
        WordCell wordCell = level.wordCells[index];

        // A blank cell has no key to return, so the tap is ignored.
        if (wordCell.letter == string.Empty) return;

        KeybordCell keybordCell = level.keybordCells[wordCell.indexKeybordCell];
        keybordCell.isSelected = false;
        keybordCell.indexWordCell = -1;
        // The keyboard's child at keybordCell.index is taken as that key, so the children must
        // follow the keybordCells order; scale 1 restores it to full size.
        Params.Instance.Keyboard.transform.GetChild(keybordCell.index).localScale = new Vector3(1f, 1f, 1f);

        wordCell.letter = string.Empty;
        wordCell.indexKeybordCell = -1;
        Game.SetWordLeter(index, string.Empty);

        // All answer cells go back to the default color, not just this one.
        Answer.SetColorWordCells(Style.Instance.DefaultWordCellColor);

        Game.Instance.SaveGame();
    }
}
