using UnityEngine;

/// <summary>
/// Base of PollfishEventListener, which declares Awake and OnEnable, so the set-up is in Start.
/// </summary>
public class PollFish : MonoBehaviour
{
    private static PollFish instance;
    protected bool isShow;

    public static PollFish Instance { get { return instance; } }

    public bool IsShow { get { return isShow; } }

    private void Start()
    {
        instance = this;
        Pollfish.Init(Config.Pollfish_API_KEY);
    }

    // The shop's survey button calls this from its onClick.
    public void ShowSurvey()
    {
        Pollfish.ShowSurvey();
    }
}
