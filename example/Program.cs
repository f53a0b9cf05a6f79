// The start: plays the engine and the device around TJSDK.Instance, as a game on a phone would
// meet them, and prints what each callback gets.
using System;
using UnityEngine;

class Program
{
    static void Main()
    {
        TJSDK sdk = TJSDK.Instance;
        GameObject device = GameObject.Find("TJSDK");

        device.SendMessage("OnADLocCallBack", "Open|0.3|0.5|0.5");
        EngineClock.Advance(3);

        AndroidJavaObject.Answer("com.m4399.ads.Main", "isInsertReady", true);
        sdk.ShowInsert(result => Console.WriteLine("interstitial closed: " + result));
        device.SendMessage("OnADCallBack", "Insert|onADClosed");

        sdk.ShowIncent(result => Console.WriteLine("rewarded video: " + result));

        sdk.Pay("6", "金币", "100金币", result => Console.WriteLine("payment: " + result));
        device.SendMessage("OnPayCallBack", "Pay|onFail|cancelled");

        sdk.AnalyzeEvent("example_done");
        UnityEngine.Object.Destroy(device);
    }
}
