/// <summary>
/// The banner shown instead of the main one while the cross-promo panel is open.
/// </summary>
public class BannerInCompleted : BannerAd<BannerInCompleted>
{
    protected override string AdUnitId { get { return Config.BannerIDCompleted; } }
}
