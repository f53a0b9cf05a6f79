using System;
using System.Collections.Generic;
using System.Linq;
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
                var obj = GameObject.Find(name);
                if (obj != null)
                {
                    UnityEngine.Object.Destroy(obj);
                }
            }
            AndroidJavaObject.Reset();
            UnityEngine.iOS.NotificationServices.CancelAllLocalNotifications();
        }

        // Arguments of each call of that plugin method, in order.
        protected static List<object[]> Calls(string className, string method)
        {
            return AndroidJavaObject.records.Where(r => r.className == className && r.method == method).Select(r => r.args).ToList();
        }

        protected static void Send(string method, string text)
        {
            GameObject.Find("TJSDK").SendMessage(method, text);
        }
    }
}
