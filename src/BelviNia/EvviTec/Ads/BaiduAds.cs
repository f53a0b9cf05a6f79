/*
 * Drives an Android Java ad object for banner and interstitial ads. Init creates jo once, passes
 * it callback names and loads each ad slot from the key array. The show methods store an
 * Action<bool> before asking jo to display, and OnADCallBack parses the pipe-separated result
 * strings to call that stored callback once, with true or false, and then clear it. Init must run
 * first, because every show, close and ready method calls jo directly.
 */
using System;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    public class BaiduAds:AdsBase
    {
        public BaiduAds()
        {

        }
        /// <summary>
        /// The keys are positional: key[0] is required for the base init, key[1] loads the banner
        /// and key[2] loads the interstitial. A missing or null entry skips that slot, so {"a",
        /// null, "c"} inits and loads the interstitial but no banner.
        /// </summary>
        public override void Init(params string[] key)
        {
            // jo is created only on the first call, so a repeated Init reuses the same object and
            // only re-sends the init and load calls.
            if (jo == null)
            {
                jo = new AndroidJavaObject("com.baidu.dynamic.Main");
                jo.Call("initLoad");
                jo.Call("setCallBack", "TJSDK", "OnADCallBack");
            }
            if (key.Length > 0 && key[0] != null)
            {
                jo.Call("init", key[0]);
            }
            else
            {
                // jo already exists at this point, but without key[0] neither the banner nor the
                // interstitial is loaded.
                TJLogError("初始化错误");
                return;
            }
            if (key.Length > 1 && key[1] != null)
            {
                jo.Call("initBanner", key[1], (int)bannerPos, (int)bannerWidth);
            }
            if (key.Length > 2 && key[2] != null)
            {
                jo.Call("initInsert", key[2]);
            }
        }

        public override void ShowBanner(Action<bool> ac)
        {
            TJLog("展示Banner广告");
            // Only one banner callback is held, so showing again before a result replaces the
            // earlier callback, which is then never invoked.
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
        public override bool IsBannerReady()
        {
            TJLog("检测Banner状态");
            if (jo.Call<bool>("isBannerReady"))
            {
                TJLog("Banner加载好啦");
                return true;
            }
            else
            {
                TJLog("Banner没加载好");
                return false;
            }
        }
        public override bool IsInsertReady()
        {
            TJLog("检测插频状态");
            if (jo.Call<bool>("isInsertReady"))
            {
                TJLog("插屏加载好啦");
                return true;
            }
            else
            {
                TJLog("插屏没加载好");
                return false;
            }
        }

        /// <summary>
        /// Messages take the form "Kind|event" with an optional third field. For each recognized
        /// kind the event part must be present, because arr[1] is read. Unlisted kinds and events
        /// fall through without any effect.
        /// </summary>
        public override void OnADCallBack(string str)
        {
            TJLog("广告回调: " + str);
            var arr = str.Split('|');
            switch (arr[0])
            {
                case "Banner":
                    switch (arr[1])
                    {
                        case "onADReceive":
                            TJLog("接收到Banner广告");
                            break;
                        case "onNoAD":
                            TJLog("无Banner广告");
                            if (bannerCallBack != null)
                            {
                                bannerCallBack(false);
                                bannerCallBack = null;
                            }
                            break;
                        case "onADExposure":
                            TJLog("曝光Banner广告");
                            if (bannerCallBack != null)
                            {
                                bannerCallBack(true);
                                bannerCallBack = null;
                            }
                            break;
                    }
                    break;
                case "Insert":
                    switch (arr[1])
                    {
                        case "onADReceive":
                            TJLog("已收到插屏广告");
                            break;
                        case "onNoAD":
                            // This no-ad message must carry a third field, because arr[2] is read
                            // for the log.
                            TJLog("无插屏广告:" + arr[2]);
                            if (insertCallBack != null)
                            {
                                insertCallBack(false);
                                insertCallBack = null;
                            }
                            break;
                        case "onADExposure":
                            // Exposure leaves the interstitial callback pending; the callback is
                            // resolved by close with true or by no-ad with false.
                            TJLog("曝光插屏广告");
                            break;
                        case "onADClosed":
                            TJLog("关闭插屏广告");
                            if (insertCallBack != null)
                            {
                                insertCallBack(true);
                                insertCallBack = null;
                            }
                            break;
                    }
                    break;
            } 
        }
    }
} 
