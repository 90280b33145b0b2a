/*
 * Keeps a time string taken from a server and schedules when interstitial ads may start.
 * StartTimer runs two coroutines. The first polls the time address every five minutes, waits in
 * five-second steps while offline, and keeps the last successful body in NowDateTime. The second
 * waits until Params exists, then waits its interstitial period, and calls Interstatial.CanShow
 * once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class Timer : MonoBehaviour
{
    private static Timer instance;
    /// <summary>
    /// Stays empty until the first successful response; a failed request keeps the previous value.
    /// </summary>
    private string nowDateTime = string.Empty;

    public static Timer Instance {
        get {
            if( instance == null ) {
                instance = new GameObject("Timer").AddComponent<Timer>();
            }

            return instance;
        }
    }
    
    public string NowDateTime {
        get {
            return nowDateTime;
        }
    }

    /// <summary>
    /// Each call starts another pair of coroutines alongside any that are already running.
    /// </summary>
    public void StartTimer() {
        StartCoroutine(GetTime());
        StartCoroutine(ShowInterstatial());
    }

    private IEnumerator GetTime() {
        while( true ) {
            while( !Game.Instance.InternetСonnected ) {
                yield return new WaitForSeconds(5);
            }

            UnityWebRequest www = UnityWebRequest.Post(Config.GetTimeUrl, string.Empty);
            yield return www.SendWebRequest();
            
            if( www.isNetworkError || www.isHttpError ) {
                Debug.Log("Timer: " + www.error);
                Debug.Log("Timer: " + www.downloadHandler.text);
            }
            else {
                nowDateTime = www.downloadHandler.text;
            }
            www.Dispose();

            yield return new WaitForSeconds(300);
        }
    }

    private IEnumerator ShowInterstatial() {
        while( Params.Instance == null ) {
            yield return new WaitForSeconds(1);
        }

        yield return new WaitForSeconds(Params.Instance.PeriodicityShowInterstatial);

        Interstatial.Instance.CanShow();
    }
}
