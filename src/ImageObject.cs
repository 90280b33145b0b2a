/*
 * Loads level images into UI Image components and caches them in the app's persistent data folder,
 * named after the last segment of the image address. loadSpriteToObject shows the cached file if
 * there is one. Otherwise it downloads the image, saves it and shows it; offline, it leaves the
 * image as it is. LoadAndSave only downloads and writes the file, retrying each minute while the
 * download can't be read as a texture. It then marks the level loaded, saves the game and can go
 * on to load the level. Two static flags, read through IsReady and IsLoading, report whether these
 * loads are running.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ImageObject : MonoBehaviour
{
    private static ImageObject instance = null;
    [SerializeField] private string URL;
    
    private static bool onloadImage = false;
    private static bool isSave = false;

    public static ImageObject Instance {
        get {
            
            // With no instance yet, a new GameObject carrying this component is made, so this
            // getter does not return null.
            if( instance == null ) {
                instance = new GameObject("ImageObject").AddComponent<ImageObject>();
            }
            
            return instance;
        }
    }
    
    void Start()
    {
        // Start overwrites the static reference, so the last instance to start is the one that
        // Instance returns.
        instance = this;
    }

    void OnDestroy()
    {
        // Loads still running stop with this object, so their flags are cleared for the next one.
        onloadImage = false;
        isSave = false;
    }
    
    public void loadSpriteToObject( Level level, GameObject target ) {
        loadSpriteImage(level, target);
    }

    private void loadSpriteImage( Level level, GameObject target ) {
        // A request made while another display load is running is dropped, not queued, so its
        // target keeps its current sprite.
        if( onloadImage ) return;
        StartCoroutine(loadSpriteImageHelper(level, target));
    }

    private IEnumerator loadSpriteImageHelper( Level level, GameObject target ) {

        onloadImage = true;

        string localPath = GetLocalPath(level.image);

        if( ImageIsLoaded(localPath) ) {
            URL = "file://" + localPath;

            WWW www = new WWW(URL);
            yield return www;

            // The 1×1 size is only a starting size; LoadImageIntoTexture resizes the texture to
            // the image's own dimensions.
            Texture2D texture = new Texture2D(1, 1);
            www.LoadImageIntoTexture(texture);
            www.Dispose();

            // A pivot of Vector2.one / 2 puts the sprite's pivot at its centre.
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one / 2);

            target.GetComponent<Image>().sprite = sprite;
        }
        else if( !Game.Instance.InternetСonnected ) {
            // Offline with no cached copy, the target's sprite is left unchanged, but the scale
            // reset and the flag clear below still run.
            yield return null;
        }
        else {
            WWW www = new WWW(level.image);
            yield return www;

            // An error response or an empty body counts as a failed download and nothing is cached.
            if( !string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.text) ) {
                Debug.Log("Download failed");
            }
            else {
                // Writes the response bytes exactly as the server sent them, whereas
                // LoadAndSaveBackground re-encodes the image as PNG.
                File.WriteAllBytes(localPath, www.bytes);

                Texture2D texture = new Texture2D(1, 1);
                www.LoadImageIntoTexture(texture);
                Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one / 2);

                target.GetComponent<Image>().sprite = sprite;
            }
            www.Dispose();
        }

        // Reached on every path, including a failed download, so onloadImage is always released.
        target.transform.localScale = new Vector3(1, 1, 1);
        onloadImage = false;
    }

    public static bool IsReady {
        get {
            return !onloadImage;
        }
    }

    public void LoadAndSave( Level level, bool loadLevel = false ) {

        if( level == null ) return;

        if( Game.Instance.InternetСonnected ) {
            StartCoroutine(LoadAndSaveBackground(level, loadLevel));
        }
        else {
           Messager.Instance.ShowMessage("LoadLevel");
        }
    }
    
    private IEnumerator LoadAndSaveBackground(Level level, bool loadLevel) {

        string loaclPath = GetLocalPath(level.image);

        bool retry;
        do {
            retry = false;

            // An image that is already cached skips the download, and the level is marked loaded
            // straight away.
            if( !ImageIsLoaded(loaclPath) ) {

                isSave = true;
                using( UnityWebRequest www = UnityWebRequestTexture.GetTexture(level.image) ) {

                    yield return www.SendWebRequest();
                    // After a network error, retry stays false, so the loop ends and the steps
                    // below still run.
                    if( www.isNetworkError ) {
                        Debug.Log(www.error);
                    }
                    else {
                        try {
                            Texture2D texture = DownloadHandlerTexture.GetContent(www);

                            // Re-encoding means this path always stores a PNG, whatever format was
                            // downloaded.
                            byte[] bytes = texture.EncodeToPNG();

                            if( bytes != null ) {
                                File.WriteAllBytes(loaclPath, bytes);
                            }
                        }
                        catch( InvalidOperationException e ) {
                            Debug.Log(e);
                            retry = true;
                        }
                    }
                }
                // A download that is no usable image is asked for again a minute later.
                if( retry ) yield return new WaitForSeconds(60);
            }
        } while( retry );

        isSave = false;
        level.isLoaded = true;
        Game.Instance.SaveGame();

        if( loadLevel ) {
            Game.Instance.LoadLevel();
        }
    }

    public static bool IsLoading {
        get {
            return isSave;
        }
    }

    /// <summary>
    /// Builds the same path as GetLocalPath, so it removes the file the loaders cached. A missing
    /// file is ignored.
    /// </summary>
    public static void DeleteImage( string hrefImage ) {
        string fileName = Path.GetFileName(hrefImage);
        string path = Application.persistentDataPath + "/" + fileName;

        if( File.Exists(path) ) {
            File.Delete(path);
        }
    }

    /// <summary>
    /// Keeps only the last path segment: an address ending in "/img/42.png" maps to
    /// persistentDataPath + "/42.png". Two addresses that share a file name therefore share one
    /// cache file.
    /// </summary>
    public static string GetLocalPath( string hrefImage ) {
        string fileName = Path.GetFileName(hrefImage);
        string path = Application.persistentDataPath + "/" + fileName;

        return path;
    }

    public static bool ImageIsLoaded( string loaclPath ) {
        return File.Exists(loaclPath);
    }
}
