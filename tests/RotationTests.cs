/*
 * Checks how TJSDK chooses between two ready networks for banners, interstitials and rewarded
 * videos, with no rate, rate 1 and rate 0 in the region message, by reading which plugin each show
 * call reached.
 */
using System.Collections.Generic;
using System.Linq;
using BelviNia.EvviTec.Ads;
using UnityEngine;
using Xunit;

namespace BelviNia.Tests
{
    // The picks between two ready networks: Jinli first, Yixin second, the one that the rates weigh.
    public class RotationTests : TestBase
    {
        const string Yixin = "com.yixin.ads.Main";

        /// <summary>
        /// Opens the region with the given rate suffix, puts an initialised first network in slot 0
        /// and makes the second network report ready for all three formats.
        /// </summary>
        static ListedSDK Pair(string rates)
        {
            var sdk = Listed("Open" + rates);
            var jinli = new JinliAds();
            jinli.Init("banner", "insert", "splash");
            sdk.Ads[0] = jinli;
            YixinReady(true);
            return sdk;
        }

        static void YixinReady(bool ready)
        {
            foreach (var method in new[] { "isBannerReady", "isInsertReady", "isIncentReady" })
            {
                AndroidJavaObject.Answer(Yixin, method, ready);
            }
        }

        // The network that each show reached, in order: J for Jinli, Y for Yixin.
        static string Shows(TJSDK sdk, string format, int count)
        {
            // Clearing first keeps only this run's show calls.
            AndroidJavaObject.records.Clear();
            for (int i = 0; i < count; i++)
            {
                if (format == "Banner")
                {
                    sdk.ShowBanner();
                }
                else if (format == "Insert")
                {
                    sdk.ShowInsert();
                }
                else
                {
                    sdk.ShowIncent();
                }
            }
            // Only show calls count, so closeBanner and readiness queries are left out.
            return string.Concat(AndroidJavaObject.records.Where(r => r.method.StartsWith("show")).Select(r => r.className == Yixin ? "Y" : "J"));
        }

        [Theory]
        [InlineData("Banner")]
        [InlineData("Insert")]
        [InlineData("Incent")]
        public void WithoutARateTheReadyNetworksTakeTurns(string format)
        {
            var sdk = Pair("");
            string shows = Shows(sdk, format, 5);
            // Either network may take the first pick; after that they alternate.
            Assert.True(shows == "JYJYJ" || shows == "YJYJY", shows);
            if (format == "Banner")
            {
                // Each banner after the first closes the previous one, so five shows give four
                // closes.
                Assert.Equal(4, AndroidJavaObject.records.Count(r => r.method == "closeBanner"));
            }
        }

        [Theory]
        [InlineData("Banner")]
        [InlineData("Insert")]
        [InlineData("Incent")]
        public void RateOnePicksTheSecondNetworkWhileItIsReady(string format)
        {
            var sdk = Pair("|1|1|1");
            // The first pick is dropped. With rate 1, every later pick is the second network, and
            // once that network is not ready, every pick falls to the first.
            Assert.Equal("YYYY", Shows(sdk, format, 5).Substring(1));

            YixinReady(false);
            Assert.Equal("JJJ", Shows(sdk, format, 3));
        }

        [Theory]
        [InlineData("Banner")]
        [InlineData("Insert")]
        [InlineData("Incent")]
        public void RateZeroMostlyPicksTheFirstNetwork(string format)
        {
            var sdk = Pair("|0|0|0");
            string shows = Shows(sdk, format, 41).Substring(1);
            // The picks are random, so the check is loose: fewer than half of the 40 picks after
            // the first may go to the second network.
            Assert.True(shows.Count(c => c == 'Y') < 20, shows);
        }

        [Fact]
        public void EventsGoToTheNetworkThatShowed()
        {
            var sdk = Pair("");
            var results = new List<string>();
            sdk.ShowInsert(typeof(JinliAds), r => results.Add("J" + r));
            sdk.ShowInsert(typeof(YixinAds), r => results.Add("Y" + r));
            // Each show takes over the pending event, so the first callback never fires and the
            // two closes give the second callback one true.
            Send("OnADCallBack", "Insert|onADClosed");
            Send("OnADCallBack", "Insert|onADClosed");
            Assert.Equal(new[] { "YTrue" }, results);
        }
    }
}
