using System;

namespace BelviNia.EvviTec.Pay
{
    /// <summary>
    /// A payment service; its result comes back as text through TJSDK.OnPayCallBack.
    /// </summary>
    public abstract class PayBase : BelviNia.Tools.TJLogger
    {
        public abstract void Init(string[] key);
        public abstract void Pay(string moneyAmount, string productName, string productDesc, Action<bool> payCallBack);
        public abstract void OnExitGame();
        public abstract void OnPayCallBack(string str);
    }
}
