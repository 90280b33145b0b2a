/*
 * Holds one keyboard letter's saved state and handles a click on a letter. The click places the
 * letter in the first empty word cell of the current level and links the two cells by index both
 * ways. When every answer position is filled it runs the answer check, then saves.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[System.Serializable]
public class KeybordCell
{
    public int index;
    public string letter;
    public bool isSelected;
    public bool isTrue;
    /// <summary>
    /// Stays -1 until the letter is placed into a word cell.
    /// </summary>
    public int indexWordCell = -1;

    public KeybordCell(int index, string letter, bool isSelected, bool isTrue)
    {
        this.index = index;
        this.letter = letter;
        this.isSelected = isSelected;
        this.isTrue = isTrue;
    }
}

public class KeybordClick : MonoBehaviour, IPointerClickHandler
{
    public int index;
    public string letter;
    public bool oneRow = true;

    static public bool oneAnswerRow = true;

    void Start()
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Level level = Game.Instance.GetLevel();
        // Clicks are ignored once the filled word cells reach the answer's length, so the Find
        // below always has an empty cell.
        if (level.wordCells.FindAll(item => item.letter != string.Empty).Count >= level.currectAnswer.Length) return;

        transform.localScale = new Vector3(0, 0, 0);
        level.keybordCells[index].isSelected = true;

        WordCell wordCell = level.wordCells.Find(item => item.letter == string.Empty);
        wordCell.indexKeybordCell = index;
        wordCell.letter = letter;
        level.keybordCells[index].indexWordCell = wordCell.index;
        Game.SetWordLeter(wordCell.index, letter);

        if (level.wordCells.FindAll(item => item.letter != string.Empty).Count >= level.currectAnswer.Length)
            Answer.Instance.CheckAnswer();

        Game.Instance.SaveGame();

        Audio.PlaySound("SelectLetter");
    }
}
