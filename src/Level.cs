/*
 * Serializable state of one level. It holds the picture, the answers per language and the
 * keyboard, answer and curtain cells, with the flags and counters of the player's progress. It is
 * saved inside GameData's level list.
 */
using System.Collections.Generic;

[System.Serializable]
public class Level
{
    public int id;
    public int level;
    public string image;
    public List<LevelAnswer> answers;
    public int count_cells;
    public string currectAnswer;
    public bool isStarting;
    public bool isLoaded;
    public bool complite;
    public bool useTrash;
    public bool eventStartSent;
    public int spendMoney;
    public int rewarded_watch;
    public int countOpenCurtainCell;
    public List<KeybordCell> keybordCells;
    public List<WordCell> wordCells;
    public List<CurtainCell> curtainCells;
}

[System.Serializable]
public class LevelAnswer
{
    public string language;
    public string value;
}
