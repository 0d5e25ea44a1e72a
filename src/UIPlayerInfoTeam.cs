/*
 * Drives the player profile panel. It fills the name, signature, sex, gold, ID and head portrait
 * from either an SUserDetailInfo or a TUserInfo, and locks editing when the profile is not the
 * user's own. SetPanelData records the shown name, signature and sex as a baseline and then sets
 * mCanSend. From then on, Update polls the inputs every frame and shows the update button only
 * while some value differs from that baseline, and Button_Update sends just the changed fields to
 * the server. A nested head-portrait picker is drawn above the profile; its cells are built on
 * first opening and destroyed by ResetPanel.
 */
using System;
using LitJson;
using UnityEngine;
using System.Collections.Generic;

public class UIPlayerInfoTeam : BaseUIPanel
{
	private UILabel mLabel_NickName;
	private UILabel mLabel_StyleName;
	private UILabel mLabel_SexName;
	private UILabel mLabel_GoldName;
	private UILabel mLabel_IDName;
	private UILabel mLabel_Boy;
	private UILabel mLabel_Girl;

	private UIToggle mToggle_Boy;
	private UIToggle mToggle_Girl;
	protected UISprite mSprite_HeadPortait;

	private UIInput mInput_PlayerName;
	private UIInput mInput_PlayerStyle;

	private UILabel mLabel_Title;
	private UILabel mLabel_Gold;
	private UILabel mLabel_ID;

	private GameObject mButton_ChangePortait;
	private GameObject mButton_CopyID;
	private GameObject mButton_BindAcount;
	private GameObject mButton_BindWeChat;
	private GameObject mButton_Bank;
	private GameObject mButton_Update;

	private Transform mTran_HeadPortait;
	protected UIPanel mPanel_HeadPortait;
	private UILabel mLabel_Title_HeadPortait;
	private Transform mUIGrid_HeadPortait;

	protected UIPanel mPanel_View_HeadPoarait;

	/// <summary>
	/// True once the picker cells exist. SetHeadPortaitVisibile sets it before building them and
	/// ClearHeadPortait clears it, so the cells are built only once between resets.
	/// </summary>
	private bool mIsInitHeadPortait = false;

	protected List<UIHeadPortaitGrid> mPlayerHeadPortaitList = new List<UIHeadPortaitGrid>();//玩家头像列表

	/// <summary>
	/// mIsUserSelf and mCanSend together gate both OnInputChange and Button_Update. mCanSend
	/// becomes true only at the end of SetPanelData and false again in HidePanel.
	/// </summary>
	private bool mIsUserSelf = true;
	private bool mCanSend = false;

	/// <summary>
	/// Baseline values captured by GetUserInitValue from the filled widgets. Edits are detected by
	/// comparing the current widget values against these.
	/// </summary>
	private string mUserNickName;
	private string mUserStyle;
	private bool mIsBoy;
	/// <summary>
	/// Set only by the TUserInfo overload of SetPanelData. On hide, 1 reopens the Rank panel, 2
	/// reopens the Friend panel, and any other value reopens nothing.
	/// </summary>
	private int mComePanelID = 0;
	/// <summary>
	/// Picker cell i is placed at x = mPosX + mStepX * i; for example, the fourth cell (i = 3) sits
	/// at -233 + 95 * 3 = 52.
	/// </summary>
	protected float mPosX = -233f;  //起始点
	protected float mStepX = 95;    //移动步长
	private bool mIsSetAccount = false;//是否绑定账号
	private bool mIsBindWeChat = false;//是否绑定微信
	protected int mPlayerUin;
	protected int ImageNOTemp;
    /// <summary>
    /// Caches child widgets by fixed hierarchy paths and wires their click handlers. The ID caption
    /// and the WeChat, bank and update buttons are looked up before use, so their fields stay null
    /// when the prefab lacks them.
    /// </summary>
    protected override void InitUI()
	{
		mSprite_HeadPortait = mTran.FindChild("Content/HeadPortait/Sprite_HeadPortait").GetComponent<UISprite>();

		mLabel_NickName = mTran.FindChild("Content/PlayerName/Label_Name").GetComponent<UILabel>();
		mLabel_StyleName = mTran.FindChild("Content/PlayerDeclaration/Label_Name").GetComponent<UILabel>();
		mLabel_SexName = mTran.FindChild("Content/Sex/Label_Name").GetComponent<UILabel>();
		mLabel_GoldName = mTran.FindChild("Content/PlayerGold/Label_Name").GetComponent<UILabel>();
		mLabel_Boy = mTran.FindChild("Content/Sex/Toggle_Boy/Label").GetComponent<UILabel>();
		mLabel_Girl = mTran.FindChild("Content/Sex/Toggle_Girl/Label").GetComponent<UILabel>();
		if (mTran.FindChild("Content/PlayerID/Label_Name"))
		{
			mLabel_IDName = mTran.FindChild("Content/PlayerID/Label_Name").GetComponent<UILabel>();
		}

		mInput_PlayerName = mTran.FindChild("Content/PlayerName/Input").GetComponent<UIInput>();
		mInput_PlayerStyle = mTran.FindChild("Content/PlayerDeclaration/Input").GetComponent<UIInput>();

		mLabel_Title = mTran.FindChild("Content/Top/Title/Label_Title").GetComponent<UILabel>();
		mLabel_Gold = mTran.FindChild("Content/PlayerGold/Input/Label").GetComponent<UILabel>();
		mLabel_ID = mTran.FindChild("Content/PlayerID/Input/Label").GetComponent<UILabel>();

		mToggle_Boy = mTran.FindChild("Content/Sex/Toggle_Boy").GetComponent<UIToggle>();
		mToggle_Girl = mTran.FindChild("Content/Sex/Toggle_Girl").GetComponent<UIToggle>();

		GameObject close = mTran.FindChild("Content/Top/Button_Close").gameObject;
		UIEventListener.Get(close).onClick = Button_Close;

		mButton_ChangePortait = mTran.FindChild("Content/Buttons/Button_ChangePortait").gameObject;
		UIEventListener.Get(mButton_ChangePortait).onClick = Button_ChangeHeadPortait;

		mButton_CopyID = mTran.FindChild("Content/Buttons/Button_CopyAccount").gameObject;
		UIEventListener.Get(mButton_CopyID).onClick = Button_CopyID;

		mButton_BindAcount = mTran.FindChild("Content/Buttons/Button_BindAccount").gameObject;
		UIEventListener.Get(mButton_BindAcount).onClick = Button_BindAccount;

		if (mTran.FindChild("Content/Buttons/Button_BindWeChat"))
		{
			mButton_BindWeChat = mTran.FindChild("Content/Buttons/Button_BindWeChat").gameObject;
			UIEventListener.Get(mButton_BindWeChat).onClick = Button_BindWeChat;
		}

		if (mTran.FindChild("Content/Buttons/Button_Bank"))
		{
			mButton_Bank = mTran.FindChild("Content/Buttons/Button_Bank").gameObject;
			UIEventListener.Get(mButton_Bank).onClick = Button_Pay;
		}

		if (mTran.FindChild("Content/Buttons/Button_Update"))
		{
			mButton_Update = mTran.FindChild("Content/Buttons/Button_Update").gameObject;
			UIEventListener.Get(mButton_Update).onClick = Button_Update;
			// The update button starts hidden; OnInputChange is what shows it once an edit is
			// detected.
			mButton_Update.SetActive(false);
		}

		// Both toggles share Button_Sex, which only plays a sound. The sex change itself is picked
		// up by OnInputChange through mToggle_Boy.value.
		UIEventListener.Get(mToggle_Boy.gameObject).onClick = Button_Sex;
		UIEventListener.Get(mToggle_Girl.gameObject).onClick = Button_Sex;

		mTran_HeadPortait = mTran.FindChild("Content/Hall_PlayerHeadPortaitPanel");
		mPanel_HeadPortait = mTran_HeadPortait.GetComponent<UIPanel>();
		mLabel_Title_HeadPortait = mTran_HeadPortait.FindChild("Content/Top/Title/Label_Title").GetComponent<UILabel>();

		mPanel_View_HeadPoarait = mTran_HeadPortait.FindChild("Content/HeadPortait/HeadPortaitPanel").GetComponent<UIPanel>();
		mUIGrid_HeadPortait = mTran_HeadPortait.FindChild("Content/HeadPortait/HeadPortaitPanel/Grid");

		GameObject closeHeadPortait = mTran_HeadPortait.FindChild("Content/Top/Button_Close").gameObject;
		UIEventListener.Get(closeHeadPortait).onClick = Button_CloseHeadPortaint;

		if (mButton_BindWeChat)
		{
			mButton_BindWeChat.SetActive(false);
		}
	}

	public override void ShowPanel(System.Action action = null)
	{
		int depth = Depth;
		// The picker panel sits one depth above this panel and its scroll view two above, so the
		// picker draws over the profile.
		mPanel_HeadPortait.depth = depth + 1;

		mPanel_View_HeadPoarait.depth = depth + 2;
		// Each showing starts with the picker closed.
		SetHeadPortaitVisibile(false);
		base.ShowPanel(action);
	}

	public override void HidePanel(System.Action action = null)
	{
		base.HidePanel(action);
		// After hiding, the panel returns to whichever panel opened it.
		if (mComePanelID == 1)
		{
			TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Rank);
		}
		else if (mComePanelID == 2)
		{
			TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Friend);
		}
		// Resetting the origin matters because the SUserDetailInfo overload never sets it, so a
		// stale value would otherwise reopen Rank or Friend later. Clearing mCanSend stops the
		// per-frame comparison.
		mComePanelID = 0;
		mCanSend = false;
	}

	/// <summary>
	/// 关闭界面时执行,还原界面为默认显示状态
	/// </summary>
	public override void ResetPanel()
	{
		base.ResetPanel();
		// Destroys the picker cells, so the next opening rebuilds them.
		ClearHeadPortait();

	}

	/// <summary>
	/// Polls every frame rather than hooking input events, so typing and toggle clicks are caught
	/// the same way.
	/// </summary>
	void Update()
	{
		OnInputChange();
	}

	/// <summary>
	/// A null user leaves the panel and mCanSend unchanged. The order matters: widgets are filled
	/// first, then GetUserInitValue reads them back as the baseline, and only then is mCanSend set.
	/// This way OnInputChange never compares against an outdated baseline.
	/// </summary>
	public virtual void SetPanelData(SUserDetailInfo user, bool isUserSelf = true)
	{
		if (user == null)
			return;
		mIsUserSelf = isUserSelf;
		mPlayerUin = user.uiUserID;
		mInput_PlayerName.value = user.szNickName;
		if (mLabel_IDName)
		{
			// Without the caption label the prefix is written into the value. Button_CopyID splits
			// on ':' to copy the ID, and copies the whole text when there is no prefix.
			mLabel_ID.text = mPlayerUin + string.Empty;
		}
		else
		{
			mLabel_ID.text = "ID : " + mPlayerUin;
		}
		mLabel_Gold.text = user.iMoney.ToString();
		mInput_PlayerStyle.value = user.szSignature;
		ImageNOTemp = user.iImageNO;
		GlobleConst.SetUserHeadPortaitUnique(mSprite_HeadPortait.gameObject, user.iImageNO);
		SetSex(user.bBoy);

		SetUserEnable(isUserSelf);
		// The update button is hidden here even if an earlier edit showed it, since the fresh
		// baseline equals the shown values.
		mButton_Update.SetActive(false);
		GetUserInitValue();
		mCanSend = true;
	}

	/// <summary>
	/// Same flow as the SUserDetailInfo overload, but it also records the source panel for
	/// HidePanel.
	/// </summary>
	public virtual void SetPanelData(TUserInfo user, int comeId = 0, bool isUserSelf = true)
	{
		if (user == null)
			return;
		mComePanelID = comeId;
		mIsUserSelf = isUserSelf;
		mPlayerUin = user.m_unUIN;
		mInput_PlayerName.value = user.m_szNickName;

		if (mLabel_IDName)
		{
			mLabel_ID.text = mPlayerUin + string.Empty;
		}
		else
		{
			mLabel_ID.text = "ID : " + mPlayerUin;
		}

		// The wallet amount is converted through CommonManager.GoldRateSToC before display.
		mLabel_Gold.text = CommonManager.GoldRateSToC((int)user.m_unWalletMoney) + string.Empty;

		mInput_PlayerStyle.value = user.m_szSignature;
		GlobleConst.SetUserHeadPortaitUnique(mSprite_HeadPortait.gameObject, user.m_ucImageNo);
		// A sex value of 1 selects the boy toggle; any other value selects girl.
		SetSex(user.m_ucSex == 1);

		SetUserEnable(isUserSelf);
		mButton_Update.SetActive(false);
		GetUserInitValue();
		mCanSend = true;
	}

	/// <summary>
	/// For another player's profile, hides the portrait, bank and bind buttons and disables the
	/// input and toggle colliders, so nothing can be edited. For the user's own profile, it reads
	/// the binding state from the User singleton.
	/// </summary>
	private void SetUserEnable(bool isUser)
	{
		mButton_ChangePortait.SetActive(isUser);
		mButton_Bank.SetActive(isUser);
		mInput_PlayerName.collider.enabled = isUser;
		mInput_PlayerStyle.collider.enabled = isUser;
		mToggle_Boy.collider.enabled = isUser;
		mToggle_Girl.collider.enabled = isUser;

		mButton_BindAcount.SetActive(isUser);
		if (isUser)
		{
			mIsSetAccount = TSingleton<User>.Instance.IsSetAccount();
			mIsBindWeChat = TSingleton<User>.Instance.UserInfo.m_ucBindFlag;
			// The label reflects mIsSetAccount, which also decides whether Button_BindAccount
			// opens the password-change panel or the bind-account panel.
			mButton_BindAcount.transform.FindChild("Label").GetComponent<UILabel>().text = mIsSetAccount ? TextManager.GetTextByKey("Modify_Psd") : TextManager.GetTextByKey("Bind_Accout");
			if (mButton_BindWeChat)
			{
				mButton_BindWeChat.transform.FindChild("Label").GetComponent<UILabel>().text = mIsBindWeChat ? TextManager.GetTextByKey("Close_Bind_WeChat") : TextManager.GetTextByKey("Bind_WeChat");
			}
		}
	}

	/// <summary>
	/// Must run after the widgets are filled, because it reads the baseline back from them rather
	/// than from the user data.
	/// </summary>
	private void GetUserInitValue()
	{
		mUserNickName = mInput_PlayerName.value;
		mUserStyle = mInput_PlayerStyle.value;
		mIsBoy = mToggle_Boy.value;
	}

	private void SetSex(bool isBoy)
	{
		mToggle_Boy.value = isBoy;
		mToggle_Girl.value = !isBoy;
	}

	//更换头像
	void Button_ChangeHeadPortait(GameObject go)
	{
		Debug.Log("更换头像");
		SoundManager.Instance.PlaySound("ButtonClick");
		SetHeadPortaitVisibile(true);
	}

	private void Button_CopyID(GameObject go)
	{
		SoundManager.Instance.PlaySound("ButtonClick");
		// Copies the part after the colon. For example, "ID : 12345" splits into two parts and the
		// second is copied, while a plain "12345" yields one part and the whole text is copied.
		string[] IDString = mLabel_ID.text.Split(':');
		if (IDString.Length < 2)
		{
			JavaManager.Instance.ClipDataToClipboard(mLabel_ID.text);
			return;
		}
		JavaManager.Instance.ClipDataToClipboard(IDString[1]);
	}

	//设置账号
	void Button_BindAccount(GameObject go)
	{
		Debug.Log("设置账号");
		SoundManager.Instance.PlaySound("ButtonClick");
		// Does nothing when viewing another player's profile.
		if (mIsUserSelf)
		{
			if (mIsSetAccount)
			{
				TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.ModifyUserPassword);
			}
			else
			{
				TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.BindAccount);
			}
		}
	}

	//绑定微信
	void Button_BindWeChat(GameObject go)
	{
		Debug.Log("绑定微信");
		SoundManager.Instance.PlaySound("ButtonClick");
	}

	void Button_Pay(GameObject go)
	{
		Debug.Log("跳转充值");
		SoundManager.Instance.PlaySound("ButtonClick");
		// This panel is hidden before the recharge panel is shown.
		TSingleton<UIManager>.Instance.HidePanel(PanelID);
		TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.ReCharge);
	}

	//关闭
	void Button_Close(GameObject go)
	{
		Debug.Log("关闭");
		SoundManager.Instance.PlaySound("ButtonClick");
		TSingleton<UIManager>.Instance.HidePanel(PanelID);
	}

	//更新数据
	void Button_Update(GameObject go)
	{
		SoundManager.Instance.PlaySound("ButtonClick");
		// Builds a map holding only the changed fields. The name and signature are trimmed before
		// comparing, so a baseline "Bob" and an input " Bob " count as equal and the name is not
		// sent.
		if (mIsUserSelf && mCanSend)
		{
			Dictionary<E_ACCOUNT_TABLE_FIELD_BIT, string> dicBitString = new Dictionary<E_ACCOUNT_TABLE_FIELD_BIT, string>();
			dicBitString.Clear();
			string newName = mInput_PlayerName.value.Trim();
			string newStyle = mInput_PlayerStyle.value.Trim();
			if (!mUserNickName.Equals(newName))
			{
				// An empty name, or one longer than 7 characters, aborts the whole request with a
				// note. In that case no field is sent, not even a valid sex or signature change.
				if (string.IsNullOrEmpty(newName))
				{
					TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("NickName_Null"), 0.5f);
					Debug.LogError("昵称不能为空");
					return;
				}
				if (newName.Length > 7)
				{
					TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("NickName_Len_Out_Limit"), 0.5f);
					return;
				}
				dicBitString.Add(E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_NickName, newName);
			}
			if (mIsBoy != mToggle_Boy.value)
			{
				// The new sex is sent as "1" for boy and "0" for girl.
				dicBitString.Add(E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Sex, mToggle_Boy.value ? "1" : "0");
			}
			if (!mUserStyle.Equals(newStyle))
			{
				if (string.IsNullOrEmpty(newStyle))
				{
					Debug.LogError("个性签名不能为空");
					TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Signature_Null"), 0.5f);
					return;
				}
				dicBitString.Add(E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Signature, newStyle);
			}

			// Hides the update button after sending; mUserNickName, mUserStyle and mIsBoy are not
			// changed here.
			NetController.Instance.ReqUpdateUserInfo(dicBitString);
			mButton_Update.gameObject.SetActive(false);
		}
	}

	void Button_Sex(GameObject go)
	{
		SoundManager.Instance.PlaySound("ButtonClick");
	}

	/// <summary>
	/// Compares untrimmed values, unlike Button_Update. Any difference in name, signature or sex
	/// shows the update button, and matching all three hides it again.
	/// </summary>
	private void OnInputChange()
	{
		if (mIsUserSelf && mCanSend)
		{
			bool isDiff = false;
			if (!mUserNickName.Equals(mInput_PlayerName.value))
			{
				isDiff = true;
			}
			if (!mUserStyle.Equals(mInput_PlayerStyle.value))
			{
				isDiff = true;
			}
			if (mIsBoy != mToggle_Boy.value)
			{
				isDiff = true;
			}
			mButton_Update.gameObject.SetActive(isDiff);
		}
	}

	/// <summary>
	/// Re-applies localized text to the buttons, captions and input labels. The optional WeChat,
	/// update and ID widgets are touched only when present.
	/// </summary>
	public override void OnLanguageChanged()
	{
		base.OnLanguageChanged();
		mButton_ChangePortait.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Change_Portait");
		mButton_CopyID.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Copy") + "ID";
		mButton_BindAcount.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Bind_Accout");
		if (mButton_BindWeChat)
		{
			mButton_BindWeChat.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Bind_WeChat");
		}
		if (mButton_Update)
		{
			mButton_Update.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Sure_Update");
		}
		mLabel_Title.text = TextManager.GetTextByKey("Player_Info");
		mLabel_NickName.text = TextManager.GetTextByKey("Nick_Name") + ":";
		if (mLabel_StyleName)
		{
			mLabel_StyleName.text = TextManager.GetTextByKey("Signature") + ":";
		}
		mLabel_SexName.text = TextManager.GetTextByKey("Sex") + ":";
		mLabel_GoldName.text = TextManager.GetTextByKey("Game_Money") + ":";

		mLabel_Boy.text = TextManager.GetTextByKey("Boy");
		mLabel_Girl.text = TextManager.GetTextByKey("Girl");

		mLabel_Title_HeadPortait.text = TextManager.GetTextByKey("Change_HeadPortait");

		mInput_PlayerStyle.label.text = TextManager.GetTextByKey("DeclareFont");
		mInput_PlayerName.label.text = TextManager.GetTextByKey("Pls_Input_NickName");

		if (mLabel_IDName)
		{
			mLabel_IDName.text = TextManager.GetTextByKey("ID") + ":";
		}
	}

	public override void AniIn(EventDelegate.Callback callBack)
	{
	}

	public override void AniOut(EventDelegate.Callback callBack)
	{
	}

	/// <summary>
	/// Changes the active state only when it differs. The first time the picker is shown after a
	/// reset, its cells are built.
	/// </summary>
	public virtual void SetHeadPortaitVisibile(bool isVal)
	{
		if (mTran_HeadPortait.gameObject.activeSelf != isVal)
		{
			mTran_HeadPortait.gameObject.SetActive(isVal);
		}
		if (isVal && !mIsInitHeadPortait)
		{
			mIsInitHeadPortait = true;
			//create grid
			CreateHeadPortait();
		}
	}

	void Button_CloseHeadPortaint(GameObject go)
	{
		SoundManager.Instance.PlaySound("ButtonClick");
		SetHeadPortaitVisibile(false);
	}

	/// <summary>
	/// 生成头像
	/// </summary>
	private void CreateHeadPortait()
	{
		// Loads the grid prefab once as a template and clones six cells from it, named "1" to "6"
		// and given the matching 1-based index through SetGridData. The template is then
		// destroyed, so only the clones remain under the grid.
		int imgCount = 6;
		GameObject headGridOriginal = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.HeadPortait), false, mUIGrid_HeadPortait);
		for (int i = 0; i < imgCount; i++)
		{
			GameObject go = Instantiate(headGridOriginal) as GameObject;
			go.transform.parent = mUIGrid_HeadPortait;
			go.transform.localPosition = new Vector3(mPosX + (mStepX * i), 0, 0);
			go.transform.localScale = Vector3.one;
			go.name = string.Empty + (i + 1);
			UIHeadPortaitGrid grid = go.GetComponent<UIHeadPortaitGrid>();
			grid.SetGridData(i + 1);
			mPlayerHeadPortaitList.Add(grid);
		}
		Destroy(headGridOriginal);
	}

	/// <summary>
	/// Destroys every picker cell and clears the flag, so the next opening of the picker rebuilds
	/// them.
	/// </summary>
	private void ClearHeadPortait()
	{
		for (int i = 0; i < mPlayerHeadPortaitList.Count; i++)
		{
			Destroy(mPlayerHeadPortaitList[i].gameObject);
		}
		mPlayerHeadPortaitList.Clear();
		mIsInitHeadPortait = false;
	}
}
