/*
 * Login panel with QQ, WeChat, guest and account buttons, plus an account subpanel that can fill
 * in a remembered account and password. Each button leads to BeginLogin, which may first show the
 * recommend-code panel, then makes sure the socket is connected and records the chosen login type.
 * Update polls every frame until the connection succeeds, then sends the matching login request
 * once. mIsSavedPsd and mIsCalChange decide whether the password in the field is the stored one,
 * which is sent as it is, or a typed one, which is hashed first.
 */
using System;
using UnityEngine;

public class Login : BaseUIPanel {
    protected GameObject mButton_QQLogin;     //QQ登录
    protected GameObject mButton_WeiXinLogin; // 微信登录
    protected GameObject mButton_Guest;       // 游客登录
    private GameObject mButton_Account;       // 账户登录
    private UIGrid mUIGrid_LoginTypes;        // 登录按钮表格
    private GameObject obj_Login;             // 登录布局

	/// <summary>
	/// Set by BeginLogin's completion action; Update clears it after acting, so each click sends
	/// only one login request.
	/// </summary>
	bool isClickBtn = false;			//定时刷新判断

	/// <summary>
	/// E_Max means no type has been chosen yet; if Update reaches it, it only logs an error.
	/// </summary>
	E_ACCOUNT_TYPE mLoginType = E_ACCOUNT_TYPE.E_Max;

    // 账户登录
    Transform mAccountLogin;
    private string account;         //账号
    private string password;        //密码
    private GameObject mButton_Login;
    UIInput input_LoginID;          //账号
    UIInput input_PassID;           //密码
    UIToggle toggle_RememberAccount;

    UILabel mLabel_Title;
    UILabel mLabel_AccountName;
    UILabel mLabel_PsdName;
    UILabel mLabel_RemberPsd;
    UILabel mLabel_InputAcount;
    UILabel mLabel_InputPsd;

    /// <summary>
    /// True while the password field holds the stored UserLoginPassword. AccountEnterRoom then
    /// sends it without passing it through GetMd5StaticLoginPasswd.
    /// </summary>
    private bool mIsSavedPsd = false;       // 在输入密码的时候是否需要进行md5
    /// <summary>
    /// False while ShowAccountPanel writes the inputs itself, so that filling the field in code
    /// does not clear mIsSavedPsd in OnInputPasswordChange.
    /// </summary>
    private bool mIsCalChange = false;      // 是否计算password的变化
	protected override void InitUI()
    {
        base.InitUI();

        // These paths must match the prefab hierarchy: FindChild returns null for a missing child,
        // and the following .gameObject or GetComponent call would then throw.
        mUIGrid_LoginTypes = mTran.FindChild("Content/LoginType/LoginTypes").GetComponent<UIGrid>();
        mButton_QQLogin = mTran.FindChild("Content/LoginType/LoginTypes/Button_QQ").gameObject;
        mButton_WeiXinLogin = mTran.FindChild("Content/LoginType/LoginTypes/Button_WeiXing").gameObject;
        mButton_Guest = mTran.FindChild("Content/LoginType/LoginTypes/Button_Guest").gameObject;
        obj_Login = mTran.FindChild("Content/LoginType").gameObject;

        // The account button sits under LoginType, not under the LoginTypes grid, so the grid
        // reposition in UIFuncitionSwitch does not place it.
        mButton_Account = mTran.FindChild("Content/LoginType/Buton_Account").gameObject;

        mAccountLogin = mTran.FindChild("Content/AccountLoginPanel");

        UIEventListener.Get(mButton_QQLogin).onClick = QQLogin;
        UIEventListener.Get(mButton_WeiXinLogin).onClick = WeiXinLogin;
        UIEventListener.Get(mButton_Guest).onClick = GuestLogin;
        UIEventListener.Get(mButton_Account).onClick = AccountLogin;

        // Only the title label is optional; OnLanguageChanged checks mLabel_Title in the same way
        // before it sets the text.
        if (mAccountLogin.FindChild("Content/Top/Title/Label_Title"))
        {
            mLabel_Title = mAccountLogin.FindChild("Content/Top/Title/Label_Title").GetComponent<UILabel>();
        }
        mLabel_AccountName = mAccountLogin.FindChild("Content/AccountInput/Label_Name").GetComponent<UILabel>();
        mLabel_PsdName = mAccountLogin.FindChild("Content/PasswordInput/Label_Name").GetComponent<UILabel>();
        mLabel_RemberPsd = mAccountLogin.FindChild("Content/Toggle_JZMM/Label_JZMM").GetComponent<UILabel>();
        mLabel_InputAcount = mAccountLogin.FindChild("Content/AccountInput/Input/Label").GetComponent<UILabel>();
        mLabel_InputPsd = mAccountLogin.FindChild("Content/PasswordInput/Input/Label").GetComponent<UILabel>();

        mButton_Login = mAccountLogin.FindChild("Content/Button_Login").gameObject;
        input_LoginID = mAccountLogin.FindChild("Content/AccountInput/Input").GetComponent<UIInput>();
        input_PassID = mAccountLogin.FindChild("Content/PasswordInput/Input").GetComponent<UIInput>();
        toggle_RememberAccount = mAccountLogin.FindChild("Content/Toggle_JZMM").GetComponent<UIToggle>();
        UIEventListener.Get(mButton_Login.gameObject).onClick = AccountEnterRoom;
        // EventDelegate.Set replaces any delegates already on the list, so calling InitUI again
        // does not stack handlers.
        EventDelegate.Set(toggle_RememberAccount.onChange, Button_RemberPsd);
        EventDelegate.Set(input_PassID.onChange, OnInputPasswordChange);

        var obj = mAccountLogin.FindChild("Content/Top/Button_Close").gameObject;
        UIEventListener.Get(obj).onClick = Button_Close;

        // 账号和密码的输入类型限定
        input_LoginID.inputType = UIInput.InputType.Standard;
        input_LoginID.validation = UIInput.Validation.Username;
        input_LoginID.keyboardType = UIInput.KeyboardType.Default;
        input_PassID.inputType = UIInput.InputType.Password;
        input_PassID.validation = UIInput.Validation.None;
        input_PassID.keyboardType = UIInput.KeyboardType.Default;

        // 首次加载也需要开关功能
        UIFuncitionSwitch();
	}

    public override void ShowPanel(Action action = null)
    {
        TSingleton<UIManager>.Instance.SceneType = UIPanelDefine.SceneType.Login;
        base.ShowPanel(action);
        Action<BaseUIPanel> cbk = (uiPanel) =>
        {
            UILoginBGPanel panel = (UILoginBGPanel)uiPanel;
            panel.SetEffectVisible(true);
        };
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.LoginBG, cbk);
        // The account subpanel has its own UIPanel, so its depth must sit above this panel's Depth
        // or it would be drawn underneath.
        mAccountLogin.GetComponent<UIPanel>().depth = Depth + 1;        // 把账户登录的面板界面 层级调整至login面板层级的上面
        // Every show starts with the account subpanel closed and the login buttons visible.
        ShowAccountPanel(false);
    }

	void Update()
	{
		if (isClickBtn && NetController.Instance.isConnectedSucess)
		{
			Debug.LogError("连接成功");
			isClickBtn = false;
			if (mLoginType == E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_AUTO)
			{
				Debug.LogError("发送平台登录消息");
				// Guest login uses the device's unique identifier as the account and an empty
				// password.
				NetController.Instance.LoginMsg(SystemInfo.deviceUniqueIdentifier, string.Empty, E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_AUTO, SystemInfo.deviceName);
			}
			else if (mLoginType == E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_THIRD_QQ)
			{
				// Third-party SDK login starts only after the socket reports a successful
				// connection.
				ThirdPartyLogin.Instance.QQPlatformLogin();
			}
			else if (mLoginType == E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_THIRD_WEIXIN)
			{
				ThirdPartyLogin.Instance.WechatPlatformLogin();
			}
            else if(mLoginType == E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_NORMAL)
            {
                // account and password were set earlier by AccountEnterRoom or QuickLogin, already
                // hashed where needed.
                NetController.Instance.LoginMsg(account, password, E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_NORMAL, SystemInfo.deviceName);
            }
            else
            {
                Debug.LogError("错误");
            }
		}
	}

    public override void HidePanel(Action action = null)
    {
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.LoginBG, null);
        base.HidePanel(action);
    }

    public void ShowAccountPanel(bool isShow)
    {
        mAccountLogin.gameObject.SetActive(isShow);

        // 登录按钮布局隐藏
        if(ConfigInfo.UISkinID == 102)
        {
            obj_Login.SetActive(!isShow);
        }

        // Cleared before the inputs are written and set again after them, so only changes made
        // later by the user count as edits.
        mIsCalChange = false;
        if (isShow)
        {
            string account = PlayerPrefs.GetString("Key_AAcount");
            input_LoginID.value = account;
            // The default is 1, so on first run, with no key stored, remembering is on.
            if (PlayerPrefs.GetInt("Key_RemberPassword", 1) == 1)
            {
                toggle_RememberAccount.Set(true);
                string passwrod = TSingleton<User>.Instance.UserLoginPassword;
                input_PassID.value = passwrod;
                // An empty stored password means the user must type one, and it will be hashed on
                // submit.
                if (string.IsNullOrEmpty(passwrod))
                {
                    mIsSavedPsd = false;
                }
                else
                {
                    mIsSavedPsd = true;
                }
                mIsCalChange = true;
            }
            else
            {
                toggle_RememberAccount.Set(false);
                input_PassID.value = string.Empty;
                mIsSavedPsd = false;
                mIsCalChange = true;
            }
        }
    }

    // 登陆带菊花，并强制重新socket连接
    void BeginLogin(E_ACCOUNT_TYPE type)
    {
        // Runs either at once or later from the recommend-code panel. In both cases the connection
        // is started before isClickBtn lets Update send the login.
        Action onComplete = () =>
        {
            //退出游戏再进系统重新登录会提示连接错误,这里需要重新初始化Socket
            if (!NetController.Instance.isConnect())
            {
                NetController.Instance.InitSocket();
                NetController.Instance.Connect();
            }
            isClickBtn = true;
            mLoginType = type;
        };
          
        //登录SDKURL
        GetWebData.Instance.ChangeIpPort();

        // GetInt returns 0 when the key is missing, so a player with no stored code counts as
        // having none.
        int recommendCode = PlayerPrefs.GetInt("RecommendCode");
        if (GlobleConst.IsRecommentLogin && recommendCode == 0)
        {
            Action<BaseUIPanel> cbk = (uiPanel)=>{
                UIBankRecommendCode panel = uiPanel as UIBankRecommendCode;
                panel.SetPanelData(onComplete,1);
            };
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.SetRecommendCode, cbk);
        }

        // This condition is the exact opposite of the one above, so exactly one path runs: either
        // the panel receives onComplete, or it runs now.
        if(!GlobleConst.IsRecommentLogin || recommendCode != 0)
        {
            onComplete();
        }
    }

    private void QQLogin(GameObject obj)
    {
        Debug.Log("qq登录");
        SoundManager.Instance.PlaySound("ButtonClick");     // 按钮点击声音
        BeginLogin(E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_THIRD_QQ);
    }

    private void WeiXinLogin(GameObject obj)
    {
        Debug.Log("weixing登录");
        SoundManager.Instance.PlaySound("ButtonClick");     // 按钮点击声音
        BeginLogin(E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_THIRD_WEIXIN);
    }

    private void GuestLogin(GameObject obj)
    {
        Debug.Log("游客登录登录");
        SoundManager.Instance.PlaySound("ButtonClick");     // 按钮点击声音
        BeginLogin(E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_AUTO);
    }

    public void AccountLogin(GameObject obj)
    {
        int recommendCode = PlayerPrefs.GetInt("RecommendCode");
        // This is the same recommend-code check as in BeginLogin, but account login is refused
        // with a note instead of opening the code panel.
        if (GlobleConst.IsRecommentLogin && recommendCode == 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("PleaseGuestLogin"), 0.5f);
            return;
        }
        SoundManager.Instance.PlaySound("ButtonClick");     // 按钮点击声音
        ShowAccountPanel(true);
    }

    private void Button_RemberPsd()
    {
        SoundManager.Instance.PlaySound("ButtonClick");     // 按钮点击声音
        bool isCheck = toggle_RememberAccount.value;
        // The choice is saved; unchecking also clears the in-memory password, so the next
        // ShowAccountPanel leaves the field empty.
        PlayerPrefs.SetInt("Key_RemberPassword", isCheck ? 1 : 0);
        if(!isCheck)
        {
            TSingleton<User>.Instance.UserLoginPassword = string.Empty;
        }
    }

    private void AccountEnterRoom(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");     // 按钮点击声音
        Debug.Log("输入帐号登录");
        account = input_LoginID.value.Trim();
        password = input_PassID.value.Trim();
        if(string.IsNullOrEmpty(account))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("AcountNull"), 0.5f);
            return;
        }
        if(string.IsNullOrEmpty(password))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Null"), 0.5f);
            return;
        }
        // A typed password, for example "abc", is hashed with the account and
        // CommonManager.mLoginSalt before it is sent. A prefilled stored password is sent
        // unchanged.
        if(!mIsSavedPsd)
        {
            password = CommonManager.GetMd5StaticLoginPasswd(account, password, CommonManager.mLoginSalt);
        }
            BeginLogin(E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_NORMAL);
    }

    private void Button_Close(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");     // 按钮点击声音
        ShowAccountPanel(false);
    }

    public override void UIFuncitionSwitch()
    {
        mButton_Guest.SetActive(ConfigInfo.IsEnableGuest);
        mButton_WeiXinLogin.SetActive(ConfigInfo.IsEnableWeiXin);
        mButton_QQLogin.SetActive(ConfigInfo.IsEnableQQ);
        mButton_Account.SetActive(ConfigInfo.IsEnableAccount);
        // Setting repositionNow makes the grid lay out the buttons again, closing the gaps left by
        // the ones just deactivated.
        mUIGrid_LoginTypes.repositionNow = true;
    }

    public bool IsAcountLoginShow()
    {
        // activeSelf reads only the flag set in ShowAccountPanel, whatever the state of the
        // parents.
        return mAccountLogin.gameObject.activeSelf;
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        mButton_QQLogin.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("QQ_Login");
        mButton_WeiXinLogin.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("WeiXin_Login");
        mButton_Guest.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Guest_Login");
        mButton_Account.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Account_Login");

        if (mLabel_Title)
        {
            mLabel_Title.text = TextManager.GetTextByKey("Account_Login");
        }
        mLabel_AccountName.text = TextManager.GetTextByKey("Account") + ":";
        mLabel_PsdName.text = TextManager.GetTextByKey("Password") + ":";
        mLabel_RemberPsd.text = TextManager.GetTextByKey("Rember_Password");
        mLabel_InputAcount.text = TextManager.GetTextByKey("Account_Input");
        mLabel_InputPsd.text = TextManager.GetTextByKey("Pls_Input_Psd");
        mButton_Login.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Login");
    }

    /// <summary>
    /// Empty override: this panel plays no entry animation, and callBack is not called here.
    /// </summary>
    public override void AniIn(EventDelegate.Callback callBack)
    {
    }

    /// <summary>
    /// Empty override: no exit animation, and callBack is not called here.
    /// </summary>
    public override void AniOut(EventDelegate.Callback callBack)
    {
    }

	// 登录结果返回时保存密码到内存
    public void LoginBackAction()
    {
        LoginInfo loginInfo = GameManager.Instance.mLoginInfo;
        // The account name comes from UserInfo, while the password and login type come from
        // GameManager's login info; the field is then cleared.
        TSingleton<User>.Instance.SaveUserLoginInfo(TSingleton<User>.Instance.UserInfo.szAccountName, loginInfo.Password, loginInfo.LoginType);
        input_PassID.value = string.Empty;
    }

	// 快速登录
    public void QuickLogin()
    {
        if(GlobleConst.IsOpenAutoLogin)
        {
            // The type stored after the last login is used, with guest as the default when none is
            // stored; E_Max means auto-login is skipped.
            E_ACCOUNT_TYPE loginType = (E_ACCOUNT_TYPE)PlayerPrefs.GetInt("Key_LoginType", (int)E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_AUTO);
            if(loginType != E_ACCOUNT_TYPE.E_Max)
            {
                bool canLogin = true;
                if(loginType == E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_NORMAL)
                {
                    account = PlayerPrefs.GetString("Key_AAcount");
                    // Normal auto-login needs both a stored account and a stored password, and the
                    // password is sent as it is, without hashing.
                    password = TSingleton<User>.Instance.UserLoginPassword;
                    if(string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
                    {
                        Debug.Log("自动登录账户名或者密码为空！");
                        canLogin = false;
                    }
                }
                if(canLogin)
                {
                    BeginLogin(loginType);
                }
            }
        }
    }

    private void OnInputPasswordChange()
    {
        // Only the first user edit after a saved-password prefill changes anything: from then on
        // AccountEnterRoom hashes whatever is typed.
        if(mIsCalChange && mIsSavedPsd)
        {
            mIsSavedPsd = false;
            Debug.LogError("登陆密码变化");
        }
    }
}
