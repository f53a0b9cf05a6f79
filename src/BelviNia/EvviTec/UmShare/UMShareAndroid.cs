/*
 * Opens the share panel or shares to one platform through the plugin, keeping the caller's
 * callback until the plugin answers. Init makes the "TJSDK" object's OnShareCallBack the answer
 * target, so answers arrive through TJSDK. OnShareCallBack maps success to true and failure or
 * cancel to false, then clears the callback after one call. SetShare only sets one platform's
 * content and takes no callback.
 */
using System;
using UnityEngine;

namespace BelviNia.EvviTec.UmShare
{
    /// <summary>
    /// Share through the plugin; its result comes back as "Share|onSuccess", "Share|onFail|reason"
    /// or "Share|onCancel" through TJSDK.OnShareCallBack.
    /// </summary>
    public class UMShareAndroid : BelviNia.Tools.TJLogger
    {
        private AndroidJavaObject jo;
        private Action<bool> shareCallBack;

        //key: 友盟key, 微信key, 微信secret, QQ key, QQ secret, 新浪key, 新浪secret
        public void Init(string[] key)
        {
            jo = new AndroidJavaObject("com.umeng.share.Main");
            jo.Call("setCallBack", "TJSDK", "OnShareCallBack");
            // key is passed as the params array itself, so each of the keys listed above becomes
            // its own argument of the Java call.
            jo.Call("init", key);
        }

        public void Share(string title, string content, string imagePath, string url, Action<bool> act)
        {
            // Calls the fuller overload with isSame set to true.
            Share(title, content, imagePath, url, true, act);
        }

        //打开分享面板，isSame为false时各平台用SetShare设置的内容
        public void Share(string title, string content, string imagePath, string url, bool isSame, Action<bool> act)
        {
            TJLog("打开分享面板");
            // Replaces any callback still waiting, so an earlier share's answer goes to this
            // caller.
            shareCallBack = act;
            jo.Call("share", title, content, imagePath, url, isSame);
        }

        //分享到指定平台
        public void Share(Platform platform, string title, string content, string imagePath, string url, Action<bool> act)
        {
            TJLog("分享到平台:" + platform);
            shareCallBack = act;
            // The platform goes over as its member name, for example "WEIXIN".
            jo.Call("shareTo", platform.ToString(), title, content, imagePath, url);
        }

        //设置分享面板上某个平台的内容
        public void SetShare(Platform platform, string title, string content, string imagePath, string url)
        {
            jo.Call("setShare", platform.ToString(), title, content, imagePath, url);
        }

        public void OnShareCallBack(string str)
        {
            TJLog("分享回调: " + str);
            var arr = str.Split('|');
            // Needs at least one '|'; any other event only logs and leaves the callback waiting.
            switch (arr[1])
            {
                case "onSuccess":
                    TJLog("分享成功");
                    FireCallBack(true);
                    break;
                case "onFail":
                    TJLog("分享失败");
                    FireCallBack(false);
                    break;
                case "onCancel":
                    TJLog("取消分享");
                    FireCallBack(false);
                    break;
            }
        }

        private void FireCallBack(bool result)
        {
            if (shareCallBack != null)
            {
                shareCallBack(result);
                // Cleared after the call, so each share gets at most one answer.
                shareCallBack = null;
            }
        }
    }
}
