/*
 * Data of an achievement and its levels; each level has a number, requirement and currency reward.
 */
using System.Collections.Generic;

public class Achievement
{
    public int ID;
    public string Name;
    public string Description;
    public List<LevelAchievement> Levels;
}

public class LevelAchievement
{
    public int Number;
    public int Requirement;
    public int Reward;
}
