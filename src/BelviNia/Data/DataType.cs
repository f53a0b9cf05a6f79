/*
 * Maps SDKData field names to readable labels for printing the SDK's data. A name with no entry
 * falls back to itself. The table is built once, when the class is first used, and is only read
 * after that.
 */
using System.Collections.Generic;

namespace BelviNia.Data
{
    /// <summary>
    /// Readable labels for the fields of SDKData, used when the SDK prints its data.
    /// </summary>
    public static class DataType
    {
        /// <summary>
        /// Keys must match field names exactly, because the dictionary uses its default ordinal,
        /// case-sensitive comparison. For example, "tjappkey" misses the table and prints
        /// unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> names = new Dictionary<string, string>
        {
            {"TjAppKey", "地区屏蔽Key"},
            {"BuglyAppID", "Bugly AppID"},
            {"UMENG_APPKEY", "友盟Key"},
            {"TalkingDataKey", "TalkingData Key"},
            {"ReyunKey", "热云Key"},
            {"M4399Key", "4399 Key"},
            {"AppName", "应用名称"},
            {"M4399AdsAppId", "4399广告AppID"},
            {"M4399AdsBannerKey", "4399横幅广告Key"},
            {"M4399AdsInsertKey", "4399插屏广告Key"},
            {"M4399AdsSplashKey", "4399开屏广告Key"},
            {"GdtAppId", "广点通AppID"},
            {"GdtBannerKey", "广点通横幅广告Key"},
            {"GdtInsertKey", "广点通插屏广告Key"},
            {"GdtIncentInsertKey", "广点通激励插屏广告Key"},
            {"GdtSplashKey", "广点通开屏广告Key"},
            {"AwakeTime", "唤醒时间"},
            {"WeixinKey", "微信Key"},
            {"WeixinSecret", "微信Secret"},
            {"QqKey", "QQ Key"},
            {"QqSecret", "QQ Secret"},
            {"SinaKey", "新浪Key"},
            {"SinaSecret", "新浪Secret"},
            {"SharePath", "分享地址"},
            {"YixinAppId", "移信AppID"},
            {"YixinSecretKey", "移信Key"},
            {"YixinChannel", "移信渠道"},
            {"DtseaSlotId", "锁屏广告位ID"},
            {"ChannelId", "广告渠道ID"}
        };

        /// <summary>
        /// Returns the label, or the name itself when it is not listed. A null fieldName makes
        /// TryGetValue throw ArgumentNullException.
        /// </summary>
        public static string GetDataTypeName(string fieldName)
        {
            string name;
            return names.TryGetValue(fieldName, out name) ? name : fieldName;
        }
    }
}
