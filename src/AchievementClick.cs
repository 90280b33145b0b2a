/*
 * Handles a tap on an achievement entry. It finds the achievement by achieveID and marks the level
 * given by levelNumber as taken in Game's stored progress. It then adds that level's reward to the
 * game currency and has AchievementsPanel redraw the entry, which is this object's parent.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// Attach to the "Button Layer" of the achievement entry prefab.
public class AchievementClick : MonoBehaviour, IPointerClickHandler
{
    public int achieveID;
    public int levelNumber;

    public void OnPointerClick(PointerEventData eventData)
    {
        Achievement achievement = Achievements.Instance.ListAchievements.Find(item => item.ID == achieveID);

        Game.Instance.GetProgressAcheivement(achievement).levels.Find(item => item.number == levelNumber).took = true;
        Game.Instance.SetGameCurrency(Game.Instance.GameCurrency + achievement.Levels.Find(item => item.Number == levelNumber).Reward);

        AchievementsPanel.Instance.GetAchieveObject(transform.parent.gameObject, achievement);
    }
}
