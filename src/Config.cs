/// <summary>
/// Static settings read directly by other scripts.
/// </summary>
public class Config
{
    public static string BannerIDGooglePlay = "YOUR_BANNER_AD_UNIT_ID"; // id для показа баннера рекламы Google
    public static string BannerIDCompleted = "YOUR_BANNER_COMPLETED_AD_UNIT_ID"; // id для показа баннера рекламы Google, когда картинка открыта
    public static string InterstatialIDGooglePlay = "YOUR_INTERSTITIAL_AD_UNIT_ID"; // id для показа межстраничного баннера рекламы Google
    /// <summary>
    /// This ad unit is passed to LoadAd for every rewarded video request.
    /// </summary>
    public static string RewardedVideoIDGooglePlay = "YOUR_REWARDED_VIDEO_AD_UNIT_ID"; // id для показа видеорекламы Google
    public static string LevelUrl = "http://api.example/android/get-lvl-content";       //API урл для получения картинок и ответов
    public static string ReportsUrl = "http://api.example/android/save-report";        //API урл для отправки отчета и отзыва
    public static string GetTimeUrl = "http://api.example/android/time";        //API урл для получения времени
    public static string HelpFriend = "https://play.google.com/store/apps/details?id=com.example.othergame"; // ссылка на другую игру (для помощи другим разработчикам)
    public static string MoreGamesURL = "https://play.google.com/store/apps/developer?id=ExampleStudio"; //ссылка на страницу со всеми играми разработчика
    public static string UrlStartLevels = "http://api.example/android/get-start-levels";       //API ссылка на стартовые изображения
    public static string UrlCrossPromotion = "http://api.example/android/get-cross-promotion"; //API ссылка на получение информации cross promotion
    /// <summary>
    /// This ends in "id=" and is completed with Application.identifier when sharing.
    /// </summary>
    public static string ShareURLGame = "https://play.google.com/store/apps/details?id="; // ссылка на игру с целью поделиться (для социальных сетей)
    public static string FB_APP_ID = "YOUR_FACEBOOK_APP_ID";

    public static string Pollfish_API_KEY = "YOUR_POLLFISH_API_KEY"; // id для показа Pollfish

    /// <summary>
    /// Level number after which the daily bonus can be received.
    /// </summary>
    public static int levelForAvailableBonus = 5; // уровень, после которого появляется возможность получить бонус
    /// <summary>
    /// The rating question is offered on levels that are a multiple of this. Zero would make the
    /// modulo throw DivideByZeroException.
    /// </summary>
    public static int periodicityRatingQuestion = 10;
}
