/*
 * Checks that the first read of TJSDK.Instance builds one scene object named TJSDK holding the
 * component, and starts each plugin with its keys, read back from the plugin call records through
 * TestBase.Calls.
 */
using BelviNia.Data;
using UnityEngine;
using Xunit;

namespace BelviNia.Tests
{
    public class StartTests : TestBase
    {
        [Fact]
        public void InstanceStartsEveryServiceWithItsKeys()
        {
            // TestBase's constructor has destroyed any earlier TJSDK object and cleared the
            // records, so this read builds a fresh SDK.
            TJSDK sdk = TJSDK.Instance;

            Assert.Same(sdk, TJSDK.Instance);
            Assert.Equal("TJSDK", sdk.name);
            Assert.Same(sdk, GameObject.Find("TJSDK").GetComponent(typeof(TJSDK)));
            // Index 0 is the first recorded call; if init was never called, the indexing throws
            // instead of comparing.
            Assert.Equal(new object[] { "m4399", SDKData.UMENG_APPKEY, SDKData.TalkingDataKey, SDKData.ReyunKey }, Calls("com.tjutil.Analyze", "init")[0]);
            Assert.Equal(new object[] { "YOUR_BUGLY_APP_ID" }, Calls("com.tjutil.Bugly", "init")[0]);
            Assert.Equal(new object[] { SDKData.TjAppKey }, Calls("com.tjutil.AdLocation", "init")[0]);
            Assert.Equal(new object[] { SDKData.UMENG_APPKEY, SDKData.WeixinKey, SDKData.WeixinSecret, SDKData.QqKey, SDKData.QqSecret, SDKData.SinaKey, SDKData.SinaSecret }, Calls("com.umeng.share.Main", "init")[0]);
            Assert.Equal(new object[] { "YOUR_4399_APP_ID" }, Calls("com.m4399.ads.Main", "init")[0]);
            Assert.Equal(new object[] { "YOUR_4399_AD_UNIT_ID_1" }, Calls("com.m4399.ads.Main", "initInsert")[0]);
            Assert.Equal(new object[] { "YOUR_4399_AD_UNIT_ID_2" }, Calls("com.m4399.ads.Main", "initVideo")[0]);
            // Only the count is checked here: exactly one call, whatever its arguments.
            Assert.Single(Calls("com.wugan.Main", "init"));
            Assert.Equal(new object[] { "YOUR_4399_PAY_GAME_ID", "保护我", "1" }, Calls("com.m4399.pay.Main", "init")[0]);
            Assert.True(sdk.hasAds && sdk.hasShare && sdk.hasPay && sdk.hasAnalyze);
        }
    }
}
