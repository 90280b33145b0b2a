/*
 * Shares a screenshot on Android. Share starts a coroutine that renders the assigned camera into
 * an off-screen texture and writes it as a PNG in persistent storage. It then opens the system
 * share chooser with a message and that file. isProcessing stops a second capture from starting
 * until the first is done, but the analytics event in Share is sent on every call. In the editor
 * the screenshot is still written, but no share intent is built.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class NativeShare : MonoBehaviour
{
    private static NativeShare instance;
    public Camera _camera;
    public string subject, ShareMessage;
    public string url;
    bool isProcessing;
    Texture2D _screenShot;
    string screenShotPath;
    public string ScreenshotName = "Screenshot.png";

    /// <summary>
    /// The first instance to start becomes Instance; later instances leave it unchanged.
    /// </summary>
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Captures only what _camera renders, at screen size, so UI that this camera does not draw is
    /// left out.
    /// </summary>
    void DoScreenShot()
    {
        int width = Screen.width;
        int height = Screen.height;
        RenderTexture rt = new RenderTexture(width, height, 24);
        // The camera draws into the texture only for this render and is reset afterwards, so
        // normal drawing to the screen resumes.
        _camera.targetTexture = rt;
        _screenShot = new Texture2D(width, height, TextureFormat.RGB24, false);
        _camera.Render();
        // ReadPixels reads from whichever RenderTexture is active, so rt is made active before the
        // read and cleared after it.
        RenderTexture.active = rt;
        _screenShot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        _screenShot.Apply();
        _camera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        // The file name is the same each time, so every share overwrites the previous screenshot.
        screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
        byte[] bytes = _screenShot.EncodeToPNG();
        File.WriteAllBytes(screenShotPath, bytes);
        Destroy(_screenShot);
    }

    public static NativeShare Instance
    {
        get { return instance; }
    }

    public void Share()
    {
        if (!isProcessing)
            StartCoroutine(ShareScreenshot());

        // Reports the current level's image ID and level number under a "friend" key.
        var reportLevel = Game.Instance.GetLevel();
        
        AppMetrica.Instance.ReportEvent("help", new Dictionary<string, object>
        {
            {"friend", new Dictionary<string, object>
                {
                    { "image_id",  reportLevel.id},
                    { "level_id",  reportLevel.level},
                }
            }
        });
    }

    #region ANDROID CODE

    public IEnumerator ShareScreenshot()
    {
        isProcessing = true;
        // Waiting until the end of the frame lets the frame finish drawing before the capture.
        yield return new WaitForEndOfFrame();
        DoScreenShot();
        yield return new WaitForSeconds(1f);

        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + screenShotPath);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), Language.Instance.MESSAGE_SHARE_FRIEND + " " + Config.HelpFriend);

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, Language.Instance.TITLE_SHARE_FRIEND);
            currentActivity.Call("startActivity", chooser);
        }
        // Reset on both the device path and the editor path, so a later Share can capture again.
        isProcessing = false;
    }

    #endregion
}
