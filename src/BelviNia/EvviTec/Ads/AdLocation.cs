/*
 * Tracks the region-blocking state and the three ad rates the plugin reports. Init moves the state
 * from UnUse to UnInit and registers OnADLocCallBack on the "TJSDK" object as the plugin's answer
 * target. Each valid answer then replaces the state and all three rates together. The rates are
 * static, so every instance shares the last values parsed.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// Region blocking: the plugin looks the player's region up and answers
    /// "State|bannerRate|insertRate|splashRate" through TJSDK.OnADLocCallBack. The rates weigh the
    /// second network of the ad list; an absent one is -1, which means plain turns.
    /// </summary>
    public class AdLocation : BelviNia.Tools.TJLogger
    {
        public enum AdLocState { UnUse, UnInit, Open, Close, ErrorCacheAndClose }

        public static float BannerRate = -1;
        public static float InsertRate = -1;
        public static float SplashRate = -1;

        private AndroidJavaObject jo;
        private AdLocState state = AdLocState.UnUse;

        public void Init(string appKey)
        {
            state = AdLocState.UnInit;
            jo = new AndroidJavaObject("com.tjutil.AdLocation");
            jo.Call("setCallBack", "TJSDK", "OnADLocCallBack");
            jo.Call("init", appKey);
        }

        public AdLocState GetAdLocState()
        {
            return state;
        }

        public void OnADLocCallBack(string result)
        {
            TJLog("地区屏蔽回调: " + result);
            var arr = result.Split('|');
            // With a string, IsDefined matches member names case-sensitively. "open" or a numeric
            // "2" is rejected here, and the state and rates stay as they were.
            if (!Enum.IsDefined(typeof(AdLocState), arr[0]))
            {
                TJLogError("地区屏蔽状态未知: " + result);
                return;
            }
            state = (AdLocState)Enum.Parse(typeof(AdLocState), arr[0]);
            // All three rates are replaced even when absent, so an answer of just "Close" resets
            // each of them to -1.
            BannerRate = ReadRate(arr, 1);
            InsertRate = ReadRate(arr, 2);
            SplashRate = ReadRate(arr, 3);
        }

        private static float ReadRate(string[] arr, int index)
        {
            float rate;
            // Parsing uses the invariant culture so "0.3" reads the same on a device whose locale
            // uses a decimal comma. Example: "Open|0.3|0.5" gives BannerRate 0.3 and InsertRate
            // 0.5. SplashRate becomes -1 because index 3 is past the array's end.
            if (arr.Length > index && float.TryParse(arr[index], NumberStyles.Float, CultureInfo.InvariantCulture, out rate))
            {
                return rate;
            }
            return -1;
        }
    }
}
