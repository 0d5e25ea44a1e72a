/*
 * Drives QQ and WeChat sign-in and WeChat sharing through ShareSDK, turning the platform's reply
 * into a game login via NetController.LoginMsg. InitShareSdk must run first: it gets the ShareSDK
 * component and hooks both result handlers. A login method records SelectedPlatform, then either
 * starts authorization, whose reply lands in AuthResultHandler, or, for an already-authorized
 * WeChat account, asks for user info, handled by GetUserInfoResultHandler. The object outlives
 * scene loads and is reached through the lazily found Instance property.
 */
using UnityEngine;
using System.Collections;
using cn.sharesdk.unity3d;

public class ThirdPartyLogin : MonoBehaviour
{
    /// <summary>
    /// Null until InitShareSdk runs; every login and share call goes through it.
    /// </summary>
    private ShareSDK ssdk;
    [HideInInspector]
    public cn.sharesdk.unity3d.PlatformType SelectedPlatform = cn.sharesdk.unity3d.PlatformType.QQ;

    public static string NewLoginName = null;
    public static string NewPassword = null;
    public static string NewNickName = null;
    public static bool IsLoginByQQOrWechat = false;
    private static ThirdPartyLogin myInstance;

    void Awake()
    {
        // Kept across scene loads so the SDK callbacks always have a live target.
        DontDestroyOnLoad(gameObject);
    }
    public void InitShareSdk()
    {
        ssdk = gameObject.GetComponent<ShareSDK>();
        ssdk.authHandler = AuthResultHandler;
        ssdk.showUserHandler = GetUserInfoResultHandler;
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// 平台使用qq登录
    /// </summary>
    public void QQPlatformLogin()
    {
        SelectedPlatform = PlatformType.QQ;
      // When the QQ client is not installed, only a half-second note is shown and no request is
      // made.
      if(ssdk.IsClientValid(SelectedPlatform))
        {
                ssdk.Authorize(SelectedPlatform);
        }
        else
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Check_No_Install_QQ"), 0.5f);
        }
       
    }
    /// <summary>
    /// 平台使用微信登录处理
    /// </summary>
    public void WechatPlatformLogin()
    {
        SelectedPlatform = PlatformType.WeChat;
        if (ssdk.IsClientValid(SelectedPlatform))
        {
            // Waiting message with a 5-second limit and a fallback error text; AuthResultHandler
            // hides it.
            TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Pull_Authorization_Info"), 5.0f, TextManager.GetTextByKey("Pull_Authorization_Info_Error"));
            // An already-authorized account skips the auth step and goes straight to user info,
            // whose reply arrives in GetUserInfoResultHandler.
            if (ssdk.IsAuthorized(SelectedPlatform))
            {
                Debug.Log("已经授权 ，直接拉去授权信息");
               int succRes= ssdk.GetUserInfo(SelectedPlatform);
            }
            else
            {
        Debug.Log("走拉去授权");
                ssdk.Authorize(SelectedPlatform);
            }
        }
        else
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Check_No_Install_WeChat"), 0.5f);
        }
    }

    public void ShareWeChat()
    {
        Debug.LogError("微信分享 ：  imageUrl : " + ConfigInfo.imageUrl + " title : " + ConfigInfo.title + " shareText : " + ConfigInfo.shareText + " webUrl : "+ ConfigInfo.webUrl);
        ShareContent content = new ShareContent();
        content.SetImageUrl(ConfigInfo.imageUrl);
        content.SetTitle(ConfigInfo.title);
        content.SetText(ConfigInfo.shareText);
        content.SetUrl(ConfigInfo.webUrl);
        // Both share methods send the same config-driven webpage card; only the target platform
        // differs.
        content.SetShareType((int)ContentType.Webpage);
        ssdk.ShareContent(cn.sharesdk.unity3d.PlatformType.WeChat, content);
    }

    public void ShareWeChatMoments()
    {
        Debug.LogError("微信朋友圈分享 ：  imageUrl : " + ConfigInfo.imageUrl + " title : " + ConfigInfo.title + " shareText : " + ConfigInfo.shareText + " webUrl : " + ConfigInfo.webUrl);
        ShareContent content = new ShareContent();
        content.SetImageUrl(ConfigInfo.imageUrl);
        content.SetTitle(ConfigInfo.title);
        content.SetText(ConfigInfo.shareText);
        content.SetUrl(ConfigInfo.webUrl);
        content.SetShareType((int)ContentType.Webpage);
        ssdk.ShareContent(cn.sharesdk.unity3d.PlatformType.WeChatMoments, content);
    }
    /// <summary>
    /// qq或者微信登录授权
    /// </summary>
    /// <param name="reqID"></param>
    /// <param name="state"></param>
    /// <param name="type"></param>
    /// <param name="result"></param>
    private void AuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        Debug.Log("AuthResultHandler:" + (state == ResponseState.Success ? "success" : "failed") + "// reqID:" + reqID);
        // Starts as QQ and is switched only in the WeChat branch below.
        E_ACCOUNT_TYPE accountType = E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_THIRD_QQ;
        // Hides the waiting message from WechatPlatformLogin whatever the outcome.
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);
        if (state == ResponseState.Success)
        {
            // Details come from the stored auth info for SelectedPlatform, not from the result
            // table.
            Hashtable tempHashTabel = ssdk.GetAuthInfo(SelectedPlatform);
            string userIDIndx = "userID";
            string userNiameIndx = "userName";
            string userIconIndx = "userIcon";
            string userGenderIndx = "userGender";
            string userID = string.Empty;
            string platForm = string.Empty;
            switch (SelectedPlatform)
            {
                case cn.sharesdk.unity3d.PlatformType.QQ:
                    // Takes 12 characters starting at index 8 of the platform ID, behind the
                    // platform tag and AreaID. An ID shorter than 20 characters makes Substring
                    // throw. Example: a 32-character ID contributes its characters 8 through 19.
                    userID = "qq_" + ConfigInfo.AreaID + tempHashTabel[userIDIndx].ToString().Substring(8, 12);
                    platForm = "qq";
                    break;
                case cn.sharesdk.unity3d.PlatformType.WeChat:
                    userID = "we_" + ConfigInfo.AreaID + tempHashTabel[userIDIndx].ToString().Substring(8, 12);
                    platForm = "wechat";
                    accountType = E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_THIRD_WEIXIN;
                    break;
                default:
                    break;
            }
            string userNickName = string.Empty;
            if (tempHashTabel[userNiameIndx] != null)
            {
                userNickName = tempHashTabel[userNiameIndx].ToString();
            }
            // Falls back to the short ID when no name is given; any name is then cut to at most 8
            // characters.
            if(string.IsNullOrEmpty(userNickName))
            {
                userNickName = userID;
            }
            if(userNickName.Length>8)
            {
                userNickName = userNickName.Substring(0, 8);
            }
            // A missing gender or "m" gives 1; any other value gives 0.
            byte userSex = tempHashTabel[userGenderIndx] == null ? (byte)1 : (tempHashTabel[userGenderIndx].ToString().Equals("m") ? (byte)1 : (byte)0);
            Debug.Log("regist userID is " + userID + ". regist NickName is " + userNickName + ". regist sex is " + userSex);
            // The login name uses the full platform ID; the shortened userID above serves only as
            // a fallback nickname and in the log.
            string loginName = "GUID_" + platForm + "_" + ConfigInfo.AreaID + tempHashTabel[userIDIndx].ToString();

            // The account is identified by loginName and sent with a fixed password string.
            NetController.Instance.LoginMsg(loginName, "123456", accountType, userNickName);
        }
        else if (state == ResponseState.Fail)
        {
            Debug.Log("fail! error code = " + result["error_code"] + "; error msg = " + result["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            Debug.Log("cancel !");
        }
    }
    /// <summary>
    /// 获取qq或者微信个人信息回调，用户的昵称，性别头像等等信息
    /// </summary>
    /// <param name="reqID"></param>
    /// <param name="state"></param>
    /// <param name="type"></param>
    /// <param name="result"></param>
    private void GetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        Debug.Log("reqID:" + reqID);
        // Every returned key and value is logged before the state is handled.
        foreach (DictionaryEntry value in result)
        {
            Debug.Log("value:" + value.Value + "keys:" + value.Key);
        }
        if (state == ResponseState.Success)
        {
            // Built on the same "GUID_wechat_" plus AreaID pattern as AuthResultHandler, but from
            // the openid field of the result table.
            string userID = "GUID_wechat_" + ConfigInfo.AreaID + result["openid"].ToString();
            string userNickName = string.Empty;

            // Unlike AuthResultHandler, there is no fallback here when the nickname is missing or
            // empty.
            userNickName = result["nickname"].ToString();

            if (userNickName.Length > 8)
            {
                userNickName = userNickName.Substring(0, 8);
            }
            E_ACCOUNT_TYPE accountType = E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_THIRD_WEIXIN;
            NetController.Instance.LoginMsg(userID, "123456", accountType, userNickName);
            Debug.Log("<<================get user info result success================>");
        }
        else if (state == ResponseState.Fail)
        {
            // Reading error_code throws when the key is missing; the catch keeps that from
            // skipping the note and CancelAuthorize below.
            try
            {
                string errorCode = string.Empty;

                errorCode = result["error_code"].ToString();

                Debug.LogError(" ANDROID fail! error code = " + result["stack"] + "; error msg = " + result["msg"]);
                Debug.LogError("Error Code " + errorCode);
                if (errorCode.Equals("40001"))
                {
                    Debug.LogError("Token 失效");
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError("Error " + ex.Message);
            }

            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("GetAuthResultFail"), 0.5f);
            // Clearing the authorization makes the next WechatPlatformLogin go through Authorize
            // again.
            ssdk.CancelAuthorize(type);
        }
        else if (state == ResponseState.Cancel)
        {
            Debug.Log("cancel !");
        }
    }

    public static ThirdPartyLogin Instance
    {
        get
        {
            // Found once with FindObjectOfType and cached; stays null if no such object is in the
            // scene.
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(ThirdPartyLogin)) as ThirdPartyLogin;
            }
            return myInstance;
        }
    }
}
