/*
 * Runs the daily bonus. An indicator lights while the player is past Config.levelForAvailableBonus
 * and today is not yet rewarded. CheckReward fills the day panel and marks the next day.
 * TakeReward pays that day's coins, records the day and saves. The streak lives in Game.Instance:
 * the day shown and paid is always LastNumberReward plus one. Both CheckReward and TakeReward
 * recheck availability, so either does nothing once today is taken.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyBonus : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance is null until this object wakes, and the last DailyBonus to wake
    /// replaces any earlier one.
    /// </summary>
    static DailyBonus instance;

    public GameObject indicator;
    public GameObject panel;
    public GameObject title;
    public List<GameObject> days;

    [SerializeField]
    [Tooltip("Награда в монетах за дни 1-7")]
    int[] rewards = { 10, 20, 30, 40, 50, 75, 100 };
    [SerializeField]
    [Tooltip("Цена ячейки до полуночи после получения бонуса")]
    int bonusCellPrice = 1;

    public static DailyBonus Instance { get { return instance; } }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// ToDayIsRewarded is read before LastNumberReward, since it fills the last rewarded day on
    /// first use.
    /// </summary>
    bool BonusAvailable
    {
        get { return Game.Instance.GetCurrentLevel() > Config.levelForAvailableBonus && !Game.Instance.ToDayIsRewarded; }
    }

    public void CheckBonusAvailable()
    {
        indicator.SetActive(BonusAvailable);
    }

    public void DisabledBonusAvailable()
    {
        indicator.SetActive(false);
    }

    public void CheckReward()
    {
        if (!BonusAvailable) return;

        // For example, LastNumberReward 2 gives today 3, so the third day's Today child is shown.
        int today = Game.Instance.LastNumberReward + 1;

        Game.SetTextField(title, Language.Instance.TITLE_DAILI_BONUS);
        for (int i = 0; i < days.Count; i++)
        {
            // Each day object needs children named Title, Reward and Today, because Transform.Find
            // returns null for a missing child.
            Game.SetTextField(days[i].transform.Find("Title").gameObject, Language.Instance.TITLE_DAY + " " + (i + 1));
            Game.SetTextField(days[i].transform.Find("Reward").gameObject, rewards[i].ToString());
            // Only the one day equal to today gets its Today marker; all the others are switched
            // off.
            days[i].transform.Find("Today").gameObject.SetActive(i + 1 == today);
        }

        panel.SetActive(true);
    }

    public void TakeReward()
    {
        if (!BonusAvailable) return;

        int today = Game.Instance.LastNumberReward + 1;

        // With today 3 this adds rewards[2], which is 30 with the default table.
        Game.Instance.SetGameCurrency(Game.Instance.GameCurrency + rewards[today - 1], false);
        Game.Instance.BonusBuyCell = bonusCellPrice;
        // The day number and the rewarded date are set before SaveGame, so the save already holds
        // them and BonusAvailable turns false.
        Game.Instance.LastNumberReward = today;
        Game.Instance.SetLastRewardedDay();
        Game.Instance.SaveGame();

        panel.SetActive(false);
        indicator.SetActive(false);
    }
}
