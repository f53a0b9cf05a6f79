/*
 * Drives an Android Java object for rewarded video. Init creates jo and passes two keys,
 * ShowIncent stores the caller's Action<bool> and asks jo to play, and IsIncentReady queries jo
 * directly. OnADCallBack handles only Incent messages. It resolves the stored callback once, with
 * true for a completed video and false for an incomplete video, no ad or an error.
 */
using System;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    public class JinshanAds : AdsBase
    {
        public JinshanAds()
        {

        }
        public override void Init(params string[] key)
        {
            jo = new AndroidJavaObject("com.jinshan.Main");
            // key[0] and key[1] must both be present and non-null. Otherwise jo is still created
            // but init is never sent, as with {"a"}.
            if (key.Length > 1 && key[0] != null && key[1] != null)
            {
                jo.Call("init",key[0],key[1]);
            }
        }
        public override void ShowIncent(Action<bool> ac)
        {
            TJLog("展示激励视频");
            // A second ShowIncent before a result replaces the pending callback, and the first
            // callback is never called.
            incentCallBack = ac;
            jo.Call("showIncent");
        }
        public override bool IsIncentReady()
        {
            var result = jo.Call<bool>("isReady");
            TJLog(result ?"激励视频已加载" :"激励视频没加载好");
            return result;
        }
        public override void OnADCallBack(string str)
        {
            TJLog("广告回调: " + str);
            var arr = str.Split('|');
            switch (arr[0])
            {
                case "Incent":
                    switch (arr[1])
                    {
                        // Closing does not resolve the callback; the complete, incomplete, no-ad
                        // and error events do.
                        case "onADClosed":
                            TJLog("关闭激励视频广告");
                            break;
                        case "onADComplete":
                            TJLog("完成激励视频广告");
                            if (incentCallBack != null)
                            {
                                incentCallBack(true);
                                incentCallBack = null;
                            }
                            break;
                        case "onADIncomplete":
                            TJLog("未完成激励视频广告");
                            if (incentCallBack != null)
                            {
                                incentCallBack(false);
                                incentCallBack = null;
                            }
                            break;
                        case "onNoAD":
                            // The no-ad and error messages read arr[2], so they must carry a third
                            // field.
                            TJLog("无激励视频广告："+arr[2]);
                            if (incentCallBack != null)
                            {
                                incentCallBack(false);
                                incentCallBack = null;
                            }
                            break;
                        case "onADError":
                            TJLog("激励视频广告加载错误："+arr[2]);
                            if (incentCallBack != null)
                            {
                                incentCallBack(false);
                                incentCallBack = null;
                            }
                            break;
                        // Other Incent events only log, and messages of any other kind are
                        // ignored.
                        default:
                            TJLog("其它激励视频回调：" + arr[1]);
                            break;
                    }
                    break;
            }
        }
    }
} 
