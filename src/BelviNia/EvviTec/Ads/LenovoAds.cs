/*
 * Drives an Android Java ad object for banner, interstitial and rewarded video. Init creates jo
 * once, passes it callback names, then loads slots by key position, and the show methods store an
 * Action<bool> per kind before asking jo to display. OnADCallBack parses pipe-separated messages.
 * For rewarded video it records completion in isSuccess and reports that value when the video
 * closes.
 */
using System;

namespace BelviNia.EvviTec.Ads
{
    public class LenovoAds:AdsBase
    {
        /// <summary>
        /// isSuccess carries completion from the onADComplete message to the later, separate
        /// onADClosed message.
        /// </summary>
        bool isSuccess = false;
        public LenovoAds()
        {
            
        }
        public override void Init(params string[] key)
        {
            // Creating jo, registering the callback and the base init happen once, so repeated
            // Init calls only re-send the slot loads.
            if (jo == null)
            {
                jo = new UnityEngine.AndroidJavaObject("com.lenovo.Main");
                jo.Call("setCallBack","TJSDK", "OnADCallBack");
                jo.Call("init");
            }
            // Only the array length is tested here, so a null key[0] still reaches initBanner. For
            // example, {"a", "b"} loads both the banner and the interstitial.
            if (key.Length > 0)
            {
                jo.Call("initBanner", key[0], (int)bannerPos, (int)bannerWidth);
            }
            if (key.Length > 1)
            {
                jo.Call("initInsert", key[1]);
            }
            if (key.Length > 2)
            {
            }
        }
        public override void ShowBanner(Action<bool> ac)
        {
            TJLog("展示 Banner 广告");
            bannerCallBack = ac;
            jo.Call("showBanner");
        }

        public override void CloseBanner()
        {
            TJLog("关闭 Banner 广告");
            jo.Call("closeBanner");
        }

        public override void ShowInsert(Action<bool> ac)
        {
            TJLog("展示插屏广告");
            insertCallBack = ac;
            jo.Call("showInsert");
        }
        /// <summary>
        /// Results of this request arrive as Incent messages, which resolve incentCallBack.
        /// </summary>
        public override void ShowIncent(Action<bool> ac)
        {
            TJLog("展示开屏广告");
            incentCallBack = ac;
            jo.Call("showIncent");
        }

        /// <summary>
        /// This returns true without asking jo.
        /// </summary>
        public override bool IsBannerReady()
        {
            TJLog("检测Banner状态");
            TJLog("Banner加载好啦");
            return true;
        }
        public override bool IsInsertReady()
        {
            TJLog("检测插频状态");
            var result =jo.Call<bool>("isInsertReady");
            TJLog(result?"插屏加载好啦":"插屏没加载好");
            return result;
        }
        public override bool IsIncentReady()
        {
            jo.Call<bool>("isIncentReady");
            return false;
        }
        /// <summary>
        /// Messages take the form "Kind|event". The banner resolves on exposure or no-ad, the
        /// interstitial on close or no-ad, and rewarded video on close or no-ad. Unlisted events
        /// reach a logging default, and unlisted kinds are ignored.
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
                            TJLog("收到Banner广告");
                            break;
                        case "onNoAD":
                            TJLog("无Banner广告");
                            if(bannerCallBack!=null)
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
                        case "onADClicked":
                            TJLog("点击Banner广告");
                            break;
                        case "onADClosed":
                            TJLog("关闭Banner广告");
                            break;
                        default:
                            TJLog("其它Banner回调："+arr[1]);
                            break;
                    }
                    break;
                case "Insert":
                    switch (arr[1])
                    {
                        case "onADReceive":
                            TJLog("收到插屏广告");
                            break;
                        case "onNoAD":
                            TJLog("无插屏广告");
                            if (insertCallBack != null)
                            {
                                insertCallBack(false);
                                insertCallBack = null;
                            }
                            break;
                        case "onADOpened":
                            TJLog("打开插屏广告");
                            break;
                        case "onADExposure":
                            TJLog("曝光插屏广告");
                            break;
                        case "onADClicked":
                            TJLog("点击插屏广告");
                            break;
                        case "onADClosed":
                            TJLog("关闭插屏广告");
                            if (insertCallBack != null)
                            {
                                insertCallBack(true);
                                insertCallBack = null;
                            }
                            break;
                        default:
                            TJLog("其它插屏回调：" +arr[1]);
                            break;
                    }
                    break;
                case "Incent":
                    switch (arr[1])
                    {
                        case "onADReceive":
                            TJLog("收到激励视频");
                            break;
                        case "onNoAD":
                            TJLog("无激励视频");
                            // No-ad resolves false directly and leaves isSuccess unchanged.
                            if (incentCallBack != null)
                            {
                                incentCallBack(false);
                                incentCallBack = null;
                            }                       
                            break;
                        case "onADComplete":
                            TJLog("激励视频完成");
                            // Completion is only recorded here, and the callback waits for the
                            // close message.
                            isSuccess = true;
                            break;
                        case "onADClicked":
                            TJLog("点击激励视频");
                            break;
                        case "onADClosed":
                            TJLog("关闭激励视频");
                            if (incentCallBack != null)
                            {
                                // Example: onADComplete followed by onADClosed calls the callback
                                // with true, while onADClosed alone calls it with false.
                                incentCallBack(isSuccess);
                                incentCallBack = null;
                            }
                            // The reset runs even when no callback is pending, so one video's
                            // completion never carries into the next video's result.
                            isSuccess = false;
                            break;
                        default:
                            TJLog("其它激励视频回调："+arr[1]);
                            break;
                    }
                    break;
            }
        }
    }
} 
