/*
 * Captures a camera into a PNG file and fetches the cross-promotion and starting-level lists from
 * the server. The fetched JSON and its images are written into the project's Resources folders.
 * Both fetch coroutines hand each image URL to LoadResoures, which saves it under its URL file
 * name. The CrossPromotion folder then holds content.json and image files, the layout that
 * CrossPromotion.LoadPromoFromResources reads.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

public class CustomActions : MonoBehaviour
{
    public Camera _camera;

    /// <summary>
    /// Both components are cast to int wherever used, so any fraction is dropped.
    /// </summary>
    public Vector2 size; //screenshot size
    Texture2D _screenShot;
    string screenShotPath;
    /// <summary>
    /// DoScreenShot replaces {n} with a counter.
    /// </summary>
    string ScreenshotName = "screenshot{n}.png";

    public void DoScreenShot()
    {
        // The camera renders once into an offscreen texture. ReadPixels copies from
        // RenderTexture.active, so rt must be active before the read, and the camera and active
        // target are cleared before rt is destroyed.
        RenderTexture rt = new RenderTexture((int)size.x, (int)size.y, 24);
        _camera.targetTexture = rt;
        _screenShot = new Texture2D((int)size.x, (int)size.y, TextureFormat.RGB24, false);
        _camera.Render();
        RenderTexture.active = rt;
        _screenShot.ReadPixels(new Rect(0, 0, (int)size.x, (int)size.y), 0, 0);
        _screenShot.Apply();
        _camera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rt);
        // Picks the first unused name: if screenshot0.png and screenshot1.png exist, the loop ends
        // at screenshot2.png.
        int n = 0;
        do
        {
            screenShotPath = Application.persistentDataPath + "/" + ScreenshotName.Replace("{n}", n.ToString());
            n++;
        }
        while (File.Exists(screenShotPath));
        byte[] bytes = _screenShot.EncodeToPNG();
        File.WriteAllBytes(screenShotPath, bytes);
        // The texture is freed once saved, and each call makes a new one.
        Destroy(_screenShot);
    }

    public void LoadCrossPromotion()
    {
        StartCoroutine(loadCrossPromotion());
    }

    /// <summary>
    /// A non-empty list replaces the Resources/CrossPromotion folder: the old folder is removed,
    /// then the raw JSON is written and one image download starts per entry.
    /// </summary>
    IEnumerator loadCrossPromotion()
    {
        WWWForm form = new WWWForm();
        UnityWebRequest www = UnityWebRequest.Post(Config.UrlCrossPromotion + "?app_id=" + Application.identifier, form);
        yield return www.SendWebRequest();

        if (www.isNetworkError || www.isHttpError)
        {
            Debug.Log(www.downloadHandler.text);
        }
        else
        {

            string json = www.downloadHandler.text;
            CrossPromoData data = JsonUtility.FromJson<CrossPromoData>(json);
            if (data != null && data.CrossPromos.Count > 0)
            {
                string path = Application.dataPath + "/Resources/CrossPromotion/";

                if (Directory.Exists(path))
                {
                    // Removing the folder drops images that the new list no longer names.
                    Directory.Delete(path, true);
                }

                Directory.CreateDirectory(path);
                File.WriteAllText(path + "content.json", json);

                foreach (CrossPromo crossPromo in data.CrossPromos)
                {
                    // These downloads are not awaited, so this coroutine can finish before the
                    // images are written.
                    StartCoroutine(LoadResoures(path, crossPromo.image));
                }
            }
            else
            {
                Debug.LogWarning("CrossPromotion: return empty array");
            }
        }
        www.Dispose();
    }

    public void LoadStartLevel()
    {
        StartCoroutine(loadStartLevel());
    }

    /// <summary>
    /// Same flow as loadCrossPromotion, but for the StartingLevels folder and each Level's image.
    /// </summary>
    IEnumerator loadStartLevel()
    {
        WWWForm form = new WWWForm();
        UnityWebRequest www = UnityWebRequest.Post(Config.UrlStartLevels + "?app_id=" + Application.identifier, form);
        yield return www.SendWebRequest();

        if (www.isNetworkError || www.isHttpError)
        {
            Debug.Log(www.downloadHandler.text);
        }
        else
        {
            string json = www.downloadHandler.text;
            RequestData data = JsonUtility.FromJson<RequestData>(json);
            if (data != null && data.Levels.Count > 0)
            {
                string path = Application.dataPath + "/Resources/StartingLevels/";

                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }

                Directory.CreateDirectory(path);
                File.WriteAllText(path + "content.json", json);

                foreach (Level level in data.Levels)
                {
                    StartCoroutine(LoadResoures(path, level.image));
                }
            }
            else
            {
                Debug.LogWarning("StartingLevels: return empty array");
            }
        }
        www.Dispose();
    }

    /// <summary>
    /// Downloads href as a texture, re-encodes it to PNG and saves it in path under the URL's file
    /// name. An InvalidOperationException while reading the texture or encoding it is logged and
    /// nothing is written.
    /// </summary>
    IEnumerator LoadResoures(string path, string href)
    {
        print("Image loading " + Path.GetFileName(href));
        using (UnityWebRequest wwwImage = UnityWebRequestTexture.GetTexture(href))
        {
            yield return wwwImage.SendWebRequest();

            if (wwwImage.isNetworkError)
            {
                Debug.Log(wwwImage.error);
            }
            else
            {
                try
                {
                    Texture2D texture = ((DownloadHandlerTexture)wwwImage.downloadHandler).texture;
                    var bytes = texture.EncodeToPNG();
                    if (bytes != null)
                    {
                        // The bytes are always PNG-encoded, while the file name keeps whatever
                        // extension the URL had.
                        File.WriteAllBytes(path + Path.GetFileName(href), bytes);
                        print("Image loaded " + Path.GetFileName(href));
                    }
                }
                catch (InvalidOperationException e)
                {
                    Debug.Log(e);
                }
            }
        }
    }
}
