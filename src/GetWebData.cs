/*
 * Loads the client's startup configuration and the server-side hall, game-list and version XML,
 * then fills the shared static settings (ConfigInfo, GlobleConst, GameManager, UIConfigMgr) that
 * the rest of the client reads. On Awake it reads the bundled customer XML, which sets CONFIG_URL,
 * the area and promotion ids and the login SDK keys, and then initialises the login SDK.
 * DecodeJJPhoneConfigData must run before the web fetches, because its "download" element copies
 * CONFIG_URL into WEB_SITE_URL, and those fetches build their URLs from WEB_SITE_URL. The hall UI
 * flow fills mHallUIList from the downloaded layout, then merges a bundled per-skin layout into
 * those entries by functionName before telling UIConfigMgr to apply visibility. ChangeIpPort turns
 * the ip and port read by DecodeJJPhoneConfigData into ConfigInfo.ServerAddress, and NeedUpdateApp
 * compares versions and either offers an APK download or starts the hall resource check.
 */
using UnityEngine;
using System.Collections;
using System.Security;

using System.Collections.Generic;

using LitJson;
using Mono.Xml;
using System.Net;

using System;
public class GetWebData : MonoBehaviour
{
    /// <summary>
    /// Last instance to run Awake; other code reaches the coroutines and decoders through it.
    /// </summary>
    public static GetWebData Instance;
    /// <summary>
    /// Set by other code while an asset bundle loads; Update reports its progress to the login
    /// loading bar and clears it once progress passes 0.99.
    /// </summary>
    public AssetBundleCreateRequest wwwRequest;
    /// <summary>
    /// Set by other code during a download; reported like wwwRequest, but with the second argument
    /// of ShowLoginLoadProcess set to true.
    /// </summary>
    public WWW wwwDownLoad;
    float mTotalPregress;

    /// <summary>
    /// Final APK download URL that DecodeNeedUpdateApp computes, kept public so other code can show
    /// or reuse it.
    /// </summary>
    public string ShowUrl;

    /// <summary>
    /// Value of the "item" attribute of the IOSPlist element in the customer XML.
    /// </summary>
    string sPlistInfo;

    //客户配置信息
    string gameIP;
    /// <summary>
    /// Game server host (a literal IP or a domain name) and port, filled by the "ipadress" element
    /// in DecodeJJPhoneConfigData and read by ChangeIpPort.
    /// </summary>
    int gamePort;

    /// <summary>
    /// Starts the Android-style loader on every platform, so the customer XML is always read
    /// through WWW from streaming assets unless other code calls LoadLocalXml_IOS.
    /// </summary>
    void Awake()
    {
        Instance = this;
        mTotalPregress = 0;
        StartCoroutine(LoadLocalXml_Android());
    }
    /// <summary>
    /// Polls both progress sources each frame. A source is dropped only after its progress goes
    /// above 0.99, so a load that fails before then keeps being reported at its last value.
    /// </summary>
    void Update()
    {
        if (wwwRequest != null)
        {
            if (wwwRequest.progress <= 1)
            {
                TSingleton<UIManager>.Instance.ShowLoginLoadProcess(wwwRequest.progress, false);
                // Clearing the field here is what stops Update from reporting this request once it
                // is essentially complete.
                if (wwwRequest.progress > 0.99f)
                    wwwRequest = null;
            }
        }
        if (wwwDownLoad != null)
        {
            if (wwwDownLoad.progress <= 1)
            {
                TSingleton<UIManager>.Instance.ShowLoginLoadProcess(wwwDownLoad.progress, true);
                if (wwwDownLoad.progress > 0.99f)
                    wwwDownLoad = null;
            }
        }
        
    }

    #region ini客户端配置信息
    //读取客户端配置信息
    public void LoadLocalXml_IOS()
    {
        Debug.Log("data_hot");
        // Reads the XML synchronously from the Raw folder under Application.dataPath and hands the
        // text to the same decoder the Android path uses.
        string str = Application.dataPath + "/Raw/customerInfo.xml";
        string sssss = CommonManager.LoadXMLFile(str);
        DecodeCustomerInfo(sssss);
    }

    public IEnumerator LoadLocalXml_Android()
    {
        string path = string.Empty;
        // On Android, streaming assets sit inside the package and cannot be read as plain files,
        // which is why this path is loaded through WWW and awaited.
        path = Application.streamingAssetsPath + "/customerInfo.xml";
        WWW www = new WWW(path);
        yield return www;
        Debug.Log("数据 == " + www.text);
        DecodeCustomerInfo(www.text);
    }

    /// <summary>
    /// Resolves a host name to its first address and retries itself recursively on any exception,
    /// counting attempts through the ref parameter. Starting from 0, failures raise the count to 1,
    /// 2, 3 and 4, each followed by a retry. The fifth failure makes it 5, which is greater than 4,
    /// so it shows a reconnect message and returns. That gives at most five blocking lookups, and
    /// ServerIPAddress is left untouched when every attempt fails.
    /// </summary>
    void ParseHostAddresses(ServerAddress addressItem, string ipAdress, ref int parseNum)
    {
        try
        {
            Debug.Log("ipAdress:" + ipAdress);
            // Dns.GetHostAddresses blocks the calling thread. An empty result makes host[0] throw,
            // and that exception is retried like a failed lookup.
            IPAddress[] host = Dns.GetHostAddresses(ipAdress); Debug.Log("长度:" + host.Length);
            addressItem.ServerIPAddress = host[0]; Debug.Log("IP:" + addressItem.ServerIPAddress);
        }
        catch (Exception e)
        {
            parseNum++;
            if (parseNum > 4)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Network_Error_Pls_Reconnect"), 0.5f);
                return;
            }
            ParseHostAddresses(addressItem, ipAdress, ref parseNum);
        }
    }

    //解析客户端配置信息
    public void DecodeCustomerInfo(string XML)
    {
        // The customer XML is a flat list of child elements under the root, and each one is
        // recognised by its tag. Every branch reads the attribute with Attribute(...).Trim().
        // SecurityElement.Attribute returns null for a missing attribute, so a listed element
        // without its attribute throws here. Tags that are not listed are ignored.
        SecurityParser sp = new SecurityParser();
        sp.LoadXml(XML.Trim());
        SecurityElement se = sp.ToXml();
        foreach (SecurityElement element in se.Children)
        {
            if (element.Tag.Equals("IOSPlist"))
            {
                // Stored in sPlistInfo and also logged.
                sPlistInfo = element.Attribute("item").Trim();
                Debug.Log("sPlistInfo == " + sPlistInfo);
            }
            else if (element.Tag.Equals("customerID"))
            {
                string str = element.Attribute("item").Trim();
                Debug.Log("str == " + str);
                // Expects exactly two '_'-separated numbers. For example, "3_7" sets AreaID 3 and
                // WBFlag 7. Any other part count only shows an error note, and the previous values
                // stay. A non-numeric part makes Int32.Parse throw and ends the whole decode,
                // which also skips InitShareSdk.
                string[] IDList = str.Split('_');
                if (IDList.Length == 2)
                {
                    //地区
                    ConfigInfo.AreaID = Int32.Parse(IDList[0]);
                    //推广
                    ConfigInfo.WBFlag = Int32.Parse(IDList[1]);
                }
                else
                {
                    TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("XMLURLERROR"), 0.5f);
                }
            }
            else if (element.Tag.Equals("jubaopayid"))
            {
                ConfigInfo.JuBaoYunID = element.Attribute("item").Trim();
                Debug.Log(" ConfigInfo.JuBaoYunID == " + ConfigInfo.JuBaoYunID);
            }
            else if (element.Tag.Equals("RecommentLogin"))
            {
                string str = element.Attribute("item").Trim();
                Debug.Log(" RecommentLogin ==  " + str);
                // Only the exact text "0" turns the flag off; every other value turns it on.
                if (str == "0")
                {
                    GlobleConst.IsRecommentLogin = false;
                }
                else
                    GlobleConst.IsRecommentLogin = true;
            }
            else if (element.Tag.Equals("SelectSkinClient"))
            {
                string str = element.Attribute("item").Trim();
                Debug.Log(" SelectSkinClient ==  " + str);
                if (str == "0")
                {
                    GlobleConst.IsOpenSelectSkinClient = false;
                }
                else
                    GlobleConst.IsOpenSelectSkinClient = true;
            }
            else if (element.Tag.Equals("xmlLoadUrl"))
            {
                // Base URL used later for the phone config, for the download links and, through
                // DecodeJJPhoneConfigData, for WEB_SITE_URL.
                ConfigInfo.CONFIG_URL = element.Attribute("item").Trim();
                Debug.Log(" RecommentLogin ==  " + ConfigInfo.CONFIG_URL);
            }
            else if (element.Tag.Equals("mobkey"))//mob 标识
            {
                ConfigInfo.MobAppid = element.Attribute("item").Trim();
                Debug.Log(" MobAppid ==  " + ConfigInfo.MobAppid);
            }
            else if (element.Tag.Equals("wechatappid"))//微信登录
            {
                ConfigInfo.WeChatAppid = element.Attribute("item").Trim();
                Debug.Log(" wechatappid ==  " + ConfigInfo.WeChatAppid);
            }
            else if (element.Tag.Equals("wechatappsecret"))
            {
                ConfigInfo.WeChatAppSerect = element.Attribute("item").Trim();
                // This value is masked in the log, unlike the neighbouring ids.
                Debug.Log(" wechatappsecret ==  ***");
            }

                #region 集通支付
            else if (element.Tag.Equals("jtappid"))
            {
                // This branch creates a new JTPayStruct, and the jtkey, jtvector, jtmerid,
                // jtcomkey, jtreturnurl and jtnoticeurl branches write into that object. They
                // therefore depend on jtappid appearing before them in the XML, and a later
                // jtappid discards whatever those branches already stored.
                GameManager.Instance.m_JTPayStruct = new JTPayStruct();
                GameManager.Instance.m_JTPayStruct.JTAppid = element.Attribute("item").Trim();
                Debug.Log(" JTAppid ==  " + GameManager.Instance.m_JTPayStruct.JTAppid);
            }
            else if (element.Tag.Equals("jtkey"))
            {
                GameManager.Instance.m_JTPayStruct.JTKey = element.Attribute("item").Trim();
                Debug.Log(" jtkey ==  ***");
            }
            else if (element.Tag.Equals("jtvector"))
            {
                GameManager.Instance.m_JTPayStruct.JTVector = element.Attribute("item").Trim();
                Debug.Log(" JTVector ==  " + GameManager.Instance.m_JTPayStruct.JTVector);
            }
            else if (element.Tag.Equals("jtmerid"))
            {
                GameManager.Instance.m_JTPayStruct.JTMerid = element.Attribute("item").Trim();
                Debug.Log(" JTMerid ==  " + GameManager.Instance.m_JTPayStruct.JTMerid);
            }
            else if (element.Tag.Equals("jtcomkey"))
            {
                GameManager.Instance.m_JTPayStruct.JTComkey = element.Attribute("item").Trim();
                Debug.Log(" JTComkey ==  ***");
            }
            else if (element.Tag.Equals("jtreturnurl"))
            {
                GameManager.Instance.m_JTPayStruct.JTReturn_url = element.Attribute("item").Trim();
                Debug.Log(" JTReturn_url ==  " + GameManager.Instance.m_JTPayStruct.JTReturn_url);
            }
            else if (element.Tag.Equals("jtnoticeurl"))
            {
                GameManager.Instance.m_JTPayStruct.JTNotice_url = element.Attribute("item").Trim();
                Debug.Log(" JTNotice_url ==  " + GameManager.Instance.m_JTPayStruct.JTNotice_url);
            }
            #endregion

            else if (element.Tag.Equals("redpackagetranslate"))
            {
                // "from" and "to" are each optional. A missing value, or one that does not parse
                // as a short (-32768 to 32767), leaves the current ConfigInfo value unchanged.
                string fromStr = element.Attribute("from");
                if (!string.IsNullOrEmpty(fromStr))
                {
                    short value = 0;
                    if (short.TryParse(fromStr, out value))
                    {
                        ConfigInfo.RedPackageTranslateFrom = value;
                    }
                }
                string toStr = element.Attribute("to");
                if (!string.IsNullOrEmpty(toStr))
                {
                    short value = 0;
                    if (short.TryParse(toStr, out value))
                    {
                        ConfigInfo.RedPackageTranslateTo = value;
                    }
                }
                Debuger.LogTip(string.Concat("RedPackageTranslateFrom =", ConfigInfo.RedPackageTranslateFrom, "RedPackageTranslateTo= ", ConfigInfo.RedPackageTranslateTo));
            }
        }
        // Runs only after the whole loop, so the SDK is set up with the MobAppid and WeChat values
        // read above.
        InitShareSdk();
    }

    /// <summary>
    /// Adds the login SDK component to the ThirdPartyLogin object and configures it with the app
    /// key and the WeChat app id and secret. The same id and secret go to the chat, favourites and
    /// moments targets. ThirdPartyLogin.Instance must already exist.
    /// </summary>
    void InitShareSdk()
    {
        cn.sharesdk.unity3d.ShareSDK ss = ThirdPartyLogin.Instance.gameObject.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
        ss.appKey = ConfigInfo.MobAppid;
        ss.devInfo = new cn.sharesdk.unity3d.DevInfoSet();
        ss.devInfo.wechat = new cn.sharesdk.unity3d.WeChat();
        ss.devInfo.wechat.Enable = true;
        ss.devInfo.wechat.AppId = ConfigInfo.WeChatAppid;
        ss.devInfo.wechat.AppSecret = ConfigInfo.WeChatAppSerect;
        ss.devInfo.wechat.BypassApproval = false;
        ss.devInfo.wechatFavorites = new cn.sharesdk.unity3d.WeChatFavorites();
        ss.devInfo.wechatFavorites.Enable = true;
        ss.devInfo.wechatFavorites.AppId = ConfigInfo.WeChatAppid;
        ss.devInfo.wechatFavorites.AppSecret = ConfigInfo.WeChatAppSerect;

        ss.devInfo.wechatMoments = new cn.sharesdk.unity3d.WeChatMoments();
        ss.devInfo.wechatMoments.Enable = true;
        ss.devInfo.wechatMoments.AppId = ConfigInfo.WeChatAppid;
        ss.devInfo.wechatMoments.AppSecret = ConfigInfo.WeChatAppSerect;
        ss.devInfo.wechatMoments.BypassApproval = false;
        // The component is initialised before ThirdPartyLogin's own InitShareSdk runs, so that
        // step sees a configured SDK.
        ss.Init();
        ThirdPartyLogin.Instance.InitShareSdk();
    }
    #endregion
    /// <summary>
    /// 获取游戏列表 配置。
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetGameListInfoConfig()
    {
        string endStr = string.Empty;
        endStr = CommonManager.GetTestStr();
        string xmlPath = string.Empty;
        // Builds the address from WEB_SITE_URL, the test suffix and a random xRand value, so each
        // request has a distinct URL and no cache can answer it with an earlier copy.
        xmlPath = ConfigInfo.WEB_SITE_URL + "/Phone/jjgamelist" + endStr + ".xml?xRand=" + CommonManager.GetRandNum();

        Debug.Log("  xmlPath:" + xmlPath);
        WWW getData = new WWW(xmlPath);
        yield return getData;

        // On a download error the game list is left as it was and a UI note is shown.
        if (getData.error != null)
        {
            Debug.LogError("获取GameList  Xml失败！！ error:" + getData.error);

            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Failure_Get_UI_Config_File"), 0.5f);
            yield break;
        }
        Debug.Log("获取GameList  Xml成功");
        // InitGameInfoList clears and rebuilds GameManager.GameItemInfoList from this text.
        InitGameInfoList(getData.text);
    }
    /// <summary>
    /// 获取大厅UI配置。
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetHallUiConfig()
    {
        string endStr = string.Empty;
        endStr = CommonManager.GetTestStr();
        string xmlPath = string.Empty;
        // Uses the same URL scheme as the game list, with gameuiconfig as the base name.
        xmlPath = ConfigInfo.WEB_SITE_URL + "/Phone/gameuiconfig" + endStr + ".xml?xRand=" + CommonManager.GetRandNum();

        Debug.Log("gameuiconfig_xmlPath:" + xmlPath);
        WWW getData = new WWW(xmlPath);
        yield return getData;

        if (getData.error != null)
        {
            Debug.LogError("获取gameuiconfig  Xml失败！！ error:" + getData.error);
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Failure_Get_UI_Config_File"), 0.5f);
            yield break;
        }
        Debug.Log("获取hallui  Xml成功");
        // DecodeGetHallUiConfig also merges the bundled layout and refreshes visibility, so a
        // failed download above skips all of that.
        DecodeGetHallUiConfig(getData.text);
    }

    /// <summary>
    /// 获取UICONFIG 数据
    /// </summary>
    public void DecodeGetHallUiConfig(string XML)
    {
        // The list is rebuilt from scratch on every call. mFriendFuncList is cleared only when a
        // Button_Friend entry is parsed, so without one it keeps its earlier contents.
        TSingleton<UIConfigMgr>.Instance.mHallUIList.Clear();
        SecurityParser sp = new SecurityParser();
        sp.LoadXml(XML.Trim());
        SecurityElement se = sp.ToXml();
        foreach (SecurityElement element in se.Children)
        {
            if (element.Tag.Equals("uitypeid"))
            {
                // For example, id 5 sets UI_TYPE_ID and UISkinID to 5 and Name_Hall to
                // BaseName_Hall followed by "_5".
                ConfigInfo.UI_TYPE_ID = Int32.Parse(element.Attribute("id").Trim());
                ConfigInfo.Name_Hall = ConfigInfo.BaseName_Hall + "_" + ConfigInfo.UI_TYPE_ID;
                ConfigInfo.UISkinID = ConfigInfo.UI_TYPE_ID;
                Debug.Log("当前显示第几套皮肤 == " + ConfigInfo.Name_Hall);

                if (GlobleConst.IsOpenSelectSkinClient)
                {
                    // When skin selection is enabled, the skin saved under Key_UISkin (101 if none
                    // is saved) overrides the server id. Because GetDetailed runs after the loop
                    // and reads UISkinID, it loads the bundled layout for the player's skin.
                    int mUISkinID = CommonManager.GetIntPlayerPrefs("Key_UISkin", 101);
                    ConfigInfo.UISkinID = mUISkinID;
                    ConfigInfo.UI_TYPE_ID = mUISkinID;
                    ConfigInfo.Name_Hall = ConfigInfo.BaseName_Hall + "_" + ConfigInfo.UI_TYPE_ID;
                }
            }
            else if (element.Tag.Equals("gametype"))
            {
                int type = Int32.Parse(element.Attribute("pingtai").Trim());
                // Only 1 maps to PlatformType 1; every other number maps to 2.
                if (type == 1)
                {
                    //手机&&Pad
                    ConfigInfo.PlatformType = 1;
                }
                else
                {
                    //手机&&PC
                    ConfigInfo.PlatformType = 2;
                }
            }
            else if (element.Tag.Equals("language"))
            {
                // The three flags are checked in the order english, fanti, chinese, and each later
                // match overwrites the earlier one. For example, english=1, fanti=1, chinese=0
                // gives MLanguage 3. If none is 1, MLanguage keeps its previous value. All three
                // attributes must be present and numeric, or Int32.Parse throws.
                int _mLanguage = 1;
                _mLanguage = Int32.Parse(element.Attribute("english").Trim());
                if (_mLanguage == 1)
                {
                    ConfigInfo.MLanguage = 2;
                }

                _mLanguage = Int32.Parse(element.Attribute("fanti").Trim());
                if (_mLanguage == 1)
                {
                    ConfigInfo.MLanguage = 3;
                }

                _mLanguage = Int32.Parse(element.Attribute("chinese").Trim());
                if (_mLanguage == 1)
                {
                    ConfigInfo.MLanguage = 1;
                }
                //初始化语言
                TSingleton<TextManager>.Instance.SetLanguageType(ConfigInfo.MLanguage);
                //语言刷新
                BaseUI.LanguageChange();
            }
            else if (element.Tag.Equals("logintype"))
            {
                // Each login method is enabled only by the exact text "1".
                ConfigInfo.IsEnableAccount = element.Attribute("account").Trim() == "1" ? true : false;
                ConfigInfo.IsEnableGuest = element.Attribute("guest").Trim() == "1" ? true : false;
                ConfigInfo.IsEnableTelePhone = element.Attribute("telephone").Trim() == "1" ? true : false;
                ConfigInfo.IsEnableWeiXin = element.Attribute("weixin").Trim() == "1" ? true : false;
                ConfigInfo.IsEnableQQ = element.Attribute("qq").Trim() == "1" ? true : false;
            }
            else if (element.Tag.Equals("controlPosition"))
            {
                ConfigInfo.IsEnablePosition = element.Attribute("id").Trim() == "1" ? true : false;
            }
            else if (element.Tag.Equals("platform"))
            {
                    //item 区分手机_&&PC_ 和 手机_&&Pad
                    //PC Pad _ 在这里没有区别
                    foreach (SecurityElement item in element.Children)
                    {
                        // Each child of the platform element becomes one HallUILayout, filled from
                        // its isshow, uiname, spritename and functionname children; other child
                        // tags are ignored. An item with no children still adds an empty slot.
                        HallUILayout slot = new HallUILayout();
                        foreach (SecurityElement p in item.Children)
                        {
                            switch (p.Tag)
                            {
                                case "isshow":
                                    slot.isShow = p.Text == "1" ? true : false;
                                    break;
                                case "uiname":
                                    slot.uiName = p.Text;
                                    break;
                                case "spritename":
                                    slot.spritesName = p.Text;
                                    break;
                                case "functionname":
                                    slot.functionName = p.Text;
                                    // The friend button's item also carries the friend
                                    // sub-function nodes, which are parsed from the same element
                                    // here.
                                    if (slot.functionName == "Button_Friend")
                                    {
                                        GetFriendChildNote(item);
                                    }
                                    break;
                            }
                        }
                        // The slots are kept in document order. InitLocalData later finds them by
                        // the first matching functionName.
                        TSingleton<UIConfigMgr>.Instance.mHallUIList.Add(slot);
                    }
            }
            else
            {
                Debug.LogError("未知字段");
            }
        }
        // GetDetailed must run after the loop, because it merges layout into the entries just
        // added to mHallUIList and mFriendFuncList. HallUIVisible then applies the merged result.
        GetDetailed(ConfigInfo.UI_TYPE_ID);
        TSingleton<UIConfigMgr>.Instance.HallUIVisible();
    }

    /// <summary>
    /// Rebuilds mFriendFuncList from the "node" children of the friend button item, skipping any
    /// other tag. A node without a functionname is logged and dropped, because InitLocalData
    /// matches entries by that name.
    /// </summary>
    public void GetFriendChildNote(SecurityElement mElement)
    {
        TSingleton<UIConfigMgr>.Instance.mFriendFuncList.Clear();
        foreach (SecurityElement item in mElement.Children)
        {
            if (!item.Tag.Equals("node"))
                continue;
            HallUILayout slot = new HallUILayout();
            foreach (SecurityElement p in item.Children)
            {
                switch (p.Tag)
                {
                    case "isshow":
                        slot.isShow = p.Text == "1" ? true : false;
                        break;
                    case "functionname":
                        slot.functionName = p.Text;
                        break;
                    case "uiname":
                        slot.uiName = p.Text;
                        break;
                    case "spritename":
                        slot.spritesName = p.Text;
                        break;
                }
            }

            if (string.IsNullOrEmpty(slot.functionName))
            {
                Debug.Log("好友下子节点错误");
            }
            else
                TSingleton<UIConfigMgr>.Instance.mFriendFuncList.Add(slot);
        }
    }


    /// <summary>
    /// Reads the layout from a bundled TextAsset picked by ConfigInfo.UISkinID. For example, skin
    /// 101 loads Resources path "Phone/UIControl/101_hot". Each child element becomes a
    /// HallUILayout, and the ones that have a functionName are merged into the downloaded entries.
    /// </summary>
    public void GetDetailed(int uiTypeID)
    {
        int m_SkinID = ConfigInfo.UISkinID;
        string fileUrl = "Phone/UIControl/" + m_SkinID + "_hot";
        TextAsset text = Resources.Load(fileUrl) as TextAsset;

        // The asset must exist; Resources.Load returns null for a missing path, and reading .text
        // then throws.
        string UIXML = text.text;

        SecurityParser sp = new SecurityParser();
        sp.LoadXml(UIXML.Trim());
        SecurityElement se = sp.ToXml();
        foreach (SecurityElement element in se.Children)
        {
            HallUILayout slot = new HallUILayout();
            foreach (SecurityElement p in element.Children)
            {
                switch (p.Tag)
                {
                    case "uiname":
                        slot.uiName = p.Text;
                        break;
                    case "spritename":
                        slot.spritesName = p.Text;
                        break;
                    case "position":
                        // The position format is "x|y|depth". For example, "120|-40|3" gives
                        // Vector3(120, -40, 0) and depth 3. Position, buttonNamePosition,
                        // buttonLabelSize, isTop and isGradient are parsed without a try block, so
                        // a malformed value there stops the whole layout parse.
                        string[] Position = p.Text.Split('|');
                        slot.mVector3 = new Vector3(int.Parse(Position[0]), int.Parse(Position[1]), 0);
                        slot.mDepth = int.Parse(Position[2]);
                        break;
                    case "functionname":
                        slot.functionName = p.Text;
                        break;
                    case "buttonName":
                        slot.buttonName = p.Text;
                        break;
                    case "buttonNamePosition":
                        string[] PositionTwo = p.Text.Split('|');
                        slot.buttonNamePosition = new Vector3(int.Parse(PositionTwo[0]), int.Parse(PositionTwo[1]), 0);
                        break;
                    case "buttonLabelSize":
                        slot.buttonLabelSize = int.Parse(p.Text);
                        break;
                    case "buttonLabelColor":
                        try
                        {
                            // The colour format is "r|g|b|a" with 0 to 255 channels, each divided
                            // by 255. For example, "255|128|0|255" gives about (1, 0.502, 0, 1). A
                            // malformed colour is logged, and the slot keeps its default.
                            string[] Color = p.Text.Split('|');
                            slot.buttonLabelColor = new UnityEngine.Color(int.Parse(Color[0]) / 255f, int.Parse(Color[1]) / 255f, int.Parse(Color[2]) / 255f, int.Parse(Color[3]) / 255f);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError("解析UI配置 字体颜色选项 出错 " + e);
                        }
                        break;
                    case "isTop":
                        // The text must parse as an integer; only 1 means true.
                        slot.isTop = int.Parse(p.Text) == 1 ? true : false;
                        break;
                    case "isGradient":
                        slot.isGradient = int.Parse(p.Text) == 1 ? true : false;
                        break;
                    case "TopGradient":
                        try
                        {
                            string[] Color = p.Text.Split('|');
                            slot.mTopGradient = new UnityEngine.Color(int.Parse(Color[0]) / 255f, int.Parse(Color[1]) / 255f, int.Parse(Color[2]) / 255f, int.Parse(Color[3]) / 255f);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError("解析UI配置 字体渐变上颜色选项 出错 " + e);
                        }
                        break;
                    case "BottomGradient":
                        try
                        {
                            string[] Color = p.Text.Split('|');
                            slot.mBottomGradient = new UnityEngine.Color(int.Parse(Color[0]) / 255f, int.Parse(Color[1]) / 255f, int.Parse(Color[2]) / 255f, int.Parse(Color[3]) / 255f);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError("解析UI配置 字体渐变下颜色选项 出错 " + e);
                        }
                        break;
                    case "SpacingX":
                        try
                        {
                            string[] Color = p.Text.Split('|');

                            // Two '|'-separated integers become the label's spacing vector.
                            slot.mSpacingX = new Vector2(int.Parse(Color[0]), int.Parse(Color[1]));
                        }
                        catch (Exception e)
                        {
                            Debug.LogError("解析UI配置 字体间距选项 出错 " + e);
                        }
                        break;
                    case "EffectType":
                        try
                        {
                            // The integer is cast straight to UILabel.Effect, so the number must
                            // match an enum value's position.
                            slot.effectType = (UILabel.Effect)int.Parse(p.Text);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError("解析UI配置 效果类型 出错 " + e);
                        }
                        break;
                    case "EffectColor":
                        try
                        {
                            string[] Color = p.Text.Split('|');
                            slot.effectColor = new UnityEngine.Color(int.Parse(Color[0]) / 255f, int.Parse(Color[1]) / 255f, int.Parse(Color[2]) / 255f, int.Parse(Color[3]) / 255f);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError("解析UI配置 效果颜色 出错 " + e);
                        }
                        break;
                    case "EffectSpacing":
                        try
                        {
                            string[] Effect = p.Text.Split('|');

                            // Unlike the other pairs, these two parts are parsed as floats, so
                            // decimals such as "1.5|1.5" are accepted.
                            slot.effectSpacing = new Vector2(float.Parse(Effect[0]), float.Parse(Effect[1]));
                        }
                        catch (Exception e)
                        {
                            Debug.LogError("解析UI配置 效果颜色 出错 " + e);
                        }
                        break;
                }
            }
            // A slot without a functionName has nothing to match and is discarded.
            if (!string.IsNullOrEmpty(slot.functionName))
            {
                InitLocalData(slot);
            }
        }
    }

    /// <summary>
    /// 大厅装载Xml数据，这里对本地配置数据的Xml进行匹配，用服务器读到的数据替换掉本地的。
    /// </summary>
    /// <param name="gameItem"></param>
    public void InitLocalData(HallUILayout gameItem)
    {
        // Finds the downloaded entry whose functionName equals the layout slot's, searching
        // mHallUIList first and mFriendFuncList only when the hall list has no match. It then
        // copies the layout fields onto that entry. isShow and functionName are not copied, so
        // visibility and identity stay as the downloaded config set them. An unmatched name is
        // only logged.
        int index = -1;
        for (int i = 0; i < TSingleton<UIConfigMgr>.Instance.mHallUIList.Count; i++)
        {
            if (gameItem.functionName == TSingleton<UIConfigMgr>.Instance.mHallUIList[i].functionName)
            {
                index = i;
                break;
            }
        }

        HallUILayout hall = null;

        // -1 means no hall entry matched, so the friend list is searched next.
        if (index == -1)
        {
            //在好友列表下找子节点。
            for (int i = 0; i < TSingleton<UIConfigMgr>.Instance.mFriendFuncList.Count; i++)
            {
                if (gameItem.functionName == TSingleton<UIConfigMgr>.Instance.mFriendFuncList[i].functionName)
                {
                    hall = TSingleton<UIConfigMgr>.Instance.mFriendFuncList[i];
                    break;
                }
            }
        }
        else
            hall = TSingleton<UIConfigMgr>.Instance.mHallUIList[index];

        if (hall == null)
        {
            Debug.LogError("Xml  数据不匹配 gameItem.functionName=" + gameItem.functionName);
        }
        else
        {
            // The entry is changed in place, and UIConfigMgr's lists hold this same object, so the
            // next HallUIVisible sees the new values.
            hall.buttonLabelColor = gameItem.buttonLabelColor;
            hall.buttonLabelSize = gameItem.buttonLabelSize;
            hall.buttonName = gameItem.buttonName;
            hall.buttonNamePosition = gameItem.buttonNamePosition;
            hall.isTop = gameItem.isTop;
            hall.uiName = gameItem.uiName;
            hall.spritesName = gameItem.spritesName;
            hall.mVector3 = gameItem.mVector3;
            hall.mDepth = gameItem.mDepth;

            hall.mBottomGradient = gameItem.mBottomGradient;
            hall.mTopGradient = gameItem.mTopGradient;
            hall.isGradient = gameItem.isGradient;
            hall.mSpacingX = gameItem.mSpacingX;
            hall.effectType = gameItem.effectType;
            hall.effectColor = gameItem.effectColor;
            hall.effectSpacing = gameItem.effectSpacing;
        }
    }

    /// <summary>
    /// Rebuilds GameManager.GameItemInfoList from the "item" children of the root. Each item reads
    /// gameid, gamename and phonever, and any other tags are skipped.
    /// </summary>
    public void InitGameInfoList(string gameList)
    {
        GameManager.Instance.GameItemInfoList.Clear();
        SecurityParser sp = new SecurityParser();
        sp.LoadXml(gameList.Trim());
        SecurityElement se = sp.ToXml();
        foreach (SecurityElement element in se.Children)
        {
            if (element.Tag.Equals("item"))
            {
                GameItemInfo item = new GameItemInfo();
                foreach (SecurityElement p in element.Children)
                {
                    switch (p.Tag)
                    {
                        case "gameid":
                            // Must be a non-negative integer; otherwise uint.Parse throws and the
                            // list is left partly built.
                            item.GameID = uint.Parse(p.Text);
                            break;
                        case "gamename":
                            // The XML holds a text key, and the displayed name is its localized
                            // text.
                            item.GameName = TextManager.GetTextByKey(p.Text);
                            break;
                        case "phonever":
                            int gameVersion = 1;
                            // TryParse writes 0 to its out argument on failure, so the default of
                            // 1 does not survive bad input. For example, "abc" gives GameVersion
                            // 0.
                            int.TryParse(p.Text, out gameVersion);
                            item.GameVersion = gameVersion;
                            break;
                    }
                }
                Debug.Log("gameid:" + item.GameID + "/gamename:" + item.GameName + "/gamever" + item.GameVersion);
                GameManager.Instance.GameItemInfoList.Add(item);
            }
        }
    }

    /// <summary>
    /// 获取偏方轻量版配置Xml信息
    /// </summary>
    /// <returns></returns>
    IEnumerator GetJJPhoneConfigData()
    {
        string configUrl = string.Empty;
        // Built from CONFIG_URL, not WEB_SITE_URL, because this download is what sets
        // WEB_SITE_URL. UnityEngine.Random.Range with int arguments excludes the upper bound, so
        // xRand is between 1 and 9999998.
        configUrl = ConfigInfo.CONFIG_URL + "/Phone/JieJi/data"+CommonManager.GetTestStr()+".xml?xRand=" + UnityEngine.Random.Range(1, 9999999);
        WWW www = new WWW(configUrl);
        Debug.Log("configUrl  :" + configUrl);
        yield return www;
        // A failure is only logged. No UI note is shown, and ConfigInfo keeps its previous values.
        if (www.error != null)
        {
            Debug.LogError(www.error);
            yield break;
        }
        DecodeJJPhoneConfigData(www.text);
    }
    /// <summary>
    /// 解析Xml数据
    /// </summary>
    /// <param name="XML"></param>
    public void DecodeJJPhoneConfigData(string XML)
    {
        Debug.Log("DecodeJJPhoneConfigData:" + XML);
        SecurityParser sp = new SecurityParser();
        // Unlike the other decoders, this one does not trim the input before parsing.
        sp.LoadXml(XML);
        SecurityElement se = sp.ToXml();
        foreach (SecurityElement element in se.Children)
        {
            if (element.Tag.Equals("service"))
            {
                ConfigInfo.WEB_SERVICE_URL = element.Attribute("url").Trim();
            }
            else if (element.Tag.Equals("download"))
            {

                // The download element's attributes are not read; it only copies CONFIG_URL into
                // WEB_SITE_URL, which the game list, hall UI and version fetches then use.
                ConfigInfo.WEB_SITE_URL = ConfigInfo.CONFIG_URL;
            }
            else if (element.Tag.Equals("duihuan"))
            {
                ConfigInfo.URL_DUIHUAN = element.Attribute("url").Trim();
            }
            else if (element.Tag.Equals("androidlogo"))
            {
                //客户Logo
                ConfigInfo.LogoUrl = element.Attribute("url").Trim();
            }
            else if (element.Tag.Equals("ioslogo"))
            {
                //不做处理
            }
            else if (element.Tag.Equals("gameratio"))
            {
                string str = element.Attribute("ratio").Trim();
                // The ratio needs a ':' separator, or strlist[1] throws. Only the right-hand part
                // is kept; for example, "1:100" sets CoinRadio 100, and a non-numeric right part
                // sets 0.
                string[] strlist = str.Split(':');
                long.TryParse(strlist[1], out ConfigInfo.CoinRadio);
            }
            else if (element.Tag.Equals("pingtai"))
            {
                ConfigInfo.PingTaiName = element.Attribute("name").Trim();
            }
            else if (element.Tag.Equals("partnerid"))
            {
                ConfigInfo.PingTaiID = element.Attribute("name").Trim();
            }
            else if (element.Tag.Equals("paytype"))
            {
                string str = element.Attribute("IsDefault").Trim();
                // Only the exact text "1" makes this the default payment type.
                if (str == "1")
                {
                    ConfigInfo.IsDefaultPayMent = true;
                }
                else
                {
                    ConfigInfo.IsDefaultPayMent = false;
                }
            }
            else if (element.Tag.Equals("PayConfig"))
            {
                // Each pay flag is updated only when its attribute is present, so an absent
                // attribute keeps the earlier value. A present attribute must be an integer, and
                // only 1 means enabled.
                if (element.Attributes["IsWeiXinpay"] != null)
                {
                    ConfigInfo.IsWeiXinpay = int.Parse(element.Attribute("IsWeiXinpay").Trim()) == 1 ? true : false;
                }
                if (element.Attributes["IsAlipay"] != null)
                {
                    ConfigInfo.IsAlipay = int.Parse(element.Attribute("IsAlipay").Trim()) == 1 ? true : false;
                }
                if (element.Attributes["IsCardpay"] != null)
                {
                    ConfigInfo.IsCardpay = int.Parse(element.Attribute("IsCardpay").Trim()) == 1 ? true : false;
                }
                if (element.Attributes["IsJuBaoYunpay"] != null)
                {
                    ConfigInfo.IsJuBaoYunPay = int.Parse(element.Attribute("IsJuBaoYunpay").Trim()) == 1 ? true : false;
                }
                if (element.Attributes["IsJunFuTongpay"] != null)
                {
                    ConfigInfo.IsJunFuTongPay = int.Parse(element.Attribute("IsJunFuTongpay").Trim()) == 1 ? true : false;
                }
                Debug.LogError("Pay : IsWeiXinpay " + ConfigInfo.IsWeiXinpay + " IsAlipay : " + ConfigInfo.IsAlipay + " IsCardpay " + ConfigInfo.IsCardpay + " IsJuBaoYunpay " + ConfigInfo.IsJuBaoYunPay + " IsJunFuTongpay " + ConfigInfo.IsJunFuTongPay);
            }
            else if (element.Tag.Equals("UITypes"))
            {
                if (element.Attributes["Type"] != null)
                {
                    string typesXml = element.Attribute("Type");
                    string[] typesXmlArr = typesXml.Split('_');
                    // The '_'-separated list replaces the whole array. For example, "1_3_5" gives
                    // {1, 3, 5}, and an entry that does not parse becomes 0.
                    ConfigInfo.UITypes = new int[typesXmlArr.Length];
                    for (int i = 0; i < typesXmlArr.Length; i++)
                    {
                        int.TryParse(typesXmlArr[i], out ConfigInfo.UITypes[i]);
                    }
                }
            }
            else if (element.Tag.Equals("ipadress"))
            {
                //配置客户端的IP，和认证服务器IP一致
                gameIP = element.Attribute("ip").Trim();
                // The port must be numeric, or Int32.Parse ends the decode. These values take
                // effect only when ChangeIpPort is called.
                gamePort = Int32.Parse(element.Attribute("port").Trim());
                Debug.Log("gameIP == " + gameIP + "gamePort == " + gamePort);
            }
        }
    }

    /// <summary>
    /// 切换ip域名解析。
    /// </summary>
    public void ChangeIpPort()
    {
        Debug.Log("域名转换");

        // Builds a new ServerAddress from gameIP and gamePort, so it needs DecodeJJPhoneConfigData
        // to have run first. A literal IP is parsed directly, and anything else goes through DNS
        // with retries. The result is stored in ConfigInfo even when no address could be found.
        ServerAddress addressItem = new ServerAddress();
        string ipAdrStr = gameIP;
        addressItem.ServerPort = gamePort;
        if (CommonManager.IsIPString(ipAdrStr))
        {
            // IPAddress.TryParse already sets its out argument to null on failure; the explicit
            // assignment makes the failed state plain.
            if (!System.Net.IPAddress.TryParse(ipAdrStr, out addressItem.ServerIPAddress))
            {
                addressItem.ServerIPAddress = null;
            }
        }
        else
        {
            int dnsParseNum = 0;
            // The counter starts at 0 so ParseHostAddresses allows its full five attempts. The
            // call blocks until a lookup succeeds or the attempts run out.
            ParseHostAddresses(addressItem, ipAdrStr, ref dnsParseNum);
        }

        ConfigInfo.ServerAddress = addressItem;
    }

    /// <summary>
    /// 获取客户端大厅版本信息。
    /// </summary>
    /// <returns></returns>
    public IEnumerator NeedUpdateApp()
    {
        string url = string.Empty;
        // Uses WEB_SITE_URL, so the phone config must already be decoded. Random.Range(1, 999999)
        // gives an xRand value from 1 to 999998.
        url = ConfigInfo.WEB_SITE_URL + "/Phone/jjhall" + CommonManager.GetTestStr() + ".xml?xRand=" + UnityEngine.Random.Range(1, 999999);
        WWW getData = new WWW(url);
        Debug.LogError("   NeedUpdateApp url:" + url);
        yield return getData;
        // Unlike the other fetches, an empty error string is also treated as success here. On
        // failure only a note is shown, and neither the update dialog nor the resource check
        // starts.
        if (!string.IsNullOrEmpty(getData.error))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Get_Hall_Version_Failure_Download"), 0.5f);
        }
        else
        {
            DecodeNeedUpdateApp(getData.text);
        }

    }


    public void DecodeNeedUpdateApp(string XML)
    {

        SecurityParser sp = new SecurityParser();
        sp.LoadXml(XML);
        SecurityElement se = sp.ToXml();
        string androidUrl = string.Empty;
        string iphoneUrl = string.Empty;
        List<Version> verSionList = new List<Version>();
        // A bad AppVer or Hallver number throws inside the loop. It is caught and logged, and the
        // rest of the method carries on with whatever was read before the failure.
        try
        {
            foreach (SecurityElement element in se.Children)
            {
                if (element.Tag.Equals("androidUrl"))
                {
                    androidUrl = element.Text;
                    Debug.Log("  androidUrl:" + androidUrl);
                }
                else if (element.Tag.Equals("iphoneUrl"))
                {
                    iphoneUrl = element.Text;
                    Debug.Log("  iphoneUrl:" + iphoneUrl);
                }
                else if (element.Tag.Equals("AppVer"))
                {
                    GameManager.Instance.AppServerVer = int.Parse(element.Text.Trim());
                }
                else if (element.Tag.Equals("Hallver"))
                {
                    GameManager.Instance.HallServerVersion = int.Parse(element.Text.Trim());
                }

            }
        }
        catch (Exception e)
        {
            Debug.LogError("版本列表 ex:" + e.Message);
        }

        string downloadUrl = string.Empty;
        int appVer = 100;

        downloadUrl = ConfigInfo.CONFIG_URL + androidUrl;
        if (downloadUrl.Contains("$"))
        {
            downloadUrl = downloadUrl.Replace("$", GetAreaWBFlagStr());
        }
        // When androidUrl contains '$', the area suffix replaces it; for example, AreaID 3 and
        // WBFlag 7 turn "/apk/jjhall$.apk" into "/apk/jjhall_3_7.apk" after CONFIG_URL. Otherwise
        // the file name after the last '/' is replaced with "jjhall_3_7.apk".
        downloadUrl = ConfigInfo.CONFIG_URL + androidUrl;
        if (downloadUrl.Contains("$"))
        {
            downloadUrl = downloadUrl.Replace("$", GetAreaWBFlagStr());
        }
        else
        {
            downloadUrl = downloadUrl.Substring(0, downloadUrl.LastIndexOf('/') + 1) + "jjhall" + GetAreaWBFlagStr() + ".apk";
        }


        appVer = CommonManager.GetAppVersion();
        Debug.Log("app版本号:" + appVer);
        ShowUrl = downloadUrl;
        Debug.LogError("服务器版本:" + GameManager.Instance.AppServerVer + "///currentVersion:" + appVer);
        // An update is required only when the server version is strictly greater than the
        // installed one. IsNeedUpdate is never cleared here, so a true value set earlier still
        // triggers the dialog.
        if (GameManager.Instance.AppServerVer > appVer)
        {
            GameManager.Instance.IsNeedUpdate = true;
        }

        if (GameManager.Instance.IsNeedUpdate)
        {
            TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
            {
                title = TextManager.GetTextByKey("Prompt"),
                message = TextManager.GetTextByKey("UpdataAPK")
               ,
                buttonYesName = TextManager.GetTextByKey("Sure")
               ,
                actionYes = () =>
                {
                    // The lambda captures downloadUrl, so the confirmed download uses the URL
                    // computed in this call.
                    StartCoroutine(GameManager.Instance.DownLoadHall(downloadUrl));
                }
            });
        }
        else
        {
            // With no app update pending, the loading panel opens, and the shared hall resources
            // are checked against HallServerVersion using game id 0.
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.LoginLoad);
            //下载房间公共资源。
            StartCoroutine(DownLoad.Instance.CheckResUpdate(0u, TextManager.GetTextByKey("Hall"), GameManager.Instance.HallServerVersion));
        }
    }


    /// <summary>
    /// 拼接   _地区_推广号
    /// </summary>
    private string GetAreaWBFlagStr()
    {
        // For example, AreaID 3 and WBFlag 7 give "_3_7".
        return "_" + ConfigInfo.AreaID + "_" + ConfigInfo.WBFlag;
    }
}
