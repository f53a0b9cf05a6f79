using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelviNia.EvviTec.Ads;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelviNia.Tests
{
    /// <summary>
    /// Each test starts on a fresh engine and device: the SDK's game objects are destroyed, the
    /// plugin records, answers and notifications cleared.
    /// </summary>
    public abstract class TestBase
    {
        protected TestBase()
        {
            foreach (var name in new[] { "TJSDK", "TJUmengShare", "LocalPush" })
            {
                Destroy(name);
            }
            AndroidJavaObject.Reset();
            UnityEngine.iOS.NotificationServices.CancelAllLocalNotifications();
        }

        protected static void Destroy(string name)
        {
            var obj = GameObject.Find(name);
            if (obj != null)
            {
                UnityEngine.Object.Destroy(obj);
            }
        }

        // Arguments of each call of that plugin method, in order.
        protected static List<object[]> Calls(string className, string method)
        {
            return AndroidJavaObject.records.Where(r => r.className == className && r.method == method).Select(r => r.args).ToList();
        }

        // Each later call of that plugin as "method:arg,arg".
        protected static List<string> Log(string className)
        {
            return AndroidJavaObject.records.Where(r => r.className == className && r.method != "new").Select(r => r.method + ":" + string.Join(",", r.args)).ToList();
        }

        protected static void Send(string method, string text)
        {
            GameObject.Find("TJSDK").SendMessage(method, text);
        }

        // What the SDK logs while act runs; error lines start with "[error]".
        protected static string Output(Action act)
        {
            var outWas = Console.Out;
            var errorWas = Console.Error;
            var log = new StringWriter();
            Console.SetOut(log);
            Console.SetError(log);
            try
            {
                act();
            }
            finally
            {
                Console.SetOut(outWas);
                Console.SetError(errorWas);
            }
            return log.ToString();
        }

        // The shipped SDK lists no GDT or Tjap network; this one lets a test list its own, and
        // TJSDK.Instance finds it in the scene. region, when given, is the lookup's answer.
        protected class ListedSDK : TJSDK
        {
            public List<AdsBase> Ads { get { return adsList; } }
        }

        protected static ListedSDK Listed(string region)
        {
            Destroy("TJSDK");
            var sdk = new GameObject("TJSDK").AddComponent<ListedSDK>();
            Assert.Same(sdk, TJSDK.Instance);
            if (region != null)
            {
                Send("OnADLocCallBack", region);
            }
            return sdk;
        }

        // The GDT adapter as a game lists it: app id, banner, interstitial and splash slots.
        protected static GdtAds ListGdt(ListedSDK sdk)
        {
            var gdt = new GdtAds();
            gdt.Init("gdt-app", "gdt-banner", "gdt-insert", "gdt-splash");
            sdk.Ads.Add(gdt);
            return gdt;
        }
    }
}
