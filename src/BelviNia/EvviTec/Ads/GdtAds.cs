/*
 * Drives an Android Java ad object for banner, interstitial, rewarded interstitial, splash and
 * native ads, gated by the ad location state from TJSDKBase.Instance. Init saves the keys in mKey
 * and loads nothing until that state reads Open or ErrorCacheAndClose. CheckState, which the show,
 * close, ready-check and remove methods call, replays the saved Init the first time the state
 * allows it. The show methods store an Action<bool> per ad kind, and OnADCallBack resolves each
 * stored callback once and clears it. When a splash has no ad, its callback passes to the rewarded
 * interstitial if one is ready.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    public class GdtAds:AdsBase
    {
        /// <summary>
        /// This is a static lookup from a name to 0 or 1, shared by every instance. The collection
        /// initializer calls Add for each pair, so a duplicate key added here would throw when the
        /// type is first initialized.
        /// </summary>
        static Dictionary<string, int> AdsIncentState = new Dictionary<string, int>
        {
            //游戏命名
	        {"Chaoren",0},
            {"ChaorenOc",1},
            {"Choufengche",1},
            {"Diyangmao",0},
            {"Diyangmao2",1},
            {"Diyangmao3",0},
            {"Feiji",0},
            {"Fuben",0},
            {"Huabi",0},
            {"Jianshen",1},
            {"Jianshen2",1},
            {"Jianshen3",1},
            {"Jvqing",1},
            {"Luojisi",0},
            {"Ouya",0},
            {"PangZhong",1},
            {"Qingting",1},
            {"Qingting2",1},
            {"Shouhuanzi",1},
            {"Sjake",1},
            {"Win10",0},
            {"Win8",0},
            {"Zhiyoujia",0},
            {"ZhuangZhi",0},
            {"ZTOC",1},
            {"ZuQiu",0},
            {"ToutiaoPinche",1},
            {"Playfootball",1},
            {"Playfootball2",1},
            {"Playfootball3",1},
            {"Huaxue",1},
            {"QQIng2",1},
            {"QQIng3",1},
            {"QQIng4",1},
            {"Md",1},
            {"Md2",1},
            {"Md3",1},
            {"Md_Test",0},
            {"Md2_Test",0},
            {"Md3_Test",1},
            {"Sheshou",0},
            {"Sheshou2",0},
            {"Hollow",1},
            {"Xuangouche",1},
            {"Xuangouche2",1},
            {"Xuangouche3",1},
            {"Plane2",0},
            {"Cxgj",1},
            {"Huolidaogou",1},
            {"Plane3",1},
            {"Chouka",0},
            {"Highball",0},
            {"Cqhzzl",0},
            {"Cqhzzl2",0},               
            {"Cqhzzl3",0},
            {"Cqhzzl4",0},
            {"Cqhzzl5",0},
            {"Plane4",0},
            {"Plane5",1},
            {"Highball2",0},
            {"Highball3",0},
            {"Bzxcc",0},
            {"Plane6",0},
            {"Snakehunter",1},
            {"Goldrush",1},
            {"Batman",0},
            {"BatmanHd",1},
            {"Captainamerica",0},
            {"Doctorstrange",0},
            {"Elementaryarith",1},
            {"Guardiansofthegalaxy",0},
            {"Guardiansofthegalaxyhd",1},
            {"Guardianushd",1},
            {"Highball4",1},
            {"Highball5",1},
            {"Highball6",1},
            {"Highball7",1},
            {"Highball8",1},
            {"Highball9",1},
            {"Highball10",1},
            {"Highball11",1},
            {"Highball12",1},
            {"Magneto",0},
            {"Movinghead",1},
            {"Multinumbercompare",1},
            {"Silvershadow",0},
            {"Spider",0},
            {"Superman",0},
            {"Woodendoll",1},
            {"Wxgjlc",1},
            {"Xzmh",0},
            {"Lord",0},
            {"MagnetoHd",1},
            {"SilvershadowHd",1},
            {"SpiderHd",1},
            {"Fingercooking",1},
            {"Happybuns",1},
            {"Bigpickup",1},
            {"Zhoudama",1},
            {"Guardiansofthegalaxyequipmentpackage",0},
            {"Captainamericapackage",0},
            {"Spidermanpackage",0},
            {"Silvershadowpackage",0},
            {"Highball13",1},
            {"Highball14",1},
            {"Highball15",1},
            {"Highball16",1},
            {"Highball17",1},
            {"Highball18",1},
            {"Highball19",1},
            {"Highball20",1},
            {"Highball21",1},
            {"Highball22",1},
            {"Highball23",1},
            {"Fitness",1},
            {"BatmanPackage",0},
            {"Boyboy",1},
            {"Boywant",1},
            {"Tomandjerry",1},
            {"Zhangfengwennai",1},
            {"Steam",0},
            {"Wonderfulfarm",1}
        };

        public GdtAds()
        {
            
        }
        /// <summary>
        /// Trace of a first call with the state UnInit: mKey is saved, CheckState returns false and
        /// hasInit stays false, so nothing loads. A later ShowBanner with the state Open makes
        /// CheckState set hasInit and call Init(mKey), and that nested call does the loading.
        /// </summary>
        public override void Init(params string[] key)
        {
            // mKey is kept so that CheckState can replay Init with the same keys once the location
            // state allows it.
            mKey = key;
            // A first Init while the state already allows it is run by CheckState's deferred Init.
            bool deferred = !hasInit;
            if (!CheckState() || deferred)
            {
                return;
            }
            // Later Init calls find hasInit already true, pass straight through and re-send every
            // load call on the existing jo.
            hasInit = true;
            if (jo == null)
            {
                jo = new AndroidJavaObject("com.gdt.dynamic.Main");
                jo.Call("initLoad");
                jo.Call("setCallBack", "TJSDK", "OnADCallBack");
            }
            // key[0] is an identifier that is passed again with every slot load. key[1] loads the
            // banner, key[2] the interstitial, key[3] the splash, key[6] the native interstitial
            // and key[7] the native splash.
            if (key.Length > 0 && key[0] != null)
            {
                jo.Call("init", key[0]);
            }
            else
            {
                TJLogError("初始化错误");
                return;
            }
            if (key.Length > 1 && key[1] != null)
            {
                jo.Call("initBanner", key[0], key[1], (int)bannerPos, (int)bannerWidth);
            }
            if (key.Length > 2 && key[2] != null)
            {
                jo.Call("initInsert", key[0], key[2]);
            }
            if (key.Length > 3 && key[3] != null)
            {
                jo.Call("initSplash", key[0],key[3]);
                // hasSplash gates IsIncentReady and stays false when no splash key was supplied.
                hasSplash = true;
            }
            if (key.Length > 5 && key[5] != null)
            {
            }
            if (key.Length > 6 && key[6] != string.Empty)
            {
                jo.Call("initNativeInsert", key[0],key[6]);
            }
            if (key.Length > 7 && key[7] != string.Empty)
            {
                jo.Call("initNativeSplash", key[0], key[7]);
            }
        }

        /// <summary>
        /// Returns true only for the Open and ErrorCacheAndClose states. UnInit and Close are
        /// logged and return false, and any other state returns false without logging.
        /// </summary>
        bool CheckState()
        {
            if (TJSDKBase.Instance.GetAdLocState() == AdLocation.AdLocState.ErrorCacheAndClose || TJSDKBase.Instance.GetAdLocState() == AdLocation.AdLocState.Open)
            {
                if (!hasInit)
                {
                    // hasInit is set before the nested Init so that it computes deferred as false
                    // and its own CheckState skips this branch. In the reverse order, each nested
                    // call would re-enter Init endlessly.
                    hasInit = true;
                    // After the nested Init returns, this still returns true, and jo has been
                    // created for the caller's following jo.Call.
                    Init(mKey);
                }
                return true;
            }
            else if (TJSDKBase.Instance.GetAdLocState() == AdLocation.AdLocState.UnInit)
            {
                TJLog("AdLoc UnInit");
                return false;
            }
            else if (TJSDKBase.Instance.GetAdLocState() == AdLocation.AdLocState.Close)
            {
                TJLog("AdLoc Close");
                return false;
            }
            return false;
        }

        public override void ShowBanner(Action<bool> ac)
        {
            TJLog("展示 Banner 广告");
            if (CheckState())
            {
                bannerCallBack = ac;
                jo.Call("showBanner");
            }
            // This event is sent whether or not CheckState allowed the show. The separate
            // GdtAdShowBannerOK event in OnADCallBack marks an actual exposure.
            TJSDKBase.Instance.AnalyzeEvent("GdtAdShowBanner");
        }

        public override void CloseBanner()
        {
            TJLog("关闭 Banner 广告");
            if (CheckState())
            {
                jo.Call("closeBanner");
            }
        }

        public override void ShowInsert(Action<bool> ac)
        {
            TJLog("展示插屏广告");
            if (CheckState())
            {
                insertCallBack = ac;
            }
        }

        public override void ShowIncentInsert(Action<bool> ac)
        {
            TJLog("展示激励插屏广告");
            if (CheckState())
            {
                incentInsertCallBack = ac;
                jo.Call("showIncentInsert");
            }
        }

        public override void ShowIncent(Action<bool> ac)
        {
            TJLog("展示激励开屏广告");
            if (CheckState())
            {
                incentCallBack = ac;
                return;
            }
        }
        public override void ShowSplash(Action<bool> ac)
        {
            TJLog("展示开屏广告");
            if (CheckState())
            {
                // Splash events in OnADCallBack resolve incentCallBack, so the splash and
                // rewarded-splash requests share this one field; a second request replaces the
                // first callback.
                incentCallBack = ac;              
            }
        }

        public override void ShowNative(Action<bool> ac)
        {
            TJLog("展示原生广告");
            if (CheckState())
            {
                nativeCallBack = ac;
                jo.Call("showNative");
            }
        }

        public override void ShowAwake(Action<bool> ac)
        {
            TJLog("展示唤醒广告");
            if(CheckState())
            {
                jo.Call("showAwake");
            }
        }

        public override void CloseNative()
        {
            TJLog("关闭原生广告");
            if (CheckState())
            {
                jo.Call("closeNative");
            }
        }

        /// <summary>
        /// The result comes from CheckState alone, and jo is not asked.
        /// </summary>
        public override bool IsBannerReady()
        {
            TJLog("检测Banner状态");
            bool result=CheckState();
            TJLog(result ? "Banner加载好啦" : "Banner没加载好");
            return result;
        }
        public override bool IsInsertReady()
        {
            TJLog("检测插频状态");
            if (!CheckState())
            {
                return false;
            }
            var result = CheckState();
            TJLog(result ? "插屏已加载" : "插屏没加载好");
            return result;
        }
        public override bool IsIncentInsertReady()
        {
            TJLog("检测激励插频状态");
            if (!CheckState())
            {
                return false;
            }
            if (jo.Call<bool>("isIncentInsertReady"))
            {
                TJLog("激励插屏已加载");
                return true;
            }
            else
            {
                TJLog("激励插屏没加载好");
                return false;
            }
        }
        /// <summary>
        /// Returning true needs a splash key at Init and an allowing state. hasSplash is tested
        /// first, so while Init is still deferred, hasSplash is false and this check does not
        /// trigger the deferred Init.
        /// </summary>
        public override bool IsIncentReady()
        {
            TJLog("检测激励开屏状态");
            if (hasSplash && CheckState())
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
        /// pos and width are stored for initBanner in a later Init. Only the up or down choice is
        /// pushed to an existing jo, and any pos other than up sends false. Before jo exists
        /// nothing is sent, and a new width takes effect only on the next Init.
        /// </summary>
        public override void SetBannerPos(BannerPos pos, BannerWidth width)
        {
            bannerPos = pos;
            bannerWidth = width;
            if (pos == BannerPos.up)
            {
                if (jo != null)
                {
                    jo.Call("setBannerUp", true);
                }
            }
            else
            {
                if (jo != null)
                {
                    jo.Call("setBannerUp", false);
                }
            }
        }
        public override void RemoveAd()
        {
            TJLog("移除广告");
            if (CheckState())
            {
                jo.Call("removeAd");
            }
        }

        /// <summary>
        /// Messages take the form "Kind|event[|detail]". A terminal event calls the matching stored
        /// callback once and nulls it, so a repeated event does not call it twice. Unlisted events
        /// reach a logging default, except under Splash, and unlisted kinds are ignored.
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
                                // This event is sent only while a callback is pending, so the
                                // exposures after the first for one show request are not counted.
                                TJSDKBase.Instance.AnalyzeEvent("GdtAdShowBannerOK");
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
                            // The interstitial callback resolves true on close, not on exposure or
                            // open.
                            if (insertCallBack != null)
                            {
                                insertCallBack(true);
                                insertCallBack = null;
                            }
                            break;
                        default:
                            TJLog("其它插屏回调："+arr[1]);
                            break;
                    }
                    break;
                case "IncentInsert":
                    switch (arr[1])
                    {
                        case "onADReceive":
                            TJLog("收到激励插屏广告");
                            break;
                        case "onNoAD":
                            TJLog("无激励插屏广告");
                            if (incentInsertCallBack != null)
                            {
                                incentInsertCallBack(false);
                                incentInsertCallBack = null;
                            }
                            break;
                        case "onADOpened":
                            TJLog("打开激励插屏广告");
                            break;
                        case "onADExposure":
                            TJLog("曝光激励插屏广告");
                            break;
                        case "onADClicked":
                            TJLog("点击激励插屏广告");
                            break;
                        case "onADClosed":
                            TJLog("关闭激励插屏广告");
                            if (incentInsertCallBack != null)
                            {
                                incentInsertCallBack(true);
                                incentInsertCallBack = null;
                            }
                            break;
                        default:
                            TJLog("其它激励插屏回调："+arr[1]);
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
                            // This no-ad message must carry a third field, because arr[2] is read
                            // for the log.
                            TJLog("无开屏广告："+arr[2]);
                            if (incentCallBack != null)
                            {
                                // The same callback is passed unchanged to
                                // TJSDKBase.Instance.ShowIncentInsert, so the caller's result then
                                // comes from that request. When no rewarded interstitial is ready,
                                // the callback gets false at once. The field is cleared in both
                                // cases, so a later Splash event cannot call it again.
                                if (TJSDKBase.Instance.IsIncentInsertReady())
                                    TJSDKBase.Instance.ShowIncentInsert(incentCallBack);
                                else
                                    incentCallBack(false);
                                incentCallBack = null;
                            }
                            
                            break;
                    }
                    break;
                case "Native":
                    switch (arr[1])
                    {
                        case "onADReceive":
                            TJLog("收到原生广告");
                            break;
                        case "onNoAD":
                            TJLog("无原生广告");
                            if (nativeCallBack != null)
                            {
                                nativeCallBack(false);
                                nativeCallBack = null;
                            }
                            break;
                        case "onADOpened":
                            TJLog("打开原生广告");
                            if (nativeCallBack != null)
                            {
                                // The native callback resolves true on open. It resolves false on
                                // no-ad or error, and exposure, click and close leave it
                                // unchanged.
                                nativeCallBack(true);
                                nativeCallBack = null;
                            }
                            break;
                        case "onADExposure":
                            TJLog("曝光原生广告");
                            break;
                        case "onADClicked":
                            TJLog("点击原生广告");
                            break;
                        case "onADClosed":
                            TJLog("关闭原生广告");
                            break;
                        case "onADError":
                            // This error message must carry a third field, because arr[2] is read.
                            TJLog("原生广告错误："+arr[2]);
                            if (nativeCallBack != null)
                            {
                                nativeCallBack(false);
                                nativeCallBack = null;
                            }
                            break;
                        default:
                            TJLog("其它原生回调："+arr[1]);
                            break;
                    }
                    break;
            }
        }
    }
} 
