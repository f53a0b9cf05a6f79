/*
 * Wraps the Yixin plugin for banner, interstitial and rewarded video. Init creates the plugin
 * object and sets up the banner with the current position and width. Each Show* stores the
 * caller's callback in its AdsBase field and asks the plugin to show. Results come back as
 * "Format|event" text to OnADCallBack, which calls the stored callback once and then clears it.
 * The readiness checks tolerate a missing plugin object, but the Show and Close calls need a
 * successful Init first.
 */
using System;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// Adapter over the Yixin plugin; Init needs key[0] app id, key[1] app key and key[2] channel.
    /// It is listed before its Init, so every readiness check answers false while jo is null.
    /// </summary>
    public class YixinAds : AdsBase
    {
        /// <summary>
        /// Field defaults leave bannerPos at up and bannerWidth at wrap until SetBannerPos changes
        /// them.
        /// </summary>
        public YixinAds()
        {

        }
        public override void Init(params string[] key)
        {
            // All three keys must be present and non-null, though an empty string passes.
            // Otherwise only an error is logged, and jo keeps its previous value.
            if (key.Length > 2 && key[0] != null && key[1] != null && key[2] != null)
            {
                jo = new AndroidJavaObject("com.yixin.ads.Main");
                jo.Call("init", key[0], key[1], key[2]);
                // The enums go over as ints: up is 0, down is 1 and wrap is 0. A SetBannerPos call
                // after this point does not change the banner already set up.
                jo.Call("initBanner", (int)bannerPos, (int)bannerWidth);
            }
            else
            {
                TJLogError("初始化错误");
            }
        }

        public override void ShowBanner(Action<bool> ac)
        {
            TJLog("展示Banner广告");
            // A second ShowBanner before the first is answered replaces the stored callback, so
            // only the latest caller hears the result.
            bannerCallBack = ac;
            jo.Call("showBanner");
        }
        public override void CloseBanner()
        {
            TJLog("关闭Banner广告");
            jo.Call("closeBanner");
        }
        public override void ShowInsert(Action<bool> ac)
        {
            TJLog("展示插屏广告");
            insertCallBack = ac;
            jo.Call("showInsert");
        }
        public override void ShowIncent(Action<bool> ac)
        {
            TJLog("展示激励视频广告");
            incentCallBack = ac;
            jo.Call("showIncent");
        }
        public override bool IsBannerReady()
        {
            // The null check short-circuits, so before Init this returns false without calling the
            // plugin.
            var result = jo != null && jo.Call<bool>("isBannerReady");
            TJLog(result ? "Banner加载好啦" : "Banner没加载好");
            return result;
        }
        public override bool IsInsertReady()
        {
            var result = jo != null && jo.Call<bool>("isInsertReady");
            TJLog(result ? "插屏加载好啦" : "插屏没加载好");
            return result;
        }
        public override bool IsIncentReady()
        {
            var result = jo != null && jo.Call<bool>("isIncentReady");
            TJLog(result ? "激励视频加载好啦" : "激励视频没加载好");
            return result;
        }
        public override void OnADCallBack(string str)
        {
            TJLog("广告回调: " + str);
            var arr = str.Split('|');
            // Only arr[0] and arr[1] are read. A Banner, Insert or Incent answer without a '|' has
            // one element, so reading arr[1] throws IndexOutOfRangeException. Any other first word
            // matches no case and is ignored.
            switch (arr[0])
            {
                case "Banner":
                    switch (arr[1])
                    {
                        case "onNoAD":
                            TJLog("无Banner广告");
                            if (bannerCallBack != null)
                            {
                                bannerCallBack(false);
                                bannerCallBack = null;
                            }
                            break;
                        // For a banner, success means its first exposure. Later exposures find the
                        // callback already cleared and only log.
                        case "onADExposure":
                            TJLog("曝光Banner广告");
                            if (bannerCallBack != null)
                            {
                                bannerCallBack(true);
                                bannerCallBack = null;
                            }
                            break;
                        default:
                            TJLog("其它Banner回调：" + arr[1]);
                            break;
                    }
                    break;
                case "Insert":
                    switch (arr[1])
                    {
                        case "onNoAD":
                            TJLog("无插屏广告");
                            if (insertCallBack != null)
                            {
                                insertCallBack(false);
                                insertCallBack = null;
                            }
                            break;
                        // Closing counts as success for an interstitial. For example,
                        // "Insert|onADClosed" calls the ShowInsert callback with true.
                        case "onADClosed":
                            TJLog("关闭插屏广告");
                            if (insertCallBack != null)
                            {
                                insertCallBack(true);
                                insertCallBack = null;
                            }
                            break;
                        default:
                            TJLog("其它插屏回调：" + arr[1]);
                            break;
                    }
                    break;
                case "Incent":
                    switch (arr[1])
                    {
                        case "onADComplete":
                            TJLog("完成激励视频广告");
                            if (incentCallBack != null)
                            {
                                incentCallBack(true);
                                incentCallBack = null;
                            }
                            break;
                        // An unfinished view and a missing ad both report false, so the bool alone
                        // cannot tell them apart.
                        case "onADIncomplete":
                        case "onNoAD":
                            TJLog("激励视频未完成或无广告：" + arr[1]);
                            if (incentCallBack != null)
                            {
                                incentCallBack(false);
                                incentCallBack = null;
                            }
                            break;
                        // Other rewarded-video events only log and leave the callback waiting for
                        // a final answer.
                        default:
                            TJLog("其它激励视频回调：" + arr[1]);
                            break;
                    }
                    break;
            }
        }
    }
}
