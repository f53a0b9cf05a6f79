/*
 * Defines the common surface of ad adapters: readiness checks, show and close calls, the plugin
 * callback, banner placement and init status. Every virtual member has a default that either
 * answers false or logs the adapter's runtime type name. A subclass therefore overrides only the
 * formats its network offers. Subclasses keep the plugin object in jo and each format's caller
 * callback in the matching field until their OnADCallBack answers it.
 */
using System;

namespace BelviNia.EvviTec.Ads
{
    /// <summary>
    /// Base of every ad network adapter; a format that an adapter does not override is never
    /// ready, and showing it only logs.
    /// </summary>
    public abstract class AdsBase : BelviNia.Tools.TJLogger
    {
        public enum BannerPos { up, down }
        public enum BannerWidth { wrap }

        /// <summary>
        /// Null until a subclass's Init creates it; this class never assigns it.
        /// </summary>
        protected UnityEngine.AndroidJavaObject jo;
        protected BannerPos bannerPos;
        protected BannerWidth bannerWidth;
        protected Action<bool> bannerCallBack;
        protected Action<bool> insertCallBack;
        protected Action<bool> incentInsertCallBack;
        protected Action<bool> incentCallBack;
        protected Action<bool> nativeCallBack;
        protected bool hasSplash;
        protected bool hasInit;
        /// <summary>
        /// Only this Init stores the keys. An override that does not call base.Init, such as
        /// YixinAds.Init, leaves it null.
        /// </summary>
        protected string[] mKey;

        public virtual void Init(params string[] key)
        {
            mKey = key;
        }

        /// <summary>
        /// All four readiness defaults answer false. A caller that checks readiness before showing
        /// therefore never reaches the logging Show* default of an unsupported format.
        /// </summary>
        public virtual bool IsBannerReady()
        {
            return false;
        }
        public virtual bool IsInsertReady()
        {
            return false;
        }
        public virtual bool IsIncentInsertReady()
        {
            return false;
        }
        public virtual bool IsIncentReady()
        {
            return false;
        }

        public virtual void ShowBanner(Action<bool> ac)
        {
            Unsupported("展示Banner广告");
        }
        public virtual void CloseBanner()
        {
            Unsupported("关闭Banner广告");
        }
        public virtual void ShowInsert(Action<bool> ac)
        {
            Unsupported("展示插屏广告");
        }
        public virtual void ShowIncentInsert(Action<bool> ac)
        {
            Unsupported("展示激励插屏广告");
        }
        public virtual void ShowIncent(Action<bool> ac)
        {
            Unsupported("展示激励视频广告");
        }
        public virtual void ShowSplash(Action<bool> ac)
        {
            Unsupported("展示开屏广告");
        }
        public virtual void ShowNative(Action<bool> ac)
        {
            Unsupported("展示原生广告");
        }
        public virtual void ShowAwake(Action<bool> ac)
        {
            Unsupported("展示唤醒广告");
        }
        public virtual void CloseNative()
        {
            Unsupported("关闭原生广告");
        }
        public virtual void RemoveAd()
        {
            Unsupported("移除广告");
        }
        public virtual void OnADCallBack(string str)
        {
            TJLog("广告回调: " + str);
        }

        /// <summary>
        /// Only stores the values. YixinAds reads them in its Init, so this must run before that
        /// Init to affect the banner.
        /// </summary>
        public virtual void SetBannerPos(BannerPos pos, BannerWidth width)
        {
            bannerPos = pos;
            bannerWidth = width;
        }

        /// <summary>
        /// Sets hasInit; InitFail clears it, so whichever of the two runs last decides the flag.
        /// </summary>
        public virtual void InitSuccess()
        {
            TJLog(GetType().Name + " 初始化成功");
            hasInit = true;
        }
        public virtual void InitFail()
        {
            TJLog(GetType().Name + " 初始化失败");
            hasInit = false;
        }

        /// <summary>
        /// GetType() gives the runtime subclass. For an AwakeAds adapter the message begins with
        /// "AwakeAds".
        /// </summary>
        void Unsupported(string what)
        {
            TJLog(GetType().Name + " 不支持" + what);
        }
    }
}
