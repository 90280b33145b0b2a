/*
 * Serializable bundle of levels, settings and player data; the constructor stores the given
 * references as they are.
 */
using System.Collections.Generic;

[System.Serializable]
public class GameData
{
    public List<Level> levels;
    public Settings settings;
    public UserData userData;

    public GameData(List<Level> levels, Settings settings, UserData userData)
    {
        this.levels = levels;
        this.settings = settings;
        this.userData = userData;
    }
}
