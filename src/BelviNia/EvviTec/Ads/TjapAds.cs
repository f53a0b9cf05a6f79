namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// A network with no formats of its own here; it takes AdsBase's defaults.
    /// </summary>
    public class TjapAds : AdsBase
    {
    }
}
