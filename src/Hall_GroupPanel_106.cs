/*
 * Configures the 106-style hall group panel. InitUI sets the red-point offsets, the button origins
 * and an 85-unit spacing before the base setup runs, then finds the hall-name label and the back
 * button inside the player info group. The back button first returns an open game panel to its
 * game-type view; otherwise it asks for confirmation, tears down the game and hall panels and
 * returns to the login scene. UIFuncitionSwitch builds the hall function buttons from the
 * configured layout list by cloning one template button.
 */
using System;
using System.Resources;
using UnityEngine;

public class Hall_GroupPanel_106 : Hall_GroupPanel
{
    protected UILabel mLabel_HallName;
    public UIButton Button_return;//返回按钮
    protected UILabel returnLbl;

    //============================== 覆写方法 ================================
    protected override void InitUI()
    {
        // Layout values are assigned before base.InitUI, so they are already set when the base
        // setup runs.
        mFriendRedPointPos = new Vector3(23, 25, 0);
        mMailRedPointPos = new Vector3(23, 25, 0);

        mTopStartX = 0f;
        mTopStartY = 0f;
        mDownStartX = 0f;
        mDownStartY = 0f;

        mTopButtonStepX = 85;
        mDownButtonStepX = 85;

        base.InitUI();

        if (mPlayerInfoGroup)
        {
            Transform mTran = mPlayerInfoGroup.FindChild("Content/HallName");
            if (mTran)
            {
                mLabel_HallName = mTran.GetComponent<UILabel>();
            }


            // A button assigned in the inspector is kept; the child lookup only fills the field
            // while it is still empty.
            if (Button_return == null)
            {
                Transform backTran = mPlayerInfoGroup.FindChild("Content/UI_BT_Back");
                if (backTran)
                {
                    Button_return = backTran.GetComponent<UIButton>();
                }
            }

            if (Button_return != null)
            {
                // EventDelegate.Set replaces any existing click handlers, so repeated InitUI calls
                // leave a single OnClickBtnBack handler.
                EventDelegate.Set(Button_return.onClick, OnClickBtnBack);
            }
        }
    }

    private void OnClickBtnBack()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
      
        // The cast yields null when the Hall_Game panel is missing or is not a UIGame_106, and the
        // click then goes straight to the confirmation dialog.
        UIGame_106 gamePanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Game) as UIGame_106;
        if (gamePanel && !gamePanel.IsShowGameType)
        {
            // While game details are shown, a press only switches back to the game-type view; a
            // later press reaches the dialog.
            gamePanel.SwitchGameInfoOrGameType(true);
            return;
        }

       

        TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
            {
                title = TextManager.GetTextByKey("Prompt"), 
                message = TextManager.GetTextByKey("Sure_Back_Login"), 
                buttonYesName = TextManager.GetTextByKey("ReLogin"), 
                buttonNoName = TextManager.GetTextByKey("Cancel"),
                isShowNo = true,
                actionYes = new NGUIButtonEvent.ButtonEvent(delegate()
                {
                    //切换场景到登录界面
                    TSingleton<UIManager>.Instance.HidePanelAll();
                    TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Login);
                    // Runs after HidePanelAll and ShowPanel(Login) and before the scene change,
                    // deactivating the game and hall GameObjects directly.
                    HidePanels();

                    GameManager.Instance.BackToLoginScene();
                })
            });
    }

    private void HidePanels()
    {
        UIGame_106 gamePanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Game) as UIGame_106;
        if (gamePanel)
        {
            gamePanel.gameObject.SetActive(false);
        }
        else
        {
            Debuger.LogTip("gamePanel is NULL");
        }
      
        Hall_GroupPanel mHallPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New) as Hall_GroupPanel;
        if (mHallPanel)
        {
            mHallPanel.gameObject.SetActive(false);
        }
        else
        {
            Debuger.LogTip("mHallPanel is NULL");
        }

    }

    public override  void UIFuncitionSwitch()
    {
        // Player info visibility is taken from the config flag on every call.
        mPlayerInfoGroup.gameObject.SetActive(TSingleton<UIConfigMgr>.Instance.IsShowPlayerInfo);
      
        if (GameManager.Instance != null && TSingleton<UIConfigMgr>.Instance.mHallUIList.Count > 0)
        {
            string path = UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.ButtonGrid);
            // One template button is created under the panel, cloned for each shown entry, and
            // destroyed once the loop ends.
            GameObject tempBtnObj = TSingleton<UIManager>.Instance.CreateUI(path, false, mTran);
        
          

            for (int i = 0; i < TSingleton<UIConfigMgr>.Instance.mHallUIList.Count; i++)
            {
                HallUILayout tempUiInfo = TSingleton<UIConfigMgr>.Instance.mHallUIList[i];
                if (!tempUiInfo.isShow || tempUiInfo.functionName.Equals("Button_UserInfo")) continue;//不显示用户信息
                if (tempUiInfo.functionName.Equals("Button_ZhuangPan"))
                {
                    // This is only reached for shown entries, so it always sets the flag to true;
                    // a hidden turntable entry leaves the flag unchanged and gets no button.
                    ConfigInfo.IsShowTurnTable = tempUiInfo.isShow;
                }
                else
                {
                    GameObject go = Instantiate(tempBtnObj, Vector3.zero, Quaternion.identity) as GameObject;
                    go.transform.parent = tempUiInfo.isTop ? mTopButtonGrid : mDownButtonGrid;
                    go.transform.localPosition = tempUiInfo.mVector3;
                    go.transform.localScale = Vector3.one;
                    go.name = tempUiInfo.uiName;
                    ItemButton tempBtn = go.GetComponent<ItemButton>();
                    BtnFun tempFun = null;
                    // A name missing from ListFunc leaves tempFun null, and the button still
                    // receives that null after the log.
                    ListFunc.TryGetValue(tempUiInfo.functionName, out tempFun);
                    if (null == tempFun)
                    {
                        Debug.Log("mfun函数为空");
                    }

                    tempBtn.SetFun(tempFun);

                    UIButtonGrid tempBtnGrid = go.GetComponent<UIButtonGrid>();
                    tempBtnGrid.SetGridData(tempUiInfo);
                }
            }

            Destroy(tempBtnObj);
        }
    }

    public override void OnBtnBack()
    {
        // Replaces the base back handling with a log only; the back button is wired to
        // OnClickBtnBack instead.
        Debuger.LogTip("OnBtnBack");
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        if (mLabel_HallName)
        {
            mLabel_HallName.text = TextManager.GetTextByKey("Hall_Name");
        }
    }
}
