/*
 * Opens one curtain cell when clicked and paid for, then updates the achievement, saves and plays
 * a sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CurtainClick : MonoBehaviour, IPointerClickHandler
{
    public int index;

    void Start()
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Level level = Game.Instance.GetLevel();

        // A failed purchase returns here, so the cell stays closed and nothing is saved.
        if (!Game.Instance.SpendMoney("BuyCell")) { return; }

        level.curtainCells[index].isOpen = true;
        // Zero scale hides the cell while its object stays active.
        gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
        level.countOpenCurtainCell++;

        Achievements.Instance.UpdateProgress(AchievementType.OpenCell);

        Game.Instance.SaveGame();
        Audio.PlaySound("OpenCell");
    }
}
