/*
 * Adds a lucky-bomb entry and a bomb purchase popup to the recharge panel. InitUI binds the
 * popup's close and confirm buttons, and ShowPanel hides the popup, raises its depth and shows the
 * user's bomb count. CreateChargeList rebuilds the grid in a fixed order: the bomb entry, then the
 * pay items, then an optional card entry. Clicking the bomb entry opens the popup. Confirming
 * checks the typed count against the user's money and sends an exchange request once a bank
 * password is available.
 */
using UnityEngine;

public class ReChargePanel_110 : ReChargePanel
{
	#region 赠送炸弹相关
	public UILabel LblLuckyBoom;
	public GameObject UIChargeLuckyBoomGrid;
	public UIPanel PnlLuckyBoomPurchase;
	public UIButton BtnLuckyBoomClose;
	public UIInput InpLuckyBoomCount;
	public UIButton BtnLuckyBoomYes;
	#endregion

	protected override void InitUI()
	{
		base.InitUI();
		//赠送炸弹相关
		if (BtnLuckyBoomClose)
		{
			// EventDelegate.Set replaces the button's handler list instead of adding to it, so
			// binding again does not stack duplicate handlers.
			EventDelegate.Set(BtnLuckyBoomClose.onClick, OnClickLuckyBombClose);
		}
		if (BtnLuckyBoomYes)
		{
			EventDelegate.Set(BtnLuckyBoomYes.onClick, OnClickLuckyBombYes);
		}
	}
	/// <summary>
	/// 赠送炸弹——赠送
	/// </summary>
	void OnClickLuckyBombYes()
	{
		if (InpLuckyBoomCount)
		{
			int giveCount = 0;
			// Empty or non-numeric text fails TryParse and falls to the InputError note at the
			// bottom.
			if (int.TryParse(InpLuckyBoomCount.value, out giveCount))
			{
				if (giveCount <= 0)
				{
					TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Num_Error"));
					return;
				}
				else if (giveCount * ConfigInfo.LuckyBoomCost > TSingleton<User>.Instance.UserInfo.iMoney)
				{
					TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("NotEnoughMoney"));
					return;
				}
				else
				{
					// The request is wrapped in a callback so the same code runs whether the
					// password is already stored or supplied later. It shows a timed network
					// message, then sends the count and password.
					System.Action<string> bankPasswordCallBack = delegate (string psd) {		 //获得密码时的传参回调
						TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("In_Access"), 2f, TextManager.GetTextByKey("Access_Failure"));
						NetController.Instance.ReqExchangeMoney(giveCount, psd);
					};

					// 解析用户有没有输入密码
					if (TSingleton<UIManager>.Instance.IsBankHavePassword(bankPasswordCallBack))
					{
						string _psd = TSingleton<User>.Instance.BankPsd;
						bankPasswordCallBack(_psd);   //解析密码
					}
				}
			}
			else
			{
				TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("InputError"));
			}
		}
	}

	void OnClickLuckyBoom(GameObject go)
	{
		// Opens the popup only if the config flag also allows lucky bombs. The input is then
		// cleared so an earlier count is not reused.
		UpdateLuckyBoomStatus(true, TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom);
		if (InpLuckyBoomCount)
		{
			InpLuckyBoomCount.value = string.Empty;
		}
	}

	void OnClickLuckyBombClose()
	{
		SoundManager.Instance.PlaySound("ButtonClick");
		UpdateLuckyBoomStatus(false, TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom);
	}

	/// <summary>
	/// 开启赠送炸弹
	/// </summary>
	/// <param name="isActive"></param>
	public override void UpdateLuckyBoomStatus(bool isActive, bool isShow = true)
	{
		// The popup is active only when both flags are true. For example, (true, false) still
		// hides it.
		if (PnlLuckyBoomPurchase != null)
		{
			PnlLuckyBoomPurchase.gameObject.SetActive(isActive && isShow);
		}
	}

	public override void ShowPanel(System.Action action = null)
	{
		base.ShowPanel(action);
	
		PnlLuckyBoomPurchase.depth = Depth + 3;// 为了赠送炸弹界面盖住充值列表
		// Every show starts with the popup closed, whatever state it was left in.
		UpdateLuckyBoomStatus(false, TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom);
		if (TSingleton<User>.Instance != null && TSingleton<User>.Instance.UserInfo != null)
		{
			SetLuckyBoom(TSingleton<User>.Instance.UserInfo.iLuckyBomb, TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom);
		}
	}

	/// <summary>
	/// 产生充值列表
	/// </summary>
	public override void CreateChargeList()
	{
		// Everything is rebuilt from scratch. ClearChargeUI empties the grid before any new
		// entries are cloned into mUIChargeGrid and tracked in mUIChargeList.
		mIs_ToGame = false;
		//清除充值列表
		ClearChargeUI();

		//产生赠送炸弹列表
		if (TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom)
		{
			if (UIChargeLuckyBoomGrid != null)
			{
				GameObject go = Instantiate(UIChargeLuckyBoomGrid, Vector3.zero, Quaternion.identity) as GameObject;
				go.transform.parent = mUIChargeGrid;
				go.transform.localScale = Vector3.one;
				go.transform.localEulerAngles = Vector3.zero;
				go.transform.localPosition = Vector3.zero;
				UIChargeGrid chargeGrid = go.GetComponent<UIChargeGrid>();
				// The bomb entry uses ID -1 and the bomb cost as its value, which keeps it apart
				// from the configured pay items. Its click opens the popup instead of going
				// through UIChargeGridClick.
				chargeGrid.SetGridData(new PayItem() { ID = -1, Title = TextManager.GetTextByKey("Tool_Bomb"), Value = ConfigInfo.LuckyBoomCost });
				mUIChargeList.Add(go);

				UIEventListener.Get(go).onClick = OnClickLuckyBoom;
			}
		}

		//产生充值列表
		for (int i = 0; i < mLst_PayItem.Count; i++)
		{
			GameObject go = Instantiate(mUI_ChargeGrid, Vector3.zero, Quaternion.identity) as GameObject;
			go.transform.parent = mUIChargeGrid;
			go.transform.localScale = Vector3.one;
			go.transform.localEulerAngles = Vector3.zero;
			go.transform.localPosition = Vector3.zero;
			UIChargeGrid chargeGrid = go.GetComponent<UIChargeGrid>();
			chargeGrid.SetGridData(mLst_PayItem[i]);
			UIEventListener.Get(go).onClick = UIChargeGridClick;
			mUIChargeList.Add(go);
		}
		// The card entry is added after SortChargeIcon runs and is appended last.
		SortChargeIcon();
		if (ConfigInfo.IsCardpay)
		{
			GameObject go = Instantiate(mUI_ChargeCard, Vector3.zero, Quaternion.identity) as GameObject;
			go.transform.parent = mUIChargeGrid;
			go.transform.localScale = Vector3.one;
			go.transform.localEulerAngles = Vector3.zero;
			go.transform.localPosition = Vector3.zero;
			mUIChargeList.Add(go);
			UIEventListener.Get(go).onClick = UIChargeCardClick;
		}
		// Layout happens only after every entry exists. The network message and the loading
		// indicator are then hidden.
		RePositionUICharge();
		TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);
		HideRequestLoad();
	}

	protected override void RePositionUICharge()
	{
		UIGrid grid = mUIChargeGrid.GetComponent<UIGrid>();

		if (grid)
		{
			// Enabling the grid and setting repositionNow makes the NGUI UIGrid lay out its
			// children again. ResetPosition then moves the scroll view back to its start.
			grid.enabled = true;
			grid.repositionNow = true;
		}

		UIScrollView scrollV = mPanel_Recharge.GetComponent<UIScrollView>();
		if (scrollV)
		{
			scrollV.ResetPosition();
		}
	}

	public override void SetLuckyBoom(long count, bool isActive = true)
	{
		if (LblLuckyBoom)
		{
			LblLuckyBoom.gameObject.SetActive(isActive);
			// Appending string.Empty turns the long count into its decimal text.
			LblLuckyBoom.text = count + string.Empty;
		}
	}
}
