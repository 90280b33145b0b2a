using UnityEngine;
using UnityEngine.EventSystems;

// Прикрепить этот скрипт к объекту AnimationRightAnswer на Image Level Scene
public class CompletedLevel : MonoBehaviour, IPointerClickHandler
{
    [SerializeField]
    private GameObject reportPanel;
    public static bool raitingQuestionShown = false;

    public void OnPointerClick(PointerEventData eventData)
    {
        // The rating panel opens at most once each time the completed panel is shown. It also needs
        // the game setting on and a level number that is a multiple of periodicityRatingQuestion.
        // With the value 10, that means levels 10, 20 and 30.
        if (!raitingQuestionShown && Game.Instance.ShowRaitingQuestion && Game.Instance.GetLevel().level % Config.periodicityRatingQuestion == 0)
        {
            raitingQuestionShown = true;
            Params.Instance.RatePanel.SetActive(true);
        }

        DailyBonus.Instance.CheckBonusAvailable();
        DailyBonus.Instance.CheckReward();
        Interstatial.Instance.Show();
        Audio.PlaySound("Click");
    }
}
