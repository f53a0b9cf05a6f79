/*
 * Unity MonoBehaviour base for the SDK singleton: on Awake it builds analytics, region blocking,
 * sharing, ad networks and payment from static SDKData fields, then exposes protected wrappers for
 * them. Ad networks sit in adsList by position, and each ad format keeps a ready list rebuilt by
 * its IsXReady check, a turn index into that list and a current index into adsList, which the
 * Show, Close and OnADCallBack methods share. Native callbacks reach OnADCallBack, OnRecieveLog
 * and OnADLocCallBack. Region-blocked ads are initialised only after the first region result
 * arrives, through queued callbacks.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System;
using System.Reflection;
using System.Collections.Generic;

public class TJSDKBase : BelviNia.Tools.TJMonoLogger
{
    protected BelviNia.EvviTec.Analyze.TJAnalyze analyze;
    protected BelviNia.EvviTec.Analyze.AnalyzeBase channelAnalyza; //渠道统计
    protected BelviNia.EvviTec.UmShare.UMShareAndroid share;
    protected BelviNia.EvviTec.Pay.PayBase pay;
    protected BelviNia.EvviTec.Ads.AdLocation adLocation;
    protected BelviNia.EvviTec.Ads.AwakeAds awakeHint; //唤醒提示广告

    protected List<BelviNia.EvviTec.Ads.AdsBase> adsList = new List<BelviNia.EvviTec.Ads.AdsBase>();

    /// <summary>
    /// Each ready list holds adsList positions that reported ready at the last IsXReady call; the
    /// matching Show method indexes into it right after refreshing it.
    /// </summary>
    protected List<int> bannerReadyList = new List<int>();
    protected List<int> insertReadyList = new List<int>();
    protected List<int> incentInsertReadyList = new List<int>();
    protected List<int> incentReadyList = new List<int>();

    /// <summary>
    /// Positions in adsList of the network last used per format, -1 before any; OnADCallBack and
    /// the Close methods route to them.
    /// </summary>
    protected int curBannerIndex = -1; //当前展示Banner索引
    protected int curInsertIndex = -1; //当前展示插屏索引
    protected int curIncentInsertIndex = -1; //当前展示激励插屏索引
    protected int curIncentIndex = -1; //当前展示激励视频索引
    protected int curVideoIndex = -1; //当前展示视频索引
    protected int curNativeIndex = -1; //当前展示原生索引

    /// <summary>
    /// Positions in the matching ready list, not in adsList; -1 means no pick yet, so the first
    /// Show picks at random.
    /// </summary>
    protected int turnBannerIndex = -1;
    protected int turnInsertIndex = -1;
    protected int turnIncentInsertIndex = -1;
    protected int turnIncentIndex = -1;
    protected int turnVideoIndex = -1;
    protected int turnNativeIndex = -1;

    /// <summary>
    /// Actions queued by SetAdLocCallBack and run by OnADLocCallBack on the first region result.
    /// </summary>
    protected List<System.Action> adLocCallBackList = new List<System.Action>();
    /// <summary>
    /// Filled only by ReadConfig from the parsed JSON file.
    /// </summary>
    public JsonData SDKConfig;

    public bool hasAds { get { return adsList.Count > 0; } }
    public bool hasShare { get { return share != null; } }
    public bool hasPay { get { return pay != null; } }
    public bool hasAnalyze { get { return analyze != null; } }

    public string sharePath { get; set; }
    public static TJSDK Instance
    {
        get
        {
            Debug.Log("---------获得-----------tjsdk------------------------------");
            // Looks for an existing TJSDK in the scene first; only if none exists does it create a
            // GameObject named after the type and keep it across scene loads.
            if (instance == null)
            {
                instance = FindObjectOfType<TJSDK>();
                if (instance == null)
                {
                    var obj = new GameObject(typeof(TJSDK).Name);
                    instance = obj.AddComponent<TJSDK>();
                    DontDestroyOnLoad(obj);
                }
            }
            return instance;
        }
    }
    private static TJSDK instance;
    private BelviNia.EvviTec.Ads.AdsBase oppoAds;
    private BelviNia.EvviTec.Ads.AdsBase gdtAds;

    /// <summary>
    /// Initialisation happens here, so the SDK is configured as soon as the component wakes.
    /// </summary>
    protected void Awake()
    {
        Debug.Log("-------Awake----------------");
        Init();
    }

    public void Setup()
    {
        Debug.Log("----------Setup-------------");
    }
    /// <summary>
    /// Each step has its own try/catch so one failing service does not stop the rest. The order
    /// matters: InitAdLocation must run before InitAds, which registers region callbacks only when
    /// adLocation is already set.
    /// </summary>
    private void Init()
    {
        try
        {
            ShowSDKData();
        }catch(Exception e)
        {
            TJLogError("打印数据错误:" + e.Message);
        }

        //初始化统计
        try
        {
            InitAnalyze();
        }catch(Exception e)
        {
            TJLogError("统计初始化错误:" + e.Message);
        }

        //初始化地区屏蔽
        try
        {
            InitAdLocation();
        }catch(Exception e)
        {
            TJLogError("地区屏蔽初始化错误:" + e.Message);
        }

        //初始化分享
        try
        {
            InitShare();
        }catch(Exception e)
        {
            TJLogError("分享初始化错误:" + e.Message);
        }

        //初始化广告
        try
        {
            InitAds();
        }catch(Exception e)
        {
            TJLogError("广告初始化错误:" + e.Message);
        }

        //初始化支付
        try
        {
            InitPay();
        }catch(Exception e)
        {
            TJLogError("支付初始化错误:" + e.Message);
        }
    }
    /// <summary>
    /// Each top-level key names a component type, tried as given, then under BelviNia., then under
    /// BelviNia.TJIOS.
    /// </summary>
    private void ReadConfig()
    {
        string configPath = Application.streamingAssetsPath + "/BelviNiaConfig.json";
        string result = ConfigUtil.ReadConfig(configPath);
        if (result == null)
        {
            Debug.LogError("confing read error!");
            return;
        }
        // The file's top-level keys become component type names in the loop below.
        SDKConfig = JsonMapper.ToObject(result);
        foreach(string item in SDKConfig.Keys)
        {
            var type = System.Type.GetType(item);
            if (type == null)
            {
                type = System.Type.GetType("BelviNia." + item);
            }
            if(type == null)
            {
                type = System.Type.GetType("BelviNia.TJIOS." + item);
            }
            // An existing component of that type is reused; otherwise one is added.
            Component com = gameObject.GetComponent(type);
            if (com == null)
            {
                com = gameObject.AddComponent(type);
            }
            else
            {
                Debug.Log(com.name);
            }
        }
        // These three components are added after the loop without the GetComponent check it uses.
        gameObject.AddComponent<BelviNia.TJIOS.ApplePay>();
        gameObject.AddComponent<BelviNia.TJIOS.LocalPush>();
        gameObject.AddComponent<BelviNia.TJIOS.TJWebView>();
    }

    //打印sdk数据
    private void ShowSDKData()
    {
        // Lists the public fields of SDKData; each line pairs a display name from DataType with
        // the field's value.
        FieldInfo[] fields = typeof(BelviNia.Data.SDKData).GetFields();
        string info = "\n#################### 以下是SDK信息 ####################\n";
        foreach (var item in fields)
        {
            info += string.Format("### {0}: {1}\n", BelviNia.Data.DataType.GetDataTypeName(item.Name), GetFieldValue(item.Name));
        }
        info += "#################### 以上是SDK信息 ####################\n";
        TJLog(info);
    }

    //获得字段值
    private string GetFieldValue(string valueName)
    {
        string value = null;
        // Returns null only when SDKData has no public field of that name; a field that exists is
        // read as static through GetValue(null) and converted with ToString.
        if (typeof(BelviNia.Data.SDKData).GetField(valueName) != null)
            value = typeof(BelviNia.Data.SDKData).GetField(valueName).GetValue(null).ToString();
        return value;
    }

    //是否有字段
    private bool HasFieldValue(string valueName)
    {
        // Tests only that the field exists, not whether its value is empty.
        return typeof(BelviNia.Data.SDKData).GetField(valueName) != null;
    }
    #region 供iOS调用的方法
    public void PayIOS(string goodID, System.Action<string, bool> callBack)
    {

    }

    public void RestorePay(Action<string, bool> callBack)
    {

    }

    public void AuthorizePlatform(Platform platform, Action<string, int, Dictionary<string, string>> callBack)
    {
        // The three authorisation methods forward to the TJUmengShare singleton unchanged.
        BelviNia.TJIOS.MonoSingleton<TJUmengShare>.Instance.AuthorizePlatform(platform, callBack);
    }

    public void DeleteAuthorizePlatform(Platform platform, Action<string, int, Dictionary<string, string>> callBack)
    {
        BelviNia.TJIOS.MonoSingleton<TJUmengShare>.Instance.DeleteAuthorizePlatform(platform, callBack);
    }

    public bool IsAuthorized(Platform platform)
    {
        return BelviNia.TJIOS.MonoSingleton<TJUmengShare>.Instance.IsAuthorized(platform);
    }

    public void RemoveLocalNotification()
    {
        // Both notification methods forward to the LocalPush singleton.
        BelviNia.TJIOS.MonoSingleton<BelviNia.TJIOS.LocalPush>.Instance.CancelLocalNotification();
    }

    public void AddLocalNotification(int notifyTime, string message)
    {
        BelviNia.TJIOS.MonoSingleton<BelviNia.TJIOS.LocalPush>.Instance.RegisterLocalNotification(notifyTime, message);
    }

    #endregion
    #region 统计
    //统计
    private void InitAnalyze()
    {
        string umengKey = GetFieldValue("UMENG_APPKEY");
        string tdKey = GetFieldValue("TalkingDataKey");
        string rySpiderId = GetFieldValue("ReyunKey");

        // Analytics is created when at least one of the three key fields exists in SDKData.
        if (umengKey != null || tdKey != null || rySpiderId != null)
        {
            analyze = new BelviNia.EvviTec.Analyze.TJAnalyze();
            // The first element is a fixed string; the three keys follow in order and may be null
            // for absent fields.
            analyze.Init(new string[] { "m4399", umengKey, tdKey, rySpiderId });
            TJLog("初始化统计完成");
        }

        //bugly
        BelviNia.Bugly.Bugly bugly = new BelviNia.Bugly.Bugly();
        // This component is initialised whether or not any analytics key exists.
        bugly.Init("YOUR_BUGLY_APP_ID");
    }
    #endregion

    #region 分享
    //分享
    private void InitShare()
    {
        string umengAppKey = GetFieldValue("UMENG_APPKEY");
        //微信平台信息
        string weixinappKey = GetFieldValue("WeixinKey");
        string weixinappSecret = GetFieldValue("WeixinSecret");
        //QQ平台信息
        string qqKey = GetFieldValue("QqKey");
        string qqAppSecret = GetFieldValue("QqSecret");
        //sina平台
        string sinaKey = GetFieldValue("SinaKey");
        string sinaSecret = GetFieldValue("SinaSecret");
        // Set whether or not sharing is created below.
        sharePath = GetFieldValue("SharePath");
        // Sharing exists only when UMENG_APPKEY is a field of SDKData; the platform keys are
        // passed in a fixed order and any of them may be null.
        if (umengAppKey != null)
        {
            share = new BelviNia.EvviTec.UmShare.UMShareAndroid();
            share.Init(new string[] {
                umengAppKey,
                weixinappKey, //微信
                weixinappSecret,
                qqKey, //QQ
                qqAppSecret,
                sinaKey, //新浪
                sinaSecret
            });
            TJLog("初始化分享完成");
        }
    }
    #endregion

    #region 广告
    //初始化广告
    private void InitAds()
    {
        // Clearing first keeps positions stable: after this method the first network is always at
        // index 0 and YixinAds at index 1, which the ratio logic in the Show methods treats as the
        // second network.
        adsList.Clear();
        //初始化横幅 插屏 激励视频
        BelviNia.EvviTec.Ads.AdsBase m4399 = new BelviNia.EvviTec.Ads.M4399Ads();
        // Banner placement is set before Init.
        m4399.SetBannerPos(BelviNia.EvviTec.Ads.AdsBase.BannerPos.down, BelviNia.EvviTec.Ads.AdsBase.BannerWidth.wrap);
        m4399.Init(new string[]{
            "YOUR_4399_APP_ID",
            string.Empty,
            "YOUR_4399_AD_UNIT_ID_1",
            "YOUR_4399_AD_UNIT_ID_2"
        });
        TJLog("4399 广告初始化完成");
        adsList.Add(m4399);

        //移信广告
        BelviNia.EvviTec.Ads.YixinAds yixinAds = new BelviNia.EvviTec.Ads.YixinAds();
        // YixinAds joins the list before it is initialised, so it takes part in readiness checks
        // even if its region callback never fires.
        adsList.Add(yixinAds);
        // Without adLocation the callback is never registered and YixinAds stays uninitialised.
        if (adLocation != null)
        {
            //需要地区屏蔽的广告
            SetAdLocCallBack(() => {
                if (GetAdLocState() == BelviNia.EvviTec.Ads.AdLocation.AdLocState.Open)
                {
                    yixinAds.SetBannerPos(BelviNia.EvviTec.Ads.AdsBase.BannerPos.down, BelviNia.EvviTec.Ads.AdsBase.BannerWidth.wrap);
                    yixinAds.Init(new string[] {
                        "YOUR_YIXIN_APP_ID",
                        "YOUR_YIXIN_APP_KEY",
                        "1"
                    });
                    TJLog("移信 广告初始化完成");
                }
            });
        }
        // Started by name, so the coroutine is found through the method name string.
        StartCoroutine("ShowDtseaAD");
        //无感广告
        BelviNia.EvviTec.Ads.AdsBase wugan = new BelviNia.EvviTec.Ads.WuganAds();
        // This network is initialised but not added to adsList, so the selection and callback
        // routing here never reach it.
        wugan.Init(new string[] { });
        TJLog("无感 广告初始化完成");
    }

    private IEnumerator ShowDtseaAD()
    {
        // Waits three seconds before reading the region state, so the lock-screen network starts
        // only if the state is already Open by then.
        yield return new WaitForSeconds(3);

        if (TJSDK.Instance.GetAdLocState() == BelviNia.EvviTec.Ads.AdLocation.AdLocState.Open)
        {
            BelviNia.EvviTec.Ads.LockAds dt = new BelviNia.EvviTec.Ads.LockAds();
            dt.Init(new string[] {
                "YOUR_LOCK_ADS_KEY"
            });
            TJLog("锁屏 广告初始化完成");

        }
    }

    //支付初始化
    private void InitPay()
    {
        #region 普通支付
        // Payment is always created here; QuitGame then hands exit handling to it.
        pay = new BelviNia.EvviTec.Pay.M4399Pay();
        pay.Init(new string[] {
            "YOUR_4399_PAY_GAME_ID",
            "保护我",
            "1"
        });
        TJLog("4399 支付初始化完成");
        #endregion
    }

    #region 地区屏蔽
    //地区屏蔽
    private void InitAdLocation()
    {
        // Region blocking starts only when SDKData has a TjAppKey field.
        if (HasFieldValue("TjAppKey"))
        {
            adLocation = new BelviNia.EvviTec.Ads.AdLocation();
            adLocation.Init(GetFieldValue("TjAppKey"));
            TJLog("地区屏蔽初始化完成");
            // The WeixinKey checks only log errors; they do not change whether region blocking is
            // active.
            if (HasFieldValue("WeixinKey"))
            {
                if (string.IsNullOrEmpty(GetFieldValue("WeixinKey")))
                {
                    Debug.LogError("InitAdLocation weixinkey IsNullOrEmpty");
                }
            }
            else
            {
                Debug.LogError("InitAdLocation weixinkey is null");
            }
        }
    }
    #endregion



    #region 供unity调用的功能
    //统计事件
    protected void AnalyzeEvent(string event_name, Dictionary<string,string> dict = null)
    {
        // Events are always logged; when no analytics service exists, every Analyze method returns
        // after logging.
        TJLog("统计事件:" + event_name);
        if (analyze == null)
        {
            return;
        }
        analyze.Events(event_name, dict);
    }

    protected void AnalyzeEventBegin(string event_name)
    {
        TJLog("统计事件开始:" + event_name);
        if (analyze == null)
        {
            return;
        }
        analyze.EventsBegin(event_name);
    }

    protected void AnalyzeEventEnd(string event_name)
    {
        TJLog("统计事件结束:" + event_name);
        if (analyze == null)
        {
            return;
        }
        analyze.EventsEnd(event_name);
    }

    protected void AnalyzePay(string price, string productDes, string productAmount = null)
    {
        TJLog("支付统计");
        if (analyze == null)
        {
            return;
        }
        analyze.Pay(price, productDes, productAmount);
    }

    protected void AnalyzeEconomy(string itemName, string itemAmount, string itemTotalPrice)
    {
        TJLog("游戏货币交易");
        if (analyze == null)
        {
            return;
        }
        analyze.Economy(itemName, itemAmount, itemTotalPrice);
    }

    protected void AnalyzeQuest(string questId, string questStatu, string questType)
    {
        TJLog("统计玩家任务、关卡数据");
        if (analyze == null)
        {
            return;
        }
        analyze.Quest(questId, questStatu, questType);
    }

    /// <summary>
    /// Match order matters: "IncentInsert" is tested before "Insert", which it contains. An index
    /// still at -1 throws and the catch drops the callback.
    /// </summary>
    protected void OnADCallBack(string result)
    {
        TJLog("广告回调:" + result);
        Debug.Log("广告列表:" + adsList.Count);
        // With a single network, every result goes to it without matching; with none, the callback
        // is dropped.
        if (adsList.Count == 1)
        {
            adsList[0].OnADCallBack(result);
        }
        else if (adsList.Count >= 2)
        {
            try
            {
                if (result.Contains("Banner"))
                {
                    adsList[curBannerIndex].OnADCallBack(result);
                }
                else if (result.Contains("IncentInsert"))
                {
                    adsList[curIncentInsertIndex].OnADCallBack(result);
                }
                else if (result.Contains("Insert"))
                {
                    adsList[curInsertIndex].OnADCallBack(result);
                }
                else if (result.Contains("Incent") || result.Contains("Splash"))
                {
                    adsList[curIncentIndex].OnADCallBack(result);
                }
                else if (result.Contains("Video"))
                {
                    adsList[curVideoIndex].OnADCallBack(result);
                }
                else if (result.Contains("Native"))
                {
                    adsList[curNativeIndex].OnADCallBack(result);
                }
            }
            catch (Exception)
            {
            }
        }
    }

    protected void OnRecieveLog(string logStr)
    {
        // The match compares full type names, so it finds only the first entry of exactly TjapAds
        // type, not subclasses; with no match, i is -1 and the log is ignored.
        int i = adsList.FindIndex(item => item.GetType().ToString() == typeof(BelviNia.EvviTec.Ads.TjapAds).ToString());
        if (logStr.Contains("initSuccess"))
        {
            if (i >= 0)
            {
                adsList[i].InitSuccess();
            }
        }
        else if (logStr.Contains("initFail"))
        {
            if (i >= 0)
            {
                adsList[i].InitFail();
            }
        }
    }
    #region Banner 广告
    protected bool IsBannerReady()
    {
        TJLog("判断 横幅 广告状态");
        if (adsList.Count == 1)
        {
            return adsList[0].IsBannerReady();
        }
        else if(adsList.Count >= 2)
        {
            // Side effect: the list rebuilt here is the one ShowBanner indexes right afterwards,
            // so the two must run in that order.
            bannerReadyList.Clear();
            for(int i = 0; i < adsList.Count; i++)
            {
                if(adsList[i].IsBannerReady())
                {
                    bannerReadyList.Add(i);
                }
            }
            return bannerReadyList.Count > 0;
        }
        return false;
    }
    #endregion

    //展示原生广告
    protected void ShowNative(System.Action<bool> act = null)
    {
        TJLog("展示 原生 广告");
        // Every GdtAds entry is shown; curNativeIndex ends at the last one found, which is the one
        // CloseNative closes.
        for (int i = 0; i < adsList.Count; i++)
        {
            if (adsList[i] is BelviNia.EvviTec.Ads.GdtAds)
            {
                curNativeIndex = i;
                adsList[i].ShowNative(act);
            }
        }
    }
    protected void CloseNative()
    {
        TJLog("关闭 原生 广告");
        // Nothing is closed before any native ad has been shown.
        if (curNativeIndex >= 0)
        {
            adsList[curNativeIndex].CloseNative();
        }
    }
    //展示唤醒提示广告
    protected void ShowAwake(System.Action<bool> act = null)
    {
        TJLog("展示 唤醒 广告");
        for (int i = 0; i < adsList.Count; i++)
        {
            // Unlike ShowNative, no index is recorded, so no later call targets a particular awake
            // ad.
            if (adsList[i] is BelviNia.EvviTec.Ads.GdtAds)
            {
                adsList[i].ShowAwake(act);
            }
        }
    }
    protected void RemoveAd()
    {
        TJLog("移除广告");
        for(int i = 0;i < adsList.Count; i++)
        {
            // Only the first GdtAds entry is asked to remove its ad.
            if (adsList[i] is BelviNia.EvviTec.Ads.GdtAds)
            {
                adsList[i].RemoveAd();
                break;
            }
        }
    }

    #region 支付
    //Android 支付
    protected void PayAndroid(string moneyAmount, string productName, string productDesc, Action<bool> payCallBack)
    {
        TJLog("Android 支付金额:" + moneyAmount + ",商品名称:" + productName + ",商品描述:" + productDesc);
        // Without pay, the request is only logged and payCallBack is never called.
        if (pay != null)
        {
            pay.Pay(moneyAmount, productName, productDesc, payCallBack);
        }
        else
        {
            TJLog("支付未初始化");
        }
    }
    #endregion

    #region 地区屏蔽
    protected BelviNia.EvviTec.Ads.AdLocation.AdLocState GetAdLocState()
    {
        // With no region component the state is UnUse, which differs from both UnInit and Open.
        if(adLocation != null)
        {
            return adLocation.GetAdLocState();
        }
        return BelviNia.EvviTec.Ads.AdLocation.AdLocState.UnUse;
    }

    protected void SetAdLocCallBack(System.Action act)
    {
        adLocCallBackList.Add(act);
    }

    protected void OnADLocCallBack(string result)
    {
        // The state is captured before the result is forwarded, so the queued actions run only on
        // the result that moves it out of UnInit. The list is not cleared, and later results do
        // not rerun it. If adLocation is null, the state is UnUse, so the actions never run.
        bool curFirst = (GetAdLocState() == BelviNia.EvviTec.Ads.AdLocation.AdLocState.UnInit);
        if (adLocation != null)
        {
            adLocation.OnADLocCallBack(result);
        }
        if (curFirst)
        {
            for(int i = 0;i < adLocCallBackList.Count; i++)
            {
                adLocCallBackList[i]();
            }
        }
    }
    #endregion
    #region 通用
    protected void QuitGame()
    {
        TJLog("准备退出游戏");
        // When payment exists it handles the exit through OnExitGame; only without it does TJTools
        // quit the game.
        if(pay != null)
        {
            pay.OnExitGame();
        }
        else
        {
            BelviNia.EvviTec.Tools.TJTools.Instance.QuitGame();
        }
    }

    protected void OnDestroy()
    {
        TJLog("终结游戏");
        // Gives analytics a chance to close its session when the SDK object is destroyed.
        if (analyze != null)
        {
            analyze.QuitGame();
        }
    }
    #endregion
    #region 分享
    protected void Share(string title, string content, string imagePath, string url, System.Action<bool> shareCallBack = null,System.Action closeCallBack = null)
    {
        // Each Share overload forwards straight to share, which exists only when InitShare found
        // UMENG_APPKEY; hasShare reports that. closeCallBack is not passed on.
        share.Share(title, content, imagePath, url,shareCallBack);
    }
    protected void Share(string title, string content, string imagePath, string url, bool isSame, System.Action<bool> act = null)
    {
        share.Share(title, content, imagePath, url, isSame, act);
    }
    protected void Share(Platform platform, string title, string content, string imagePath, string url, System.Action<bool> act = null)
    {
        share.Share(platform, title, content, imagePath, url, act);
    }
    protected void SetShare(Platform platform, string title, string content, string imagePath, string url)
    {
        share.SetShare(platform, title, content, imagePath, url);
    }
    #endregion
    public void SetBnanerUp() { }
    public void SetBannerDown() { }
    protected void ShowBanner(System.Action<bool> act = null, BelviNia.TJIOS.CallBackInfo cb = null)
    {
       TJLog("展示 横幅 广告");
        // IsBannerReady also refreshes bannerReadyList, which the selection below depends on.
        if(IsBannerReady())
        {
            if (adsList.Count == 1)//如果只有一个广告就显示
            {
                adsList[0].ShowBanner(act);
            }
            if (adsList.Count >= 2)//有两个
            {
                // First multi-network call: a random position in the ready list.
                if (turnBannerIndex == -1)//随机显示一个
                {
                    turnBannerIndex = UnityEngine.Random.Range(0, bannerReadyList.Count);
                }
                else
                {
                    // With a ratio, a float roll in 0–1 picks the second network when it is at or
                    // below BannerRate. For example, with BannerRate 0.3 and both networks ready,
                    // a roll of 0.2 sets position 1 and shows adsList[1], while 0.7 shows
                    // adsList[0].
                    if (BelviNia.EvviTec.Ads.AdLocation.BannerRate != -1)//当banner比例不为-1时
                    {
                        Debug.Log("BannerRate值:" + BelviNia.EvviTec.Ads.AdLocation.BannerRate);
                        float rate = UnityEngine.Random.Range(0f, 1f);
                        if (rate <= BelviNia.EvviTec.Ads.AdLocation.BannerRate)
                        {
                            Debug.Log("banner在比例范围内:" + rate);
                            // Position 1 is in bannerReadyList; if only adsList[1] is ready, the
                            // list has one entry and the wrap check below resets the position to
                            // 0, which still points at adsList[1].
                            if (adsList[1].IsBannerReady())//第二个可以开
                            {
                                turnBannerIndex = 1;
                            }
                            else
                            {
                                turnBannerIndex = 0;
                            }
                        }
                        else
                        {
                            Debug.Log("banner在比例范围外:" + rate);
                            turnBannerIndex = 0;
                        }
                    }
                    else
                    {
                        Debug.Log("banner auto");
                        // A ratio of -1 means plain turns: advance one position and wrap below.
                        turnBannerIndex++;
                    }
                    if (turnBannerIndex >= bannerReadyList.Count)
                    {
                        turnBannerIndex = 0;
                    }
                }
                //关闭未使用的，删除对象
                if (curBannerIndex != -1 && bannerReadyList[turnBannerIndex] != curBannerIndex)
                {
                    // When the chosen network differs from the one showing, the old banner is
                    // closed first so that two banners never stay open.
                    adsList[curBannerIndex].CloseBanner();
                }
                // The ready-list position is turned into an adsList position, which OnADCallBack
                // and CloseBanner then use.
                curBannerIndex = bannerReadyList[turnBannerIndex];
                adsList[curBannerIndex].ShowBanner(act);
            }
        }
        else
        {
            TJLogError("无可用横幅");
        }
    }

    //关闭Banner
    protected void CloseBanner()
    {
        TJLog("关闭 横幅 广告");
        if (adsList.Count == 1)
        {
            adsList[0].CloseBanner();
        }
        // With several networks, nothing is closed until a banner has been shown.
        if (adsList.Count >= 2 && curBannerIndex >= 0)
        {
            adsList[curBannerIndex].CloseBanner();
        }
    }

    #region 插屏
    protected bool IsInsertReady()
    {
        if (adsList.Count == 1)
        {
            return adsList[0].IsInsertReady();
        }
        else if (adsList.Count >= 2)
        {
            // Rebuilt on every check; ShowInsert depends on it being current.
            insertReadyList.Clear();
            for (int i = 0; i < adsList.Count; i++)
            {
                if (adsList[i].IsInsertReady())
                {
                    insertReadyList.Add(i);
                }
            }
            return insertReadyList.Count > 0;
        }
        return false;
    }
    protected bool IsIncentInsertReady()
    {
        if (adsList.Count == 1)
        {
            return adsList[0].IsIncentInsertReady();
        }
        else if (adsList.Count >= 2)
        {
            // Same rebuild as the insert list, for incentive inserts.
            incentInsertReadyList.Clear();
            for (int i = 0; i < adsList.Count; i++)
            {
                if (adsList[i].IsIncentInsertReady())
                {
                    incentInsertReadyList.Add(i);
                }
            }

            return incentInsertReadyList.Count > 0;
        }
        return false;
    }
    //判断 插屏 广告状态，type需要判断的广告类型
    protected bool IsInsertReady(System.Type type)
    {
        TJLog("判断 插屏 广告状态");
        // Exact type-name match, so a subclass of the requested type is not found; the first match
        // wins.
        int i = adsList.FindIndex((item) => { return item.GetType().ToString() == type.ToString(); });
        if (i >= 0)
        {
            return adsList[i].IsInsertReady();
        }
        return false;
    }
    protected void ShowInsert(System.Action<bool> act = null, BelviNia.TJIOS.CallBackInfo cb = null)
    {
        TJLog("展示 插屏");
        if (IsInsertReady())
        {
            if (adsList.Count == 1)
            {
                if (adsList[0].IsInsertReady())
                {
                    adsList[0].ShowInsert(act);
                }
            }
            else if (adsList.Count >= 2)
            {
                // The selection mirrors ShowBanner but uses an integer roll and does not close the
                // previous insert.
                if (turnInsertIndex == -1)
                {
                    turnInsertIndex = UnityEngine.Random.Range(0, insertReadyList.Count);
                }
                else
                {
                    if (BelviNia.EvviTec.Ads.AdLocation.InsertRate != -1)
                    {
                        Debug.Log("插屏比例值为" + BelviNia.EvviTec.Ads.AdLocation.InsertRate);
                        // Integer roll 0–9 against rate*10: InsertRate 0.3 gives rolls 0–2, i.e.
                        // 30%, and rate 0 never picks the second network.
                        int rate = UnityEngine.Random.Range(0, 10);
                        if (rate < BelviNia.EvviTec.Ads.AdLocation.InsertRate * 10)
                        {
                            Debug.Log("Insert在比例范围内" + rate);
                            // As with banners, position 1 is wrapped back to 0 when only one
                            // network is ready.
                            if (adsList[1].IsInsertReady())
                            {
                                turnInsertIndex = 1;
                            }
                            else
                            {
                                turnInsertIndex = 0;
                            }
                        }
                        else
                        {
                            Debug.Log("Insert在比例范围外" + rate);
                            turnInsertIndex = 0;
                        }
                    }
                    else
                    {
                        Debug.Log("Insert auto");
                        turnInsertIndex++;
                    }
                    if (turnInsertIndex >= insertReadyList.Count)
                    {
                        turnInsertIndex = 0;
                    }
                }
                // Records the adsList position so insert callbacks reach this network.
                curInsertIndex = insertReadyList[turnInsertIndex];
                adsList[curInsertIndex].ShowInsert(act);
            }
        }
        else
        {
            TJLogError("无可用插屏");
        }
    }

    protected void ShowIncentInsert(System.Action<bool> act = null, BelviNia.TJIOS.CallBackInfo cb = null)
    {
        TJLog("展示 激励插屏");
        if (IsIncentInsertReady())
        {
            if (adsList.Count == 1)
            {
                adsList[0].ShowIncentInsert(act);
            }
            else if (adsList.Count >= 2)
            {
                // No ratio here: plain turns over the ready networks, from a random first pick.
                if (turnIncentInsertIndex == -1)
                {
                    turnIncentInsertIndex = UnityEngine.Random.Range(0, incentInsertReadyList.Count);
                }
                else
                {
                    turnIncentInsertIndex++;
                    if (turnIncentInsertIndex >= incentInsertReadyList.Count)
                    {
                        turnIncentInsertIndex = 0;
                    }
                }
                curIncentInsertIndex = incentInsertReadyList[turnIncentInsertIndex];
                adsList[curIncentInsertIndex].ShowIncentInsert(act);
            }
        }
        else
        {
            TJLogError("无可用激励插屏");
        }
    }

    //展示插屏,进过判断，展示指定广告插屏
    protected void ShowInsert(System.Type type, System.Action<bool> act = null, BelviNia.TJIOS.CallBackInfo cb = null)
    {
        TJLog("展示 插屏");
        if (IsInsertReady(type))
        {
            // Sets curInsertIndex directly, bypassing the turn index, so callbacks go to the
            // requested type.
            curInsertIndex = adsList.FindIndex((item) => { return item.GetType().ToString() == type.ToString(); });
            adsList[curInsertIndex].ShowInsert(act);
        }
        else
        {
            TJLogError("无可用插屏");
        }
    }
    #endregion

    #region 激励视频
    protected bool IsIncentReady()
    {
        TJLog("判断 激励 视频广告状态");
        if (adsList.Count == 1)
        {
            return adsList[0].IsIncentReady();
        }
        else if (adsList.Count >= 2)
        {
            // Rebuilt here and then used by ShowIncent to pick a position.
            incentReadyList.Clear();
            for (int i = 0; i < adsList.Count; i++)
            {
                if (adsList[i].IsIncentReady())
                {
                    incentReadyList.Add(i);
                }
            }
            return incentReadyList.Count > 0;
        }
        return false;
    }

    protected void ShowIncent(System.Action<bool> act = null, BelviNia.TJIOS.CallBackInfo cb = null)
    {
        TJLog("展示 激励 视频");
        if (IsIncentReady())
        {
            if (adsList.Count == 1)
            {
                if (adsList[0].IsIncentReady())
                {
                    adsList[0].ShowIncent(act);
                }
            }
            else if (adsList.Count >= 2)
            {
                if (turnIncentIndex == -1)
                {
                    turnIncentIndex = UnityEngine.Random.Range(0, incentReadyList.Count);
                }
                else
                {
                    // The incentive choice is weighted by SplashRate, not by an incentive-specific
                    // rate. The integer roll 0–9 is compared with SplashRate*10: 0.5 gives rolls
                    // 0–4, which is half the time.
                    if (BelviNia.EvviTec.Ads.AdLocation.SplashRate != -1)
                    {
                        int rate = UnityEngine.Random.Range(0, 10);
                        if (rate < BelviNia.EvviTec.Ads.AdLocation.SplashRate * 10)
                        {
                            Debug.Log("Splash在比例范围内" + rate);
                            if (adsList[1].IsIncentReady())
                            {
                                turnIncentIndex = 1;
                            }
                            else
                            {
                                turnIncentIndex = 0;
                            }
                        }
                        else
                        {
                            Debug.Log("Splash在比例范围外" + rate);
                            turnIncentIndex = 0;
                        }
                    }
                    else
                    {
                        Debug.Log("Splash auto");
                        turnIncentIndex++;
                    }
                    Debug.Log("incentReadyList.Count:" + incentReadyList.Count);
                    if (turnIncentIndex >= incentReadyList.Count)
                    {
                        turnIncentIndex = 0;
                    }
                }
                // Recorded so that incentive and splash callbacks reach this network.
                curIncentIndex = incentReadyList[turnIncentIndex];
                Debug.Log("curIncentIndex:" + curIncentIndex);
                adsList[curIncentIndex].ShowIncent(act);
            }
        }
        else
        {
            TJLogError("无可用激励视频");
            // Only this Show method reports failure to its callback; banner and insert failures
            // are just logged.
            if (act != null)
            {
                act(false);
            }
        }
    }
    //普通支付
    protected void Pay(string moneyAmount, string productName, string productDesc, Action<bool> payCallBack = null, string goodID = null, System.Action<string, bool> callBack = null)
    {
        // Always goes through PayAndroid with the first four arguments.
        PayAndroid(moneyAmount, productName, productDesc, payCallBack);
    }
    #endregion
    #endregion
    #endregion
}
