/*
 * Builds eight achievements of three levels each and counts progress towards them. The instance
 * registers itself in Awake. The list is made on the first read of ListAchievements, from the
 * requirements table and localized names. UpdateProgress adds to the progress Game stores for each
 * given id. For each level that is newly reached, it marks the level complete, plays the
 * Achievement sound and shows a message.
 */
using System.Collections.Generic;
using UnityEngine;

public class Achievements : MonoBehaviour
{
    static Achievements instance;
    List<Achievement> listAchievements;

    // Requirements of levels 1 to 3 for achievements 1 to 8.
    int[,] requirements = { { 1, 5, 15 }, { 3, 10, 30 }, { 10, 50, 200 }, { 10, 50, 200 },
                            { 10, 60, 300 }, { 100, 500, 2000 }, { 5, 20, 100 }, { 5, 25, 100 } };
    /// <summary>
    /// Level rewards are the same for every achievement: level 1 gives 20, level 2 gives 50 and
    /// level 3 gives 100.
    /// </summary>
    int[] rewards = { 20, 50, 100 };

    public static Achievements Instance { get { return instance; } }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Built on first use, after Game's Start has picked the language.
    /// </summary>
    public List<Achievement> ListAchievements
    {
        get
        {
            if (listAchievements == null)
            {
                listAchievements = new List<Achievement>();
                for (int id = 1; id <= 8; id++)
                {
                    Achievement achievement = new Achievement { ID = id, Name = Language.Instance.AchievementName(id),
                        Description = Language.Instance.AchievementDesc(id), Levels = new List<LevelAchievement>() };
                    for (int number = 1; number <= 3; number++)
                        achievement.Levels.Add(new LevelAchievement { Number = number, Requirement = requirements[id - 1, number - 1], Reward = rewards[number - 1] });
                    listAchievements.Add(achievement);
                }
            }
            return listAchievements;
        }
    }

    public void UpdateProgress(AchievementType type)
    {
        UpdateProgress(new int[] { (int)type });
    }

    /// <summary>
    /// Achievement 6 counts Game.LastIncome, the others count 1. Saving is left to the caller.
    /// </summary>
    public void UpdateProgress(int[] ids)
    {
        foreach (int id in ids)
        {
            Achievement achievement = ListAchievements.Find(item => item.ID == id);
            ProgressAcheivement progress = Game.Instance.GetProgressAcheivement(achievement);
            progress.progress += id == 6 ? Game.Instance.LastIncome : 1;

            foreach (PrAchLevel level in progress.levels)
            {
                // Completed levels are skipped, so each level fires only once. One increase can
                // complete several levels at once, each with its own message. For example,
                // achievement 6 going from 0 to 600 passes both 100 and 500.
                if (level.isComplited || progress.progress < achievement.Levels.Find(item => item.Number == level.number).Requirement) continue;

                level.isComplited = true;
                Audio.PlaySound("Achievement");
                Messager.Instance.ShowMessage(Language.Instance.TITLE_ACHIEVEMENTS, Language.Instance.NewAchivement(achievement.Name),
                    new List<ButtonForMessager>() { new ButtonForMessager() { title = Language.Instance.BUTTON_OK, action = Messager.Instance.CloseMessager } });
            }
        }
    }
}
