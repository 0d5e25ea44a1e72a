/*
 * Hall group panel variant that sets red-point badge offsets, wires an optional bank button to the
 * pay handler, unwinds the Back button through the desk, room and game-list panels, and builds the
 * hall's configurable function buttons from UIConfigMgr data. InitUI sets its layout fields before
 * calling base.InitUI, so the base setup sees these values. OnBtnBack checks which hall panels are
 * visible and steps back one level per press. UIFuncitionSwitch clones one button per visible
 * config entry from a temporary grid prefab, then destroys that prefab.
 */
using UnityEngine;
using System;

/// <summary>
/// 大厅对体界面
/// </summary>
public class Hall_GroupPanel_111 : Hall_GroupPanel {

	
	/// <summary>
	/// 银行
	/// </summary>
	protected UIButton BtnHallBank;

	/// <summary>
	/// 初始化
	/// </summary>
	protected override void InitUI()
	{
		// Both red-point offsets are (46, 38, 0), and the top and bottom start coordinates are
		// zeroed.
		mFriendRedPointPos = new Vector3(46, 38, 0);
        mMailRedPointPos = new Vector3(46, 38, 0);

        mTopStartX = 0f;
		mTopStartY = 0.0f;
		mDownStartX = 0f;
		mDownStartY = 0.0f;

		// The bank button is looked up only while the field is null, so later InitUI calls reuse
		// the cached reference. If the child path is missing, the button stays null and no click
		// handler is attached.
		if(BtnHallBank == null)
		{
			var t = mTran.FindChild ("Content/Info_Team/Content/BtnHallBank");
			if (t) 
			{
				BtnHallBank = t.GetComponent<UIButton> ();
			}
		}
		if (BtnHallBank != null) 
		{
			// EventDelegate.Set replaces the existing onClick delegates instead of adding to them,
			// so repeated InitUI calls leave a single OnBtnPay handler.
			EventDelegate.Set (BtnHallBank.onClick, OnBtnPay);
		}

		// Base initialization runs last so it sees the offsets and start positions assigned above.
		base.InitUI ();
	}

	public override void OnBtnBack()
	{
		SoundManager.Instance.PlaySound ("ButtonClick");
		// Back unwinds one level per press: if the desk is shown, go back to the room list;
		// otherwise, if the room is shown, go back to the game list; otherwise ask about returning
		// to login.
		bool isShowDesk = TSingleton<UIManager>.Instance.IsShowPanel (UIPanelDefine.PanelID.Hall_Desk);
		Debuger.LogTip ("isShowDesk="+isShowDesk);
        if (isShowDesk)
        {
            //可以对换~~
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Desk);
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Room);
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
            // The logout request is sent only if the desk panel can be cast to UIDesk_Base. It
            // passes the current user ID with the entered game and room IDs, narrowed to short.
            var UIDesk = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
            if (null != UIDesk) 
            {
                NetController.Instance.ReqLogoutRoom (TSingleton<User>.Instance.UserInfo.uiUserID, (short)GameManager.Instance.mEnterGameInfo.m_usGameID, (short)GameManager.Instance.mEnterGameInfo.m_usRoomID);
            }
        }
        //然后隐藏桌子和房间 显示房间界面
        else
        {
            bool isShowRoom = TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Hall_Room);
			Debuger.LogTip ("isShowRoom="+isShowRoom);
			if (isShowRoom)
			{
				TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Desk);
                //然后隐藏房间和登陆界面 显示游戏列表
				TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Room);
                TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
			}
			else
			{
				// In this branch neither the desk nor the room was shown. The game list is shown
				// again and a confirmation box opens. Only the Yes action hides all panels and
				// goes back to the login scene, and no action is given for the No button.
				Debuger.LogTip ("LoginBack to Login");
				//最后隐藏大厅 显示登陆界面
				TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Desk);
				TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Room);
                TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
				TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
					{
					title = TextManager.GetTextByKey("Prompt"), message = TextManager.GetTextByKey("Sure_Back_Login"), buttonYesName = TextManager.GetTextByKey("ReLogin"), buttonNoName = TextManager.GetTextByKey("Cancel"), isShowNo = true,
					actionYes = () => {
							TSingleton<UIManager>.Instance.HidePanelAll();
							TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Login);
							GameManager.Instance.BackToLoginScene();
						},
				});

			}
        }
    }

	public override void UIFuncitionSwitch()
	{     
        // Player info visibility follows the config flag whether or not any buttons are built
        // below.
        mPlayerInfoGroup.gameObject.SetActive(TSingleton<UIConfigMgr>.Instance.IsShowPlayerInfo);
        // Buttons are built only when GameManager exists and the config list is non-empty.
        // Otherwise the grid prefab is never created.
        if (GameManager.Instance != null && TSingleton<UIConfigMgr>.Instance.mHallUIList.Count > 0)
        {
            GameObject ButtonGridPrefab = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.ButtonGrid), false, mTran);
            for (int i = 0; i < TSingleton<UIConfigMgr>.Instance.mHallUIList.Count; ++i)
            {
                HallUILayout mConfig = TSingleton<UIConfigMgr>.Instance.mHallUIList[i];
                // Hidden entries and the user-info entry produce no button. Hidden entries were
                // already skipped, so the turntable entry can only set ConfigInfo.IsShowTurnTable
                // to true. It records that flag without creating a button.
                if (!mConfig.isShow || mConfig.functionName.Equals("Button_UserInfo")) continue;
                if (mConfig.functionName.Equals("Button_ZhuangPan"))
				{
					ConfigInfo.IsShowTurnTable = mConfig.isShow;
					continue;
				}
                //初始化按钮
                var g = (GameObject)GameObject.Instantiate(ButtonGridPrefab, Vector3.zero, Quaternion.identity);
                // isTop chooses the parent grid, and mVector3 becomes the local position inside
                // it.
                g.transform.parent = mConfig.isTop ? mTopButtonGrid : mDownButtonGrid;
                g.transform.localPosition = mConfig.mVector3;
                g.transform.localScale = Vector3.one;
                g.name = mConfig.uiName;
                ItemButton item = g.GetComponent<ItemButton>();
                //功能 添加
                BtnFun fun = null;
                // The function name is the key into ListFunc. An unmatched name leaves fun null,
                // which is logged and still passed to SetFun.
                ListFunc.TryGetValue(mConfig.functionName, out fun);
                if (fun == null)
                {
                    Debug.Log("mfun函数为空");
                }
                item.SetFun(fun);
                UIButtonGrid mButtonGrid = g.GetComponent<UIButtonGrid>();
                mButtonGrid.SetGridData(mConfig);
            }
            // The prefab instance created before the loop serves only as the clone source, and it
            // is destroyed once every button exists.
            UnityEngine.Object.Destroy(ButtonGridPrefab);
        }
	}
}
