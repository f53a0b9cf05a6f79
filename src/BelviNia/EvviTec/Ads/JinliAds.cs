/*
 * Drives an Android Java ad object for banner, interstitial and splash ads. Init builds a new jo
 * on every call and loads each slot whose key is present, and the show methods store an
 * Action<bool> before asking jo to display. OnADCallBack parses the pipe-separated messages and
 * resolves each stored callback once. When a splash has no ad, its callback goes to the
 * interstitial if TJSDKBase.Instance reports one ready.
 */
using System;
using UnityEngine;


namespace BelviNia.EvviTec.Ads
{
    public class JinliAds : AdsBase
    {
        public JinliAds()
        {

        }
        /// <summary>
        /// The keys are positional: key[0] loads the banner, key[1] the interstitial and key[2] the
        /// splash. For example, {null, "b"} loads only the interstitial and leaves hasSplash false.
        /// </summary>
        public override void Init(params string[] key)
        {
            // jo is replaced on each call, so any earlier object is no longer reachable through
            // this instance.
            jo = new AndroidJavaObject("com.jinli.ads.Main");
            if (key.Length > 0 && key[0] != null)
            {
                jo.Call("initBanner", key[0], (int)bannerPos,(int)bannerWidth);
            }
            if (key.Length > 1 && key[1] != null)
            {
                jo.Call("initInsert", key[1]);
            }
            if (key.Length > 2 && key[2] != null)
            {
                jo.Call("initSplash", key[2]);
                // hasSplash is the only input to IsIncentReady.
                hasSplash = true;
            }
        }
        public override void ShowBanner(Action<bool> ac)
        {
            TJLog("展示Banner广告");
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
        /// <summary>
        /// ShowIncent plays the splash slot, and its result arrives as Splash events that resolve
        /// incentCallBack.
        /// </summary>
        public override void ShowIncent(Action<bool> ac)
        {
            TJLog("展示激励开屏广告");
            incentCallBack = ac;
            jo.Call("showSplash");
        }
        /// <summary>
        /// This returns true without asking jo, so a missing banner is reported only later through
        /// an onNoAD message.
        /// </summary>
        public override bool IsBannerReady()
        {
            TJLog("检测Banner状态");
            return true;
        }
        public override bool IsInsertReady()
        {
            TJLog("检测插频状态");
            return true;
        }
        public override bool IsIncentReady()
        {
            TJLog("检测激励开屏状态");
            if (hasSplash)
            {
                TJLog("激励开屏已加载");
                return true;
            }
            else
            {
                TJLog("激励开屏没加载好");
                return false;
            }
        }
        /// <summary>
        /// Messages take the form "Kind|event[|detail]". The banner resolves on exposure or no-ad,
        /// the interstitial on close or no-ad, and the splash on close or no-ad. Every other event
        /// only logs or is ignored.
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
                case "Splash":
                    switch (arr[1])
                    {
                        case "onADExposure":
                            TJLog("曝光开屏广告");
                            break;
                        case "onADClicked":
                            TJLog("点击开屏广告");
                            break;
                        case "onADClosed":
                            TJLog("关闭开屏广告");
                            if (incentCallBack != null)
                            {
                                incentCallBack(true);
                                incentCallBack = null;
                            }
                            break;
                        case "onNoAD":
                            if (incentCallBack != null)
                            {
                                // Example: a splash reports no ad while an interstitial is ready,
                                // so the same callback goes to TJSDKBase.Instance.ShowInsert and
                                // the caller's result comes from that request. If no interstitial
                                // is ready, the callback gets false at once. The field is cleared
                                // either way.
                                if (TJSDKBase.Instance.IsInsertReady())
                                    TJSDKBase.Instance.ShowInsert(incentCallBack);
                                else
                                    incentCallBack(false);
                                incentCallBack = null;
                            }
                            break;
                    }
                    break;
            }
        }
    }
} 
