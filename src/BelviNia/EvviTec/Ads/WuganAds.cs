namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// Starts the plugin, which shows its ads by itself; it overrides no show or readiness
    /// methods.
    /// </summary>
    public class WuganAds : AdsBase
    {
        public override void Init(params string[] key)
        {
            jo = new UnityEngine.AndroidJavaObject("com.wugan.Main");
            jo.Call("init");
        }
    }
}
