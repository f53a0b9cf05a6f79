/*
 * Creates an Android Java object on each Init and passes key[0] to its init when present; it
 * overrides nothing else.
 */
namespace BelviNia.EvviTec.Ads
{
    public class LockAds : AdsBase
    {
        public LockAds()
        {

        }
        public override void Init(params string[] key)
        {
            jo = new UnityEngine.AndroidJavaObject("com.dtsea.Main");
            if(key.Length > 0 && key[0] != null)
            {
                jo.Call("init", key[0]);
            }
        }
    }
} 
