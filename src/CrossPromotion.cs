/*
 * Fills a set of promo buttons with other games and keeps their list current. Start first loads a
 * bundled list and its images from Resources and puts them on the serialized button objects. It
 * then starts a coroutine that fetches the list from the server and caches each image under
 * persistent data. The coroutine replaces crossPromos only once every image has a sprite, then
 * sets the static Loaded flag. The static Instance is set in Awake, and every button's click
 * listener calls it to open the store page.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class CrossPromotion : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all instances; only this class sets it, and only to true, which
    /// ends the download loop.
    /// </summary>
    static bool loaded;
    static CrossPromotion instance = null;
    /// <summary>
    /// Round-robin position in crossPromos, kept between calls so the next call picks up where the
    /// last one stopped.
    /// </summary>
    int index = 0;
    public List<CrossPromo> crossPromos;

    [SerializeField]
    List<GameObject> crossPromosObjects;

    #region property

    public static CrossPromotion Instance
    {
        get { return instance; }
    }

    public static bool Loaded
    {
        get { return loaded; }
    }

    #endregion property

    #region Unity Functions

    private void Awake()
    {
        // Only the first instance is stored; later ones still run Start but can't be reached
        // through Instance.
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // Must run before the buttons are filled, because SetCrossPromotionInObjects returns at
        // once on an empty list.
        LoadPromoFromResources();

        SetCrossPromotionInObjects(crossPromosObjects);

        StartCoroutine(load());
    }

    #endregion Unity Functions

    /// <summary>
    /// The first object gets the first promo flagged boost; the others take promos in turn,
    /// skipping the boost index and wrapping at the end. Example: 3 promos, boost at 1, index 0, 3
    /// objects. Object 1 gets promo 1. Object 2 gets promo 0 and index becomes 1. For object 3,
    /// index equals boost, so it moves to 2, takes promo 2 and index becomes 3, which wraps to 0 on
    /// the next call.
    /// </summary>
    public void SetCrossPromotionInObjects(List<GameObject> crossPromosObjects)
    {
        if (crossPromos.Count == 0)
            return;

        bool first = true;

        foreach (GameObject go in crossPromosObjects)
        {
            // index++ below can leave index equal to Count, so it is wrapped here before use.
            if (index >= crossPromos.Count)
            {
                index = 0;
            }

            CrossPromo crossPromo;

            int boostIdex = crossPromos.FindIndex((item) => { return item.boost; });
            if (first && boostIdex != -1)
            {
                crossPromo = crossPromos[boostIdex];
                first = false;
            }
            else
            {
                if (index == boostIdex)
                {
                    index = (index + 1) % crossPromos.Count;
                }

                crossPromo = crossPromos[index];
                index++;
            }

            // Each object needs a Button and a PanelLayer child holding Image and Text children.
            Transform panelLayer = go.transform.Find("PanelLayer");

            panelLayer.transform.Find("Image").GetComponent<Image>().sprite = crossPromo.sprite;
            panelLayer.transform.Find("Text").GetComponent<Text>().text = crossPromo.description;
            // Copied to a local so the click listener below keeps this promo's id.
            var app_id = crossPromo.app_id;

            // Clearing first stops repeated calls from stacking several listeners on one button.
            go.GetComponent<Button>().onClick.RemoveAllListeners();
            go.GetComponent<Button>().onClick.AddListener(() =>
            {
                Instance.ShowPromo(app_id);
            });
        }
    }

    IEnumerator load()
    {
        bool loading = false;
        // Keeps retrying until a full server list with all images is ready; while offline, after a
        // failed request or an incomplete list it tries again a minute later.
        while (!loaded)
        {
            if (loading || !Game.Instance.InternetСonnected)
            {
                yield return new WaitForSeconds(60);
                continue;
            }

            loading = true;

            WWWForm form = new WWWForm();
            // Posts an empty form and passes the app identifier as a query parameter.
            UnityWebRequest wwwMain = UnityWebRequest.Post(Config.UrlCrossPromotion + "?app_id=" + Application.identifier, form);
            yield return wwwMain.SendWebRequest();

            if (wwwMain.isNetworkError || wwwMain.isHttpError)
            {
                loading = false;
                Debug.Log(wwwMain.downloadHandler.text);
                wwwMain.Dispose();
                yield return new WaitForSeconds(60);
                continue;
            }
            string json = wwwMain.downloadHandler.text;
            wwwMain.Dispose();

            CrossPromoData data = JsonUtility.FromJson<CrossPromoData>(json);

            if (data != null && data.CrossPromos.Count > 0)
            {
                foreach (CrossPromo crossPromo in data.CrossPromos)
                {
                    crossPromo.loadImage = false;

                    // The cache file takes the last segment of the image URL, so two URLs with the
                    // same file name share one file.
                    string localPath = GetLocalPath(crossPromo.image);

                    if (ImageIsLoaded(localPath))
                    {
                        // An image already on disk is read through a file URL, with no network
                        // download.
                        WWW www = new WWW("file://" + localPath);
                        yield return www;

                        Texture2D texture = new Texture2D(1, 1);
                        www.LoadImageIntoTexture(texture);
                        www.Dispose();

                        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one / 2f);
                        crossPromo.sprite = sprite;
                        crossPromo.loadImage = true;
                        continue;
                    }
                    else
                    {
                        WWW www = new WWW(crossPromo.image);
                        yield return www;

                        // An error or an empty body leaves this promo's loadImage false, so the
                        // list can't be accepted this round.
                        if (!string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.text))
                        {
                            Debug.Log("Download failed");
                        }
                        else
                        {
                            if (!Directory.Exists(GetPath()))
                            {
                                Directory.CreateDirectory(GetPath());
                            }

                            File.WriteAllBytes(localPath, www.bytes);

                            Texture2D texture = new Texture2D(1, 1);
                            www.LoadImageIntoTexture(texture);
                            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one / 2f);
                            crossPromo.sprite = sprite;
                            crossPromo.loadImage = true;
                        }
                        www.Dispose();
                    }
                }

                // All or nothing: on any missing image the whole list is fetched again after a
                // minute, and images cached so far are then read from disk.
                if (data.CrossPromos.FindAll(item => item.loadImage).Count == data.CrossPromos.Count)
                {
                    crossPromos = data.CrossPromos;
                    loaded = true;
                }
            }
            loading = false;
            if (!loaded) yield return new WaitForSeconds(60);
        }
    }

    /// <summary>
    /// Resets crossPromos to empty first, so an empty bundled list leaves nothing to show. Each
    /// entry's texture is looked up in Resources by the image URL's file name without its
    /// extension.
    /// </summary>
    void LoadPromoFromResources()
    {
        TextAsset jsonTextFile = Resources.Load("CrossPromotion/content") as TextAsset;
        CrossPromoData data = JsonUtility.FromJson<CrossPromoData>(jsonTextFile.text);
        crossPromos = new List<CrossPromo>();

        if (data.CrossPromos.Count <= 0)
            return;

        foreach (CrossPromo crossPromo in data.CrossPromos)
        {
            Texture2D texture = Resources.Load("CrossPromotion/" + Path.GetFileNameWithoutExtension(crossPromo.image)) as Texture2D;

            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one / 2f);
            crossPromo.sprite = sprite;
            crossPromos.Add(crossPromo);
        }
    }

    /// <summary>
    /// Example: an image URL ending in banner.png maps to
    /// persistentDataPath/CrossPromotion/banner.png, with the folder taken from GetType().Name as
    /// in GetPath.
    /// </summary>
    public string GetLocalPath(string hrefImage)
    {
        string name = Path.GetFileName(hrefImage);
        return Application.persistentDataPath + "/" + GetType().Name + "/" + name;
    }

    public string GetPath()
    {
        return Application.persistentDataPath + "/" + GetType().Name;
    }

    public bool ImageIsLoaded(string loaclPath)
    {
        return File.Exists(loaclPath);
    }

    public void ShowPromo(string app_id)
    {
        // Opens the app's Google Play page in whatever handler the platform uses for URLs.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + app_id);
    }
}
