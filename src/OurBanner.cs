using UnityEngine;
using UnityEngine.UI;

public class OurBanner : MonoBehaviour
{
    public GameObject BannerText;

    // Start is called before the first frame update
    void Start()
    {
        // Sets the banner caption from the current language table once, at start.
        Game.SetTextField(BannerText, Language.Instance.TITLE_BANNER);
    }
}
