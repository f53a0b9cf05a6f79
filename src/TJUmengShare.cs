/*
 * Signs in to and out of a share platform through the plugin. It hands the answer to the caller as
 * a platform name, an integer code and a string dictionary. Awake creates the plugin object. Each
 * request stores the callback and names this game object and OnAuthCallBack as the answer target,
 * so the method must keep that name for SendMessage to find it.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Sign-in through the share plugin; it answers "platform|code|json" on this object's
/// OnAuthCallBack.
/// </summary>
public class TJUmengShare : BelviNia.Tools.TJMonoLogger
{
    private AndroidJavaObject jo;
    private Action<string, int, Dictionary<string, string>> authCallBack;

    void Awake()
    {
        jo = new AndroidJavaObject("com.umeng.share.Main");
    }

    public void AuthorizePlatform(Platform platform, Action<string, int, Dictionary<string, string>> callBack)
    {
        TJLog("授权:" + platform);
        // A new request replaces any callback still waiting, whether it came from authorize or
        // delete.
        authCallBack = callBack;
        jo.Call("authorize", platform.ToString(), gameObject.name, "OnAuthCallBack");
    }

    public void DeleteAuthorizePlatform(Platform platform, Action<string, int, Dictionary<string, string>> callBack)
    {
        TJLog("删除授权:" + platform);
        authCallBack = callBack;
        jo.Call("deleteAuthorize", platform.ToString(), gameObject.name, "OnAuthCallBack");
    }

    public bool IsAuthorized(Platform platform)
    {
        return jo.Call<bool>("isAuthorized", platform.ToString());
    }

    void OnAuthCallBack(string str)
    {
        TJLog("授权回调: " + str);
        // The JSON may hold '|' itself, so only the first two split it.
        var arr = str.Split(new char[] { '|' }, 3);
        var dict = new Dictionary<string, string>();
        // With no JSON part, or an empty one, the caller gets an empty dictionary rather than
        // null.
        if (arr.Length > 2 && arr[2] != string.Empty)
        {
            JsonData data = JsonMapper.ToObject(arr[2]);
            foreach (string key in data.Keys)
            {
                // Each JSON value becomes its ToString text, so a number 5 becomes "5"; a JSON
                // null stays null.
                dict[key] = data[key] == null ? null : data[key].ToString();
            }
        }
        if (authCallBack != null)
        {
            // int.Parse throws FormatException for a non-integer code, and the callback is then
            // not cleared. "QQ|0|..." passes code 0.
            authCallBack(arr[0], int.Parse(arr[1]), dict);
            // Cleared after the call, so a repeated answer reaches the caller only once.
            authCallBack = null;
        }
    }
}
