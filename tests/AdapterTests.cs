/*
 * Checks each ad adapter on its own against the fake Java plugins. The checks are that Init
 * creates the adapter's plugin once and hands every given key to it, and that a show settles its
 * callback exactly once on the adapter's success event. Two further tests cover an adapter whose
 * plugin waits for the region result, and one adapter's no-ad and error events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelviNia.EvviTec.Ads;
using UnityEngine;
using Xunit;

namespace BelviNia.Tests
{
    public class AdapterTests : TestBase
    {
        /// <summary>
        /// Each row holds the adapter, its plugin's Java class, the keys for Init, a show action
        /// and the event that should report success; the last two rows have no show, so only their
        /// Init is checked.
        /// </summary>
        public static IEnumerable<object[]> Adapters()
        {
            Action<AdsBase, Action<bool>> banner = (ads, cb) => ads.ShowBanner(cb);
            Action<AdsBase, Action<bool>> insert = (ads, cb) => ads.ShowInsert(cb);
            Action<AdsBase, Action<bool>> incent = (ads, cb) => ads.ShowIncent(cb);
            yield return new object[] { new BaiduAds(), "com.baidu.dynamic.Main", new[] { "app", "banner", "insert" }, insert, "Insert|onADClosed" };
            yield return new object[] { new GdtAds(), "com.gdt.dynamic.Main", new[] { "app", "banner", "insert", "splash" }, banner, "Banner|onADExposure" };
            yield return new object[] { new JinliAds(), "com.jinli.ads.Main", new[] { "banner", "insert", "splash" }, incent, "Splash|onADClosed" };
            yield return new object[] { new JinshanAds(), "com.jinshan.Main", new[] { "id", "key" }, incent, "Incent|onADComplete" };
            yield return new object[] { new LanmeiAds(), "com.lanmei.Main", new[] { "id", "key" }, incent, "Incent|onADComplete" };
            yield return new object[] { new LenovoAds(), "com.lenovo.Main", new[] { "banner", "insert" }, insert, "Insert|onADClosed" };
            yield return new object[] { new M4399Ads(), "com.m4399.ads.Main", new[] { "app", null, "insert", "video" }, incent, "Incent|onADComplete" };
            yield return new object[] { new YixinAds(), "com.yixin.ads.Main", new[] { "app", "key", "channel" }, insert, "Insert|onADClosed" };
            yield return new object[] { new LockAds(), "com.dtsea.Main", new[] { "key" }, null, null };
            yield return new object[] { new WuganAds(), "com.wugan.Main", new string[0], null, null };
        }

        // Each adapter listed alone, so the SDK routes every plugin event to it.
        [Theory]
        [MemberData(nameof(Adapters))]
        public void AdapterHandsItsKeysToItsPluginAndFiresOnce(AdsBase ads, string plugin, string[] keys, Action<AdsBase, Action<bool>> show, string success)
        {
            // The region is opened and the records cleared before Init, so a region-gated adapter
            // starts at once and only this adapter's calls are counted; the adapter then replaces
            // every listed one.
            var sdk = Listed("Open");
            AndroidJavaObject.records.Clear();
            ads.Init(keys);
            sdk.Ads.Clear();
            sdk.Ads.Add(ads);

            Assert.Single(Calls(plugin, "new"));
            Assert.Contains(AndroidJavaObject.records, r => r.className == plugin && r.method.StartsWith("init"));
            // A null key, as in one row's second slot, is passed to Init but not looked for.
            foreach (var key in keys.Where(k => k != null))
            {
                Assert.Contains(AndroidJavaObject.records, r => r.className == plugin && r.args.Contains(key));
            }
            if (show == null)
            {
                return;
            }
            var results = new List<bool>();
            show(ads, results.Add);
            // The success event is sent twice and must give one true.
            Send("OnADCallBack", success);
            Send("OnADCallBack", success);
            Assert.Equal(new[] { true }, results);
        }

        [Fact]
        public void GdtStartsOnlyOnceTheRegionOpens()
        {
            TJSDK sdk = TJSDK.Instance;
            var gdt = new GdtAds();
            // Init before any region result makes no init call and reports no banner ready, and a
            // Close result keeps it that way.
            gdt.Init("app", "banner");
            Assert.False(gdt.IsBannerReady());
            Send("OnADLocCallBack", "Close");
            Assert.False(gdt.IsBannerReady());
            Assert.Empty(Calls("com.gdt.dynamic.Main", "init"));

            Send("OnADLocCallBack", "Open");
            // Open starts the plugin with only the app key and runs initBanner once; asking
            // readiness twice starts nothing more.
            Assert.True(gdt.IsBannerReady());
            Assert.True(gdt.IsBannerReady());
            Assert.Equal(new object[] { "app" }, Calls("com.gdt.dynamic.Main", "init").Single());
            Assert.Single(Calls("com.gdt.dynamic.Main", "initBanner"));

            // Init while the region is already open starts the plugin once.
            AndroidJavaObject.records.Clear();
            new GdtAds().Init("app", "banner");
            Assert.Single(Calls("com.gdt.dynamic.Main", "init"));
            Assert.Single(Calls("com.gdt.dynamic.Main", "initBanner"));
        }

        [Fact]
        public void JinshanWithNoAdOrALoadErrorGivesFalse()
        {
            var sdk = Listed("Open");
            var jinshan = new JinshanAds();
            jinshan.Init("id", "key");
            sdk.Ads.Clear();
            sdk.Ads.Add(jinshan);
            AndroidJavaObject.Answer("com.jinshan.Main", "isReady", true);
            var results = new List<bool>();

            sdk.ShowIncent(results.Add);
            // A no-ad and a load error each give false, and the complete event after the error
            // adds no true.
            Send("OnADCallBack", "Incent|onNoAD|empty");
            sdk.ShowIncent(results.Add);
            Send("OnADCallBack", "Incent|onADError|timeout");
            Send("OnADCallBack", "Incent|onADComplete");
            Assert.Equal(new[] { false, false }, results);
        }
    }
}
