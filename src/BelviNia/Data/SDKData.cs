/*
 * Holds the app's service keys, ids and secrets, the ad app ids and slot keys, the share address
 * and the channel id as string constants grouped by service. Other code reads them straight from
 * the class, which keeps no state and needs no setup.
 */
using UnityEngine;

namespace BelviNia.Data
{
    /// <summary>
    /// With only const members, these values are copied into calling code when it compiles, so a
    /// changed value takes effect only after the callers are rebuilt.
    /// </summary>
    public static class SDKData
    {
        public const string TjAppKey = "YOUR_TJ_APP_KEY";
        public const string BuglyAppID = "YOUR_BUGLY_APP_ID";
        public const string UMENG_APPKEY = "YOUR_UMENG_APP_KEY";
        public const string TalkingDataKey = "YOUR_TALKINGDATA_KEY";
        public const string ReyunKey = "YOUR_REYUN_KEY";
        public const string M4399Key = "YOUR_M4399_KEY";

        public const string AppName = "保护我";

        /// <summary>
        /// App id plus banner, insert and splash slot keys for the M4399Ads placements.
        /// </summary>
        public const string M4399AdsAppId = "YOUR_M4399_ADS_APP_ID";
        public const string M4399AdsBannerKey = "";
        public const string M4399AdsInsertKey = "YOUR_M4399_ADS_INSERT_KEY";
        public const string M4399AdsSplashKey = "YOUR_M4399_ADS_SPLASH_KEY";

        /// <summary>
        /// Same layout for the Gdt group, with an extra GdtIncentInsertKey slot.
        /// </summary>
        public const string GdtAppId = "YOUR_GDT_APP_ID";
        public const string GdtBannerKey = "YOUR_GDT_BANNER_KEY";
        public const string GdtInsertKey = "YOUR_GDT_INSERT_KEY";
        public const string GdtIncentInsertKey = "YOUR_GDT_INCENT_INSERT_KEY";
        public const string GdtSplashKey = "YOUR_GDT_SPLASH_KEY";
        public const string AwakeTime = "10";

        //微信appkey
        public const string WeixinKey = "YOUR_WEIXIN_APP_KEY";
        /// <summary>
        /// Each platform below takes a key paired with its matching secret.
        /// </summary>
        public const string WeixinSecret = "YOUR_WEIXIN_SECRET";
        public const string QqKey = "YOUR_QQ_APP_KEY";
        public const string QqSecret = "YOUR_QQ_SECRET";
        public const string SinaKey = "YOUR_SINA_APP_KEY";
        public const string SinaSecret = "YOUR_SINA_SECRET";

        //分享地址
        public const string SharePath = "http://a.4399.cn/game-id-121619.html";

        public const string YixinAppId = "YOUR_YIXIN_APP_ID";
        public const string YixinSecretKey = "YOUR_YIXIN_SECRET_KEY";
        public const string YixinChannel = "1";

        public const string DtseaSlotId = "YOUR_DTSEA_SLOT_ID";

        //广告渠道id
        public const string ChannelId = "m4399";
    }
}
