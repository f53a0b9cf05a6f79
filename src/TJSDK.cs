/*
 * Exposes the SDK's public calls with default arguments. Each call passes straight to the
 * same-named TJSDKBase member, which it hides with new. Plugins answer by Unity message to this
 * object, and the pay and share answers land in the two receivers at the end. Because these
 * members hide rather than override, a caller holding a TJSDKBase reference calls the base members
 * directly.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The game's one way in: TJSDK.Instance. Each call hands on to TJSDKBase; the plugins answer
/// through the message receivers of this object.
/// </summary>
public class TJSDK : TJSDKBase
{
    /// <summary>
    /// dict defaults to null and is passed on unchanged. In TJAnalyze, a null dict sends the event
    /// name alone.
    /// </summary>
    public new void AnalyzeEvent(string event_name, Dictionary<string, string> dict = null)
    {
        base.AnalyzeEvent(event_name, dict);
    }
    public new void AnalyzeEventBegin(string event_name)
    {
        base.AnalyzeEventBegin(event_name);
    }
    public new void AnalyzeEventEnd(string event_name)
    {
        base.AnalyzeEventEnd(event_name);
    }
    /// <summary>
    /// productAmount defaults to null and is passed on unchanged.
    /// </summary>
    public new void AnalyzePay(string price, string productDes, string productAmount = null)
    {
        base.AnalyzePay(price, productDes, productAmount);
    }
    public new void AnalyzeEconomy(string itemName, string itemAmount, string itemTotalPrice)
    {
        base.AnalyzeEconomy(itemName, itemAmount, itemTotalPrice);
    }
    public new void AnalyzeQuest(string questId, string questStatu, string questType)
    {
        base.AnalyzeQuest(questId, questStatu, questType);
    }

    public new bool IsBannerReady()
    {
        return base.IsBannerReady();
    }
    /// <summary>
    /// Both callbacks default to null; CallBackInfo has no members here.
    /// </summary>
    public new void ShowBanner(Action<bool> act = null, BelviNia.TJIOS.CallBackInfo cb = null)
    {
        base.ShowBanner(act, cb);
    }
    public new void CloseBanner()
    {
        base.CloseBanner();
    }

    public new bool IsInsertReady()
    {
        return base.IsInsertReady();
    }
    /// <summary>
    /// An overload taking a Type, passed on unchanged alongside the one without it.
    /// </summary>
    public new bool IsInsertReady(Type type)
    {
        return base.IsInsertReady(type);
    }
    public new void ShowInsert(Action<bool> act = null, BelviNia.TJIOS.CallBackInfo cb = null)
    {
        base.ShowInsert(act, cb);
    }
    public new void ShowInsert(Type type, Action<bool> act = null, BelviNia.TJIOS.CallBackInfo cb = null)
    {
        base.ShowInsert(type, act, cb);
    }
    public new bool IsIncentInsertReady()
    {
        return base.IsIncentInsertReady();
    }
    public new void ShowIncentInsert(Action<bool> act = null, BelviNia.TJIOS.CallBackInfo cb = null)
    {
        base.ShowIncentInsert(act, cb);
    }

    public new bool IsIncentReady()
    {
        return base.IsIncentReady();
    }
    public new void ShowIncent(Action<bool> act = null, BelviNia.TJIOS.CallBackInfo cb = null)
    {
        base.ShowIncent(act, cb);
    }

    public new void ShowNative(Action<bool> act = null)
    {
        base.ShowNative(act);
    }
    public new void CloseNative()
    {
        base.CloseNative();
    }
    public new void ShowAwake(Action<bool> act = null)
    {
        base.ShowAwake(act);
    }
    public new void RemoveAd()
    {
        base.RemoveAd();
    }

    /// <summary>
    /// Unlike Pay, the callback has no default here.
    /// </summary>
    public new void PayAndroid(string moneyAmount, string productName, string productDesc, Action<bool> payCallBack)
    {
        base.PayAndroid(moneyAmount, productName, productDesc, payCallBack);
    }
    /// <summary>
    /// goodID and the string-and-bool callback are optional and passed on unchanged with the rest.
    /// </summary>
    public new void Pay(string moneyAmount, string productName, string productDesc, Action<bool> payCallBack = null, string goodID = null, Action<string, bool> callBack = null)
    {
        base.Pay(moneyAmount, productName, productDesc, payCallBack, goodID, callBack);
    }

    /// <summary>
    /// The state is one of AdLocation's five AdLocState values.
    /// </summary>
    public new BelviNia.EvviTec.Ads.AdLocation.AdLocState GetAdLocState()
    {
        return base.GetAdLocState();
    }
    public new void SetAdLocCallBack(Action act)
    {
        base.SetAdLocCallBack(act);
    }

    public new void QuitGame()
    {
        base.QuitGame();
    }

    /// <summary>
    /// Both callbacks default to null; closeCallBack is the only one with no arguments.
    /// </summary>
    public new void Share(string title, string content, string imagePath, string url, Action<bool> shareCallBack = null, Action closeCallBack = null)
    {
        base.Share(title, content, imagePath, url, shareCallBack, closeCallBack);
    }
    public new void Share(string title, string content, string imagePath, string url, bool isSame, Action<bool> act = null)
    {
        base.Share(title, content, imagePath, url, isSame, act);
    }
    public new void Share(Platform platform, string title, string content, string imagePath, string url, Action<bool> act = null)
    {
        base.Share(platform, title, content, imagePath, url, act);
    }
    public new void SetShare(Platform platform, string title, string content, string imagePath, string url)
    {
        base.SetShare(platform, title, content, imagePath, url);
    }

    //支付插件回调
    void OnPayCallBack(string result)
    {
        // Unity's SendMessage finds this private method by name. M4399Pay.Init registers
        // "OnPayCallBack" as that name, so the two must match.
        pay.OnPayCallBack(result);
    }

    //分享插件回调
    void OnShareCallBack(string result)
    {
        // The name must match the "OnShareCallBack" target registered in UMShareAndroid.Init.
        share.OnShareCallBack(result);
    }
}
