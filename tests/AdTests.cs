/*
 * Drives TJSDK through the bar-separated messages its plugins send back (region results, ad events
 * and log lines) and checks both the calls recorded on the fake Java plugins and what the game's
 * callbacks receive. Each test starts either from TJSDK.Instance, which the first test expects to
 * be uninitialised, or from an SDK listed by the base class helpers. Where an event is sent twice,
 * the test checks that the show's callback still fires only once. The region result decides which
 * networks start and which calls get through.
 */
using System.Collections.Generic;
using BelviNia.EvviTec.Ads;
using UnityEngine;
using Xunit;
using State = BelviNia.EvviTec.Ads.AdLocation.AdLocState;

namespace BelviNia.Tests
{
    public class AdTests : TestBase
    {
        /// <summary>
        /// Java class names of three plugins; Calls filters the recorded plugin calls by class name
        /// and method.
        /// </summary>
        const string M4399 = "com.m4399.ads.Main";
        const string Yixin = "com.yixin.ads.Main";
        const string Gdt = "com.gdt.dynamic.Main";

        [Fact]
        public void RegionResultSetsStateAndRatesAndStartsYixinOnce()
        {
            TJSDK sdk = TJSDK.Instance;
            Assert.Equal(State.UnInit, sdk.GetAdLocState());

            // The region message is a state word and then, split by bars, the banner, insert and
            // splash rates, in the order the next assert reads them.
            Send("OnADLocCallBack", "Open|0.3|0.5|0.6");

            Assert.Equal(State.Open, sdk.GetAdLocState());
            Assert.Equal(new[] { 0.3f, 0.5f, 0.6f }, new[] { AdLocation.BannerRate, AdLocation.InsertRate, AdLocation.SplashRate });
            // Opening the region starts one network's plugin at once, with its placeholder id and
            // key and a trailing "1".
            Assert.Equal(new object[] { "YOUR_YIXIN_APP_ID", "YOUR_YIXIN_APP_KEY", "1" }, Calls(Yixin, "init")[0]);

            // An unknown state word is reported as an error and ignored, so neither the state nor
            // the insert rate changes.
            Assert.Contains("[error]", Output(() => Send("OnADLocCallBack", "Blocked|1")));
            Assert.Equal(State.Open, sdk.GetAdLocState());
            Assert.Equal(0.5f, AdLocation.InsertRate);

            // A bare state with no rates sets the banner rate back to -1, and the Close does not
            // start the network a second time.
            Send("OnADLocCallBack", "Close");
            Assert.Equal(State.Close, sdk.GetAdLocState());
            Assert.Equal(-1, AdLocation.BannerRate);
            Assert.Single(Calls(Yixin, "init"));
        }

        [Theory]
        [InlineData("Open", 1)]
        [InlineData("Close", 0)]
        public void LockScreenAdStartsThreeSecondsLaterWhenOpen(string region, int started)
        {
            TJSDK sdk = TJSDK.Instance;
            Send("OnADLocCallBack", region);

            // The lock-screen plugin starts three seconds after an Open result: it has no init
            // call at 2 s of engine time and one at 3 s. A Close result starts neither it nor the
            // other network.
            EngineClock.Advance(2);
            Assert.Empty(Calls("com.dtsea.Main", "init"));
            EngineClock.Advance(1);
            Assert.Equal(started, Calls("com.dtsea.Main", "init").Count);
            Assert.Equal(started, Calls(Yixin, "init").Count);
        }

        [Fact]
        public void BannerShowsOnAReadyNetworkAndClosesIt()
        {
            TJSDK sdk = TJSDK.Instance;
            var results = new List<bool>();
            // With no region result and nothing ready, the show only logs an error and the
            // callback is not called, since the list ends up holding a single true.
            Assert.Contains("[error] 无可用横幅", Output(() => sdk.ShowBanner(results.Add)));
            Assert.DoesNotContain(AndroidJavaObject.records, r => r.method == "showBanner");

            Send("OnADLocCallBack", "Open");
            AndroidJavaObject.Answer(Yixin, "isBannerReady", true);
            Assert.True(sdk.IsBannerReady());
            sdk.ShowBanner(results.Add);
            // Two exposure events after one show still give one true.
            Send("OnADCallBack", "Banner|onADExposure");
            Send("OnADCallBack", "Banner|onADExposure");
            sdk.CloseBanner();

            Assert.Single(Calls(Yixin, "showBanner"));
            Assert.Equal(new[] { true }, results);
            Assert.Single(Calls(Yixin, "closeBanner"));
        }

        [Fact]
        public void InterstitialShowsAndReportsClosedOrNoAd()
        {
            TJSDK sdk = TJSDK.Instance;
            var results = new List<bool>();
            // Readiness is asked of the plugins: with no answer set it reads false, and the typed
            // overload asks only the named adapter.
            Assert.False(sdk.IsInsertReady());
            AndroidJavaObject.Answer(M4399, "isInsertReady", true);
            Assert.True(sdk.IsInsertReady());
            Assert.True(sdk.IsInsertReady(typeof(M4399Ads)));
            Assert.False(sdk.IsInsertReady(typeof(YixinAds)));

            sdk.ShowInsert(results.Add);
            Send("OnADCallBack", "Insert|onADClosed");
            sdk.ShowInsert(typeof(M4399Ads), results.Add);
            // A no-ad event reports false even when it carries a trailing reason; the typed show
            // reached the same plugin as the untyped one.
            Send("OnADCallBack", "Insert|onNoAD|empty");

            Assert.Equal(2, Calls(M4399, "showInsert").Count);
            Assert.Equal(new[] { true, false }, results);
        }

        [Fact]
        public void RewardedVideoGivesFalseAtOnceWhenNothingIsReady()
        {
            TJSDK sdk = TJSDK.Instance;
            var results = new List<bool>();
            // With no video ready, the callback gets false at once and no plugin is asked to show.
            sdk.ShowIncent(results.Add);
            Assert.Equal(new[] { false }, results);
            Assert.Empty(Calls(M4399, "showVideo"));

            AndroidJavaObject.Answer(M4399, "isVideoReady", true);
            sdk.ShowIncent(results.Add);
            // Complete followed by closed makes a single true, not two.
            Send("OnADCallBack", "Incent|onADComplete");
            Send("OnADCallBack", "Incent|onADClosed");
            Assert.Equal(new[] { false, true }, results);
        }

        [Fact]
        public void RewardedVideoWithNoAdFallsBackToAReadyInterstitial()
        {
            TJSDK sdk = TJSDK.Instance;
            var results = new List<bool>();
            AndroidJavaObject.Answer(M4399, "isVideoReady", true);
            AndroidJavaObject.Answer(M4399, "isInsertReady", true);

            sdk.ShowIncent(results.Add);
            // A video no-ad with an interstitial ready shows that interstitial instead, and its
            // close settles the rewarded request with true.
            Send("OnADCallBack", "Incent|onNoAD");
            Assert.Single(Calls(M4399, "showInsert"));
            Send("OnADCallBack", "Insert|onADClosed");

            Assert.Equal(new[] { true }, results);
        }

        [Fact]
        public void RewardedInterstitialShowsOnGdtAndTakesOverItsSplash()
        {
            Assert.False(TJSDK.Instance.IsIncentInsertReady());
            var sdk = Listed("Open");
            ListGdt(sdk);
            AndroidJavaObject.Answer(Gdt, "isIncentInsertReady", true);
            var results = new List<bool>();

            sdk.ShowIncentInsert(results.Add);
            Send("OnADCallBack", "IncentInsert|onADClosed");
            Send("OnADCallBack", "IncentInsert|onADClosed");
            Assert.Equal(new[] { true }, results);

            // This rewarded-video request ends up calling showIncentInsert; after a splash no-ad
            // and a rewarded-interstitial no-ad, the callback holds one false.
            sdk.ShowIncent(results.Add);
            Send("OnADCallBack", "Splash|onNoAD|timeout");
            Send("OnADCallBack", "IncentInsert|onNoAD");
            Assert.Equal(2, Calls(Gdt, "showIncentInsert").Count);
            Assert.Equal(new[] { true, false }, results);
        }

        [Fact]
        public void NativeAwakeAndRemoveAdsReachGdtOnly()
        {
            TJSDK shipped = TJSDK.Instance;
            // The shipped instance passes native, awake and remove-ad requests to no plugin.
            shipped.ShowNative();
            shipped.ShowAwake();
            shipped.RemoveAd();
            Assert.DoesNotContain(AndroidJavaObject.records, r => r.method == "showNative" || r.method == "showAwake" || r.method == "removeAd");

            var sdk = Listed("Close");
            sdk.Ads.Insert(0, new LockAds());
            ListGdt(sdk);
            // With the region closed, remove-ad does not reach the listed network.
            sdk.RemoveAd();
            Assert.Empty(Calls(Gdt, "removeAd"));

            Send("OnADLocCallBack", "Open");
            var results = new List<bool>();
            sdk.ShowNative(results.Add);
            Send("OnADCallBack", "Native|onADOpened");
            sdk.CloseNative();
            sdk.ShowAwake();
            sdk.RemoveAd();

            Assert.Equal(new[] { true }, results);
            foreach (var method in new[] { "showNative", "closeNative", "showAwake", "removeAd" })
            {
                Assert.Single(Calls(Gdt, method));
            }
        }

        [Fact]
        public void PluginLogReachesAListedTjapNetworkOnly()
        {
            var sdk = Listed(null);
            // While no TjapAds adapter is listed, a log line prints no success message; once one
            // is listed, lines carrying its tag print its name with the success or failure text.
            Assert.DoesNotContain("初始化成功", Output(() => Send("OnRecieveLog", "initSuccess")));

            sdk.Ads.Add(new TjapAds());
            Assert.Contains("TjapAds 初始化成功", Output(() => Send("OnRecieveLog", "tjap initSuccess")));
            Assert.Contains("TjapAds 初始化失败", Output(() => Send("OnRecieveLog", "tjap initFail")));
        }
    }
}
