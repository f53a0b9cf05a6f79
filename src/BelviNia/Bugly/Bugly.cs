using UnityEngine;

namespace BelviNia.Bugly
{
    /// <summary>
    /// Crash reporting through the plugin; it reports by itself once started.
    /// </summary>
    public class Bugly : BelviNia.Tools.TJLogger
    {
        private AndroidJavaObject jo;

        public void Init(string appId)
        {
            jo = new AndroidJavaObject("com.tjutil.Bugly");
            jo.Call("init", appId);
            TJLog("初始化Bugly完成");
        }
    }
}
