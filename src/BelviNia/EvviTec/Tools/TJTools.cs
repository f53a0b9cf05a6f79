/*
 * Wraps calls to the Android helper class com.tjutil.Tools behind one shared TJTools object,
 * logging each action through TJLog first. Every public method goes through the lazily built jo
 * property. QuitGame is the only method that falls back to Unity's Application.Quit when no Java
 * object could be created.
 */
using UnityEngine;

namespace BelviNia.EvviTec.Tools
{
    public class TJTools : BelviNia.Tools.TJLogger
    {
        private static TJTools instance;
        public TJTools() { }
        public static TJTools Instance
        {
            get
            {
                // Lazy singleton: the first access creates the instance and later accesses return
                // the same one.
                if (instance == null)
                {
                    instance = new TJTools();
                }
                return instance;
            }
        }

        private AndroidJavaObject _jo;
        // 调用java对象的时候寻找该对象是否调用过，如果是直接返回，否则在 new 一个实例
        private AndroidJavaObject jo
        {
            get
            {
                // Creation is retried on every access while _jo is still null, so a failed attempt
                // is not cached.
                if (_jo == null)
                {
                    try
                    {
                        _jo = new AndroidJavaObject("com.tjutil.Tools");
                    }
                    catch
                    {
                        // If the Java class cannot be constructed (for example, off Android), the
                        // failure is swallowed and the property returns null.
                        _jo = null;
                    }
                }
                return _jo;
            }
        }


        //获取语言
        public string GetLanguage()
        {
            string str = jo.Call<string>("getLanguage");
            TJLog("获取语言：" + str);
            return str;
        }

        //退出游戏
        public void QuitGame()
        {
            TJLog("退出游戏");
            // Reading jo here may trigger the construction attempt; a null result selects Unity's
            // own quit.
            if (jo != null)
            {
                jo.Call("quitGame");
            }
            else
            {
                Application.Quit();
            }
        }

        //打开app
        public void OpenApp(string packageName)
        {
            TJLog("打开应用");
            jo.Call("openApp", packageName);
        }
        //打开app
        public void OpenApp(string packageName, string activityName)
        {
            TJLog("打开应用");
            jo.Call("openApp", packageName, activityName);
        }

        //拷贝
        public void CopyString(string copy)
        {
            TJLog("拷贝文字");
            jo.Call("copyString", copy);
        }

        //打开网址
        public void OpenUrl(string url)
        {
            TJLog("打开链接");
            jo.Call("openUrl", url);
        }

        //Toast
        public void ShowToast(string msg)
        {
            TJLog("提示消息");
            jo.Call("showToast", msg);
        }
    }
}
