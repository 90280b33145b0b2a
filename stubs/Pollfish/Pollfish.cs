// Stand-in for the Pollfish survey SDK's Unity plugin.
using System;
using System.Collections;
using UnityEngine;

public static class Pollfish
{
    public static event Action<string> surveyCompletedEvent, surveyReceivedEvent;
    public static event Action surveyOpenedEvent, surveyClosedEvent, surveyNotAvailableEvent, userNotEligibleEvent;

    private const string Survey = "survey,40";
    private static string apiKey;
    private static bool open;
    private static PollfishSurvey ui;

    /// <summary>
    /// Only prints; the plugin sends its callbacks to the named object.
    /// </summary>
    public static void SetEventObjectPollfish(string name)
    {
        Console.WriteLine("[Pollfish] events go to " + name);
    }

    public static void Init(string key)
    {
        apiKey = key;
        Console.WriteLine("[Pollfish] init " + (string.IsNullOrEmpty(key) ? "without an API key: no surveys" : key));
        if (string.IsNullOrEmpty(key)) surveyNotAvailableEvent?.Invoke();
    }

    public static void ShowSurvey()
    {
        if (open) return;
        if (string.IsNullOrEmpty(apiKey))
        {
            Console.WriteLine("[Pollfish] no survey available");
            surveyNotAvailableEvent?.Invoke();
            return;
        }
        if (ui == null)
        {
            GameObject go = new GameObject("PollfishSurvey");
            UnityEngine.Object.DontDestroyOnLoad(go);
            ui = go.AddComponent<PollfishSurvey>();
        }
        open = true;
        Console.WriteLine("[Pollfish] survey received " + Survey);
        surveyReceivedEvent?.Invoke(Survey);
        Console.WriteLine("[Pollfish] survey opened");
        surveyOpenedEvent?.Invoke();
        ui.StartCoroutine(Run());
    }

    /// <summary>
    /// Every survey completes itself after five real seconds; with the SDK the user fills it in.
    /// </summary>
    private static IEnumerator Run()
    {
        yield return new WaitForSecondsRealtime(5);
        open = false;
        Console.WriteLine("[Pollfish] survey completed " + Survey);
        surveyCompletedEvent?.Invoke(Survey);
        Console.WriteLine("[Pollfish] survey closed");
        surveyClosedEvent?.Invoke();
    }

    private class PollfishSurvey : MonoBehaviour { }
}
