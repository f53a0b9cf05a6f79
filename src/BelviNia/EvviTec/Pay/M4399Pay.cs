/*
 * Runs a 4399 payment and turns the plugin's text answer into the bool callback the caller passed.
 * Pay stores the callback and starts the payment. OnPayCallBack, reached through TJSDK, fires the
 * callback once and clears it.
 */
using System;
using UnityEngine;

namespace BelviNia.EvviTec.Pay
{
    /// <summary>
    /// Payment through the 4399 plugin; key[0] game id, key[1] game name, key[2] orientation. The
    /// plugin answers "Pay|onSuccess" or "Pay|onFail|reason".
    /// </summary>
    public class M4399Pay : PayBase
    {
        private AndroidJavaObject jo;
        private Action<bool> payCallBack;

        public override void Init(string[] key)
        {
            jo = new AndroidJavaObject("com.m4399.pay.Main");
            // The answer target is registered before init, so any answer goes to the "TJSDK"
            // object's OnPayCallBack.
            jo.Call("setCallBack", "TJSDK", "OnPayCallBack");
            // key is passed as the params array itself, so each element becomes a separate
            // argument of the Java call.
            jo.Call("init", key);
        }

        public override void Pay(string moneyAmount, string productName, string productDesc, Action<bool> payCallBack)
        {
            // A second Pay before an answer replaces the first callback, and the first caller is
            // never told.
            this.payCallBack = payCallBack;
            jo.Call("pay", moneyAmount, productName, productDesc);
        }

        //插件弹出退出框，由它结束游戏
        public override void OnExitGame()
        {
            jo.Call("exitGame");
        }

        public override void OnPayCallBack(string str)
        {
            TJLog("支付回调: " + str);
            var arr = str.Split('|');
            // Needs text with at least one '|', or reading arr[1] throws. Any other event only
            // logs. The reason after the second '|' appears only in the log line above. Example:
            // "Pay|onFail|cancelled" gives false.
            switch (arr[1])
            {
                case "onSuccess":
                    TJLog("支付成功");
                    FireCallBack(true);
                    break;
                case "onFail":
                    TJLog("支付失败");
                    FireCallBack(false);
                    break;
            }
        }

        private void FireCallBack(bool result)
        {
            if (payCallBack != null)
            {
                payCallBack(result);
                // Cleared after the call, so a repeated answer does not fire the callback twice.
                payCallBack = null;
            }
        }
    }
}
