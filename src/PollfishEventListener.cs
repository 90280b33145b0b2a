/*
 * Listens for survey events from the Pollfish SDK and keeps static flags for whether a survey is
 * on the device and whether one was completed. Awake gives the SDK this object's name for native
 * messages and keeps the object across scene loads. OnEnable and OnDisable add and remove the
 * event handlers. Opening a survey hides the banner and pauses the game through Time.timeScale,
 * which Update applies every frame; closing the survey reverses both. A completed survey adds the
 * price named "SurveyCompleted" to the game currency.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PollfishEventListener : PollFish
{
    bool ispaused;
    static bool surveyCompl;

    private void Awake() {
        Pollfish.SetEventObjectPollfish(gameObject.name);
        Debug.Log("UnitySendMessage to object with name: " + gameObject.name);
        DontDestroyOnLoad(this);
    }

    // Called when the canvas transform has changed: this means wherever the anchor has changed or the position itself
    public void OnRectTransformDimensionsChange() {
        Debug.Log("PollfishDemo - OnRectTransformDimensionsChange called");
    }

    /// <summary>
    /// Writes timeScale every frame, so any other change to it is overwritten within a frame: 0
    /// while a survey is open, 1 otherwise.
    /// </summary>
    public void Update() {
    
        if (!ispaused) {
            Time.timeScale = 1f;
        }
        else if (ispaused) {
            Time.timeScale = 0f;
        }
    }

    // register to events from Pollfish native android/iOS SDK
    public void OnEnable() {
        Pollfish.surveyCompletedEvent += surveyCompleted;
        Pollfish.surveyOpenedEvent += surveyOpened;
        Pollfish.surveyClosedEvent += surveyClosed;
        Pollfish.surveyReceivedEvent += surveyReceived;
        Pollfish.surveyNotAvailableEvent += surveyNotAvailable;
        Pollfish.userNotEligibleEvent += userNotEligible;
    }

    // unregister to events from Pollfish native android/iOS SDK
    public void OnDisable() {
        Pollfish.surveyCompletedEvent -= surveyCompleted;
        Pollfish.surveyOpenedEvent -= surveyOpened;
        Pollfish.surveyClosedEvent -= surveyClosed;
        Pollfish.surveyReceivedEvent -= surveyReceived;
        Pollfish.surveyNotAvailableEvent -= surveyNotAvailable;
        Pollfish.userNotEligibleEvent -= userNotEligible;
    }

    /// <summary>
    /// The message is split on commas. Only a message with at least two parts marks the survey
    /// completed and pays the reward; anything shorter changes nothing.
    /// </summary>
    public void surveyCompleted(string playfulSurveyAndSurveyPrice) {
        char[] delimiterChars = { ',' };
        string[] parts = playfulSurveyAndSurveyPrice.Split(delimiterChars);
        if(parts.Length >= 2) {
            surveyCompl = true;
            surveyOnDevice = false;
            Game.Instance.SetGameCurrency(Game.Instance.GameCurrency + Prices.Instance.GetPrice("SurveyCompleted"), true);
        }
    }

    /// <summary>
    /// Applies the same two-part check before marking a survey as available.
    /// </summary>
    public void surveyReceived(string playfulSurveyAndSurveyPrice) {
        char[] delimiterChars = { ',' };
        string[] parts = playfulSurveyAndSurveyPrice.Split(delimiterChars);
        if (parts.Length >= 2) {
            surveyOnDevice = true;
            surveyCompl = false;
        }
    }

    public void surveyOpened() {
        Banner.Instance.HideBanner();
        ispaused = true;
        isShow = true;
    }

    public void surveyClosed() {
        Banner.Instance.ShowBanner();
        isShow = false;
        ispaused = false;
    }

    public void surveyNotAvailable() {
        surveyOnDevice = false;
        surveyCompl = false;
    }

    // surveys are available only for users with certain demographic characteristics
    public void userNotEligible() {
        surveyOnDevice = false;
        surveyCompl = false;
    }

    public static bool isSurveyCompleted() {
        return surveyCompl;
    }

    public static bool isSurveyReceived() {
        return surveyOnDevice;
    }

    /// <summary>
    /// Clears both flags in the same way that surveyNotAvailable and userNotEligible do.
    /// </summary>
    public static void resetStatus() {
        surveyOnDevice = false;
        surveyCompl = false;
    }

    /// <summary>
    /// Backs isSurveyReceived; although it is declared last, it starts as false, like surveyCompl.
    /// </summary>
    static bool surveyOnDevice = false;
}
