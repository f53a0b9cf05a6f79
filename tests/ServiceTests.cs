/*
 * Checks the non-ad services of TJSDK and TJTools against the fake Java plugins: analytics, share,
 * sign-in, pay, quit, local notifications and the native tools, plus ConfigUtil's file reading and
 * writing. Each test calls the API and feeds back plugin messages in the bar-separated form the
 * game object receives. It then compares the recorded calls, as the method:args strings from Log,
 * and the callback results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelviNia.EvviTec.Tools;
using UnityEngine;
using UnityEngine.iOS;
using Xunit;

namespace BelviNia.Tests
{
    public class ServiceTests : TestBase
    {
        /// <summary>
        /// Java class names of the share and pay plugins.
        /// </summary>
        const string SharePlugin = "com.umeng.share.Main";
        const string PayPlugin = "com.m4399.pay.Main";

        [Fact]
        public void AnalyticsCallsReachThePluginAndDestroyingTheSdkSendsQuit()
        {
            TJSDK sdk = TJSDK.Instance;
            AndroidJavaObject.records.Clear();
            sdk.AnalyzeEvent("start");
            sdk.AnalyzeEvent("level", new Dictionary<string, string> { { "id", "3" } });
            sdk.AnalyzeEventBegin("boss");
            sdk.AnalyzeEventEnd("boss");
            sdk.AnalyzePay("6", "gold", "100");
            sdk.AnalyzeEconomy("sword", "1", "60");
            sdk.AnalyzeQuest("3", "done", "main");
            // Destroying the SDK's game object sends quitGame to the analytics plugin, after all
            // the calls made before it.
            Destroy("TJSDK");

            // A dictionary of event values reaches the plugin as a JSON object string.
            Assert.Equal(new[] { "events:start", "events:level,{\"id\":\"3\"}", "eventsBegin:boss", "eventsEnd:boss", "pay:6,gold,100", "economy:sword,1,60", "quest:3,done,main", "quitGame:" }, Log("com.tjutil.Analyze"));
        }

        [Fact]
        public void ShareCallsReachThePluginAndEachResultFiresOnce()
        {
            TJSDK sdk = TJSDK.Instance;
            AndroidJavaObject.records.Clear();
            var results = new List<bool>();
            sdk.Share("t", "c", "i.png", "u", results.Add);
            // Success twice gives one true; a fail with a reason and a cancel each give false.
            Send("OnShareCallBack", "Share|onSuccess");
            Send("OnShareCallBack", "Share|onSuccess");
            sdk.Share("t", "c", "i.png", "u", false, results.Add);
            Send("OnShareCallBack", "Share|onFail|network");
            sdk.Share(Platform.QQ, "t", "c", "i.png", "u", results.Add);
            Send("OnShareCallBack", "Share|onCancel");
            sdk.SetShare(Platform.SINA, "t2", "c2", "j.png", "u2");

            Assert.Equal(new[] { true, false, false }, results);
            // Share without a flag passes True, the platform overloads pass the platform's name,
            // and SetShare takes no callback.
            Assert.Equal(new[] { "share:t,c,i.png,u,True", "share:t,c,i.png,u,False", "shareTo:QQ,t,c,i.png,u", "setShare:SINA,t2,c2,j.png,u2" }, Log(SharePlugin));
        }

        [Fact]
        public void SignInGivesPlatformCodeAndDataFromThePlugin()
        {
            TJSDK sdk = TJSDK.Instance;
            var results = new List<string>();
            Action<string, int, Dictionary<string, string>> got = (platform, code, data) => results.Add(platform + code + string.Concat(data.Select(item => item.Key + "=" + item.Value)));

            sdk.AuthorizePlatform(Platform.WEIXIN, got);
            // Authorize passes the platform name and the game object and method that the plugin
            // answers to.
            Assert.Equal(new object[] { "WEIXIN", "TJUmengShare", "OnAuthCallBack" }, Calls(SharePlugin, "authorize")[0]);
            // The reply is platform, code and JSON data, split at the first two bars only, so a
            // bar inside a value stays; the second reply adds nothing, since each request's
            // callback fires once.
            GameObject.Find("TJUmengShare").SendMessage("OnAuthCallBack", "WEIXIN|200|{\"uid\":\"u1\",\"name\":\"a|b\"}");
            GameObject.Find("TJUmengShare").SendMessage("OnAuthCallBack", "WEIXIN|200|{}");
            sdk.DeleteAuthorizePlatform(Platform.QQ, got);
            // An empty data part gives an empty dictionary.
            GameObject.Find("TJUmengShare").SendMessage("OnAuthCallBack", "QQ|0|");
            Assert.Equal(new[] { "WEIXIN200uid=u1name=a|b", "QQ0" }, results);

            Assert.False(sdk.IsAuthorized(Platform.SINA));
            AndroidJavaObject.Answer(SharePlugin, "isAuthorized", true);
            Assert.True(sdk.IsAuthorized(Platform.SINA));
            Assert.Equal(new object[] { "SINA" }, Calls(SharePlugin, "isAuthorized")[0]);
        }

        [Fact]
        public void PayReachesThePluginAndItsResultFiresOnce()
        {
            TJSDK sdk = TJSDK.Instance;
            var results = new List<bool>();
            sdk.Pay("6", "金币", "100金币", results.Add);
            // Price, name and description reach the pay plugin in that order; success twice gives
            // one true, and a fail gives false.
            Assert.Equal(new object[] { "6", "金币", "100金币" }, Calls(PayPlugin, "pay")[0]);
            Send("OnPayCallBack", "Pay|onSuccess");
            Send("OnPayCallBack", "Pay|onSuccess");
            sdk.Pay("6", "金币", "100金币", results.Add);
            Send("OnPayCallBack", "Pay|onFail|cancelled");
            Assert.Equal(new[] { true, false }, results);
        }

        [Fact]
        public void QuitGoesThroughThePayPluginsExitDialog()
        {
            // The SDK's quit goes to the pay plugin's exitGame and not to the tools plugin's
            // quitGame.
            TJSDK.Instance.QuitGame();
            Assert.Single(Calls(PayPlugin, "exitGame"));
            Assert.Empty(Calls("com.tjutil.Tools", "quitGame"));
        }

        [Fact]
        public void LocalNotificationIsScheduledAfterItsSecondsAndCleared()
        {
            TJSDK sdk = TJSDK.Instance;
            var before = DateTime.Now;
            sdk.AddLocalNotification(60, "体力已满");
            var notification = NotificationServices.scheduledLocalNotifications.Single();
            Assert.Equal("体力已满", notification.alertBody);
            // The fire date is the current local time plus the given seconds, so it falls between
            // the two clock readings shifted by 60 s.
            Assert.InRange(notification.fireDate, before.AddSeconds(60), DateTime.Now.AddSeconds(60));

            // Removing clears every scheduled notification.
            sdk.RemoveLocalNotification();
            Assert.Empty(NotificationServices.scheduledLocalNotifications);
        }

        [Fact]
        public void NativeToolsReachTheToolsPlugin()
        {
            TJTools tools = TJTools.Instance;
            AndroidJavaObject.Answer("com.tjutil.Tools", "getLanguage", "zh");
            Assert.Equal("zh", tools.GetLanguage());
            tools.QuitGame();
            tools.OpenApp("com.a");
            tools.OpenApp("com.a", "Main");
            tools.CopyString("code");
            tools.OpenUrl("http://u");
            tools.ShowToast("hi");

            Assert.Equal(new[] { "getLanguage:", "quitGame:", "openApp:com.a", "openApp:com.a,Main", "copyString:code", "openUrl:http://u", "showToast:hi" }, Log("com.tjutil.Tools"));
            // The tools' quit only calls the plugin and does not set Application.quitAsked.
            Assert.False(Application.quitAsked);
        }

        [Fact]
        public void ConfigIsReadBackTrimmedAndEmptyContentKeepsTheOldFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            string read = "";
            // Reading a missing file logs an error and returns null.
            Assert.Contains("[error]", Output(() => read = ConfigUtil.ReadConfig(path)));
            Assert.Null(read);
            // Empty content writes no file, and null content leaves the existing file as it was.
            ConfigUtil.WriteConfig(path, "");
            Assert.False(File.Exists(path));

            ConfigUtil.WriteConfig(path, "  {\"a\":1}\n");
            // The surrounding whitespace and the newline are gone on reading back.
            Assert.Equal("{\"a\":1}", ConfigUtil.ReadConfig(path));
            ConfigUtil.WriteConfig(path, null);
            Assert.Equal("{\"a\":1}", ConfigUtil.ReadConfig(path));
            ConfigUtil.WriteConfig(path, "{\"b\":2}");
            Assert.Equal("{\"b\":2}", ConfigUtil.ReadConfig(path));
            File.Delete(path);
        }
    }
}
