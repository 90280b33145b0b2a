/*
 * Serializable player progress saved with GameData. It covers the current level, language choice,
 * achievement progress, play time, currency and bonus-cell state. It also holds the daily-bonus
 * streak and date that DailyBonus updates through Game.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UserData
{
    /// <summary>
    /// Levels count from 1.
    /// </summary>
    public int currentLevel = 1;
    public bool levelsLoaded;
    public bool chooseLanguage;
    public SystemLanguage lastLanguage;
    public List<ProgressAcheivement> progressAcheivements = new List<ProgressAcheivement>();
    public int playTime;
    public int bonusBuyCell;
    public string dateBonusBuyCell = string.Empty;
    public string lastRewardedDay = string.Empty;
    public int lastNumberReward;
    public int gameСurrency = -1111;
    public bool firstEnterShop = true;
    public bool showRatingQuestion = true;
}
