/*
 * Global application configuration kept in mutable static fields. It holds web and service URLs,
 * third-party app keys, platform and UI feature switches, payment switches, share text and the
 * hall skin names. Every value is a default that any code may overwrite at run time. Nothing here
 * checks that related switches stay consistent with each other.
 */
using System.Xml.Serialization;
using UnityEngine;

public static class ConfigInfo
{
    #region
    public static string WEB_SITE_URL = string.Empty;
    public static int MLanguage = 1;
    #endregion

    /// <summary>
    /// 新浪微博分享所需参数
    /// </summary>
    public static string title = string.Empty;

    public static string imageUrl = string.Empty;
    public static string webUrl = string.Empty;
    public static string shareText = string.Empty;

    public static readonly string WEB_SERVER_URL = string.Empty;

    public static string WEB_SERVICE_URL = string.Empty;

    public static string WEB_DOWNLOAD_URL = string.Empty;
    /// <summary>
    /// An absolute URL, unlike URL_GETPASS and URL_PAY below, which are relative paths.
    /// </summary>
    public static string WEB_BINDPHONE_URL = "http://m.gamehall.example/Members/bindphone.aspx";

    public static string CONFIG_URL = string.Empty;

    // mob appkey
    public static string MobAppid = "MOB_APP_KEY_PLACEHOLDER";
    public static string WeChatAppid = "WECHAT_APP_ID_PLACEHOLDER";
    public static string WeChatAppSerect = "WECHAT_APP_SECRET_PLACEHOLDER";
    // get password url
    public static string URL_GETPASS = "/getpassword.aspx";
    public static string URL_PAY = "/pay/";
    /// <summary>
    /// Exchange uses the same path as payment.
    /// </summary>
    public static string URL_DUIHUAN = "/pay/";

    // servers network info
    public static ServerAddress ServerAddress = new ServerAddress();

    // agent id
    public static int AreaID = 0;

    /// <summary>
    /// Fields without an initializer start as 0, false or null until some code assigns them.
    /// </summary>
    public static int PlatformType;
    public static int UI_TYPE_ID;
    public static bool IsEnablePosition;
    public static bool IsShowTurnTable;
    public static int LuckyBoomCost;
    public static bool IsEnableAccount;
    public static bool IsEnableGuest;
    public static bool IsEnableTelePhone;
    public static bool IsEnableWeiXin;
    public static bool IsEnableQQ;
    public static string LogoUrl;
    public static string GameLogoUrl;
    public static int UITypeCount;
    /// <summary>
    /// Null until assigned. The length it will have is not tied to UITypeCount anywhere in this
    /// class.
    /// </summary>
    public static int[] UITypes;
    public static int CurrentUIType;
    public static long CoinRadio;
    public static string PingTaiName;
    public static string PingTaiID;
    public static string JuBaoYunID;
    public static int WBFlag = 1;
    public static int ChannelID = 1;
    public static bool IsHunFu = false;

    public static string WindowTitle = "电玩城";
    public static bool IsNeedUpdate = true;
    public static bool IsShowLogo = true;

    public static int LogoVersion = 1;
    public static bool IsShowWebSite = true;
    public static bool IsShowFamily = true;
    public static bool IsUseWindow = true;
    public static bool IsWeixin = false;
    public static int ShowFamilyType = 3;



    public static string WeixinContext = "欢迎关注示例游戏的公众号|wxdemo";
    public static string QQContext = "欢迎关注示例游戏的公众号|wxdemo";

    /// <summary>
    /// 是否显示代理商申请按钮
    /// </summary>
    public static bool IsShowRegistAgency = false;

    /// <summary>
    /// 是否必须注册代理
    /// </summary>
    public static bool IsMustRegistAgency = false;



    public static bool IsWeiXinpay = false;
    public static bool IsNeedYK = false;
    public static bool IsAlipay = false;
    public static bool IsCardpay = false;
    public static bool IsJuBaoYunPay = false;
    public static bool IsJunFuTongPay = false;

    public static bool IsPad = false;
    public static bool IsOpenTransfer = true;
    /// <summary>
    /// Holds the same text as BaseName_Hall plus "_" plus UISkinID. Changing one of these values
    /// without the others puts them out of step.
    /// </summary>
    public static string Name_Hall = "JJHall_101";
    public static string Phone_Hall = "Phone";

    public static string BaseName_Hall = "JJHall";
    public static int UISkinID = 101;

    public static long ServerRadio = 10000;
    public static bool IsDefaultPayMent = true;

    public static short RedPackageTranslateFrom = 0;
    public static short RedPackageTranslateTo = 0;
    /// <summary>
    /// Readonly, so it keeps this value for the whole run.
    /// </summary>
    public static readonly string Name_Platform = "Android2.0";
    /// <summary>
    /// Read once when the class is first touched. The first access must therefore come from Unity's
    /// main thread, because Unity APIs are not callable from worker threads.
    /// </summary>
    public static string PersistentDataPath = Application.persistentDataPath;
}
