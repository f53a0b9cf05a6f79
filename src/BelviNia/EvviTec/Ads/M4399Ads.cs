/*
 * Drives an Android Java ad object for banner, interstitial and rewarded video. Init creates a new
 * jo, needs key[0] for the base init and loads the interstitial and the video from key[2] and
 * key[3]. The show methods store an Action<bool> before asking jo to display. OnADCallBack
 * resolves each stored callback once from pipe-separated messages. A video with no ad hands its
 * callback to the interstitial when TJSDKBase.Instance reports one ready.
 */
using System;

namespace BelviNia.EvviTec.Ads
{
    public class M4399Ads : AdsBase
    {
        public M4399Ads()
        {

        }
        /// <summary>
        /// The keys are positional, with key[2] for the interstitial and key[3] for the video. For
        /// example, {"a", null, "c"} runs the base init and loads the interstitial but no video.
        /// </summary>
        public override void Init(params string[] key)
        {
            jo = new UnityEngine.AndroidJavaObject("com.m4399.ads.Main");
            if (key.Length > 0 && key[0] != null)
            {
                jo.Call("init", key[0]);
            }
            else
            {
                // jo already exists at this point, but without key[0] no slot is loaded.
                TJLogError("初始化错误");
                return;
            }
            if (key.Length > 1 && key[1] != null)
            {
            }
            if (key.Length > 2 && key[2] != null)
            {
                jo.Call("initInsert", key[2]);
            }
            if (key.Length > 3 && key[3] != null)
            {
                jo.Call("initVideo", key[3]);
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
        public override void ShowIncent(Action<bool> ac)
        {
            TJLog("展示激励开屏广告");
            incentCallBack = ac;
            // This plays the video slot, and its results arrive as Incent messages that resolve
            // incentCallBack.
            jo.Call("showVideo");
        }
        public override bool IsBannerReady()
        {
            return false;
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
        public override bool IsIncentReady()
        {
            TJLog("检测激励开屏状态");
            if (jo.Call<bool>("isVideoReady"))
            {
                TJLog("激励开屏加载好啦");
                return true;
            }
            else
            {
                TJLog("激励开屏没加载好");
                return false;
            }
        }
        /// <summary>
        /// Messages take the form "Kind|event[|detail]". Events that are not listed, and kinds that
        /// are not listed, are ignored.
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
                case "Incent":
                    switch (arr[1])
                    {
                        case "onADExposure":
                            TJLog("曝光开屏广告");
                            break;
                        case "onADClicked":
                            TJLog("点击开屏广告");
                            break;
                        // Complete and close both resolve true, and the one that arrives first
                        // calls and clears the callback. For example, complete followed by closed
                        // makes one true call, and the close then finds null.
                        case "onADComplete":
                            TJLog("完成视频广告");
                            if (incentCallBack != null)
                            {
                                TJLog("发放奖励");
                                incentCallBack(true);
                                incentCallBack = null;
                            }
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
                            // These two lines write to the Unity console through Debug.Log rather
                            // than through TJLog.
                            UnityEngine.Debug.Log("Noad+++++++++++");
                            if (incentCallBack != null)
                            {
                                UnityEngine.Debug.Log("null+++++++++++");
                                // When the video has no ad and an interstitial is ready, the same
                                // callback goes to TJSDKBase.Instance.ShowInsert and the result
                                // comes from that request. Otherwise the callback gets false at
                                // once. The field is cleared either way.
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
