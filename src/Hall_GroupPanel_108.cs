/*
 * Customizes the hall's player-info strip for this variant. InitUI sets red-dot offsets and zero
 * grid start positions, binds the hall-name label and the bank and back buttons, then runs the
 * base setup. UIFuncitionSwitch builds one button per visible layout entry from a shared grid
 * template and wires each one to a handler looked up by its function name. The back button asks
 * for confirmation before returning to login, and showing this panel also opens the notify panel.
 */
using System;
using UnityEngine;

/// <summary>
/// 大厅底部面板
/// </summary>
public class Hall_GroupPanel_108 : Hall_GroupPanel
{
    protected UILabel mLabel_HallName;

    public UIButton BtnHallBank;
    public UIButton BtnHallBack;

    protected override void InitUI()
    {
        // These offsets and start coordinates are set before base.InitUI is called at the end of
        // this method.
        mFriendRedPointPos = new Vector3(23, 25);
        mMailRedPointPos = new Vector3(23, 25);
        mTopStartX = 0;
        mTopStartY = 0;
        mDownStartX = 0;
        mDownStartY = 0;

        if (mPlayerInfoGroup)
        {
            Transform tranLab = mPlayerInfoGroup.FindChild("Content/HallName");
            if (tranLab)
            {
                mLabel_HallName = tranLab.GetComponent<UILabel>();
            }
        }

        // A bank button assigned in the inspector takes priority; the lookup under the player-info
        // group runs only when none was set.
        if(BtnHallBank == null)
        {
            Transform tran = mPlayerInfoGroup.FindChild("Content/BtnHallBank");
            if(tran)
            {
                BtnHallBank = tran.GetComponent<UIButton>();
            }
        }

        if(BtnHallBank != null)
        {
            // EventDelegate.Set replaces the existing click delegates, so calling InitUI again
            // does not stack handlers.
            EventDelegate.Set(BtnHallBank.onClick, new EventDelegate.Callback(this.OnBtnPay));
        }

        if(BtnHallBack != null)
        {
            EventDelegate.Set(BtnHallBack.onClick, OnClickBtnBack);
        }
        base.InitUI();
    }

    /// <summary>
    /// 返回登陆
    /// </summary>
    void OnClickBtnBack()
    {
        // The dialog only prompts the player; nothing is torn down unless the yes button is
        // pressed.
        TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
        {
            title = TextManager.GetTextByKey("Prompt"),
            message = TextManager.GetTextByKey("Sure_Back_Login"),
            buttonYesName = TextManager.GetTextByKey("ReLogin"),
            buttonNoName = TextManager.GetTextByKey("Cancel"),
            isShowNo = true,
            actionYes = () =>
            {
                // Every panel is hidden before the login panel is shown, and the scene switch
                // comes last.
                TSingleton<UIManager>.Instance.HidePanelAll();
                TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Login);
                GameManager.Instance.BackToLoginScene();
            }
        });
        SoundManager.Instance.PlaySound("ButtonClick");
    }

    public override void UIFuncitionSwitch()
    {
        // Player-info visibility follows the UI config flag each time this runs.
        mPlayerInfoGroup.gameObject.SetActive(TSingleton<UIConfigMgr>.Instance.IsShowPlayerInfo);

        if (GameManager.Instance != null && TSingleton<UIConfigMgr>.Instance.mHallUIList.Count > 0)
        {
            // A template instance is cloned for each button and destroyed after the loop, so only
            // the clones remain.
            GameObject preGrid = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.ButtonGrid), false, mTran, null, 0u);


            for (int i = 0; i < TSingleton<UIConfigMgr>.Instance.mHallUIList.Count; i++)
            {
                HallUILayout newLayout = TSingleton<UIConfigMgr>.Instance.mHallUIList[i];
                // Hidden entries and the user-info entry get no button.
                if (!newLayout.isShow || newLayout.functionName.Equals("Button_UserInfo"))
                {
                    continue;
                }
                if (newLayout.functionName.Equals("Button_ZhuangPan"))
                {
                    // Hidden entries were already skipped, so this check is only reached when
                    // isShow is true, and the flag is always set to true here; no button is built
                    // for the turntable.
                    ConfigInfo.IsShowTurnTable = newLayout.isShow;
                    continue;
                }

                GameObject goButton = GameObject.Instantiate(preGrid, Vector3.zero, Quaternion.identity) as GameObject;
                // isTop picks the top or the bottom grid; the position comes straight from the
                // layout entry, so it is local to that grid.
                goButton.transform.parent = newLayout.isTop ? this.mTopButtonGrid : this.mDownButtonGrid;
                goButton.transform.localPosition = newLayout.mVector3;
                goButton.transform.localScale = Vector3.one;
                goButton.name = newLayout.uiName;

                ItemButton item = goButton.GetComponent<ItemButton>();
                BtnFun fun = null;
                // A name missing from ListFunc leaves fun null; the log notes it, and the null
                // handler is still passed to the item.
                ListFunc.TryGetValue(newLayout.functionName, out fun);
                if (fun == null)
                {
                    Debug.Log("mfun函数为空");
                }
                item.SetFun(fun);

                UIButtonGrid uiButtonGrid = goButton.GetComponent<UIButtonGrid>();
                uiButtonGrid.SetGridData(newLayout);

            }

            GameObject.Destroy(preGrid);
        }
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        if(mLabel_HallName)
        {
            // After the base language update, the label is reloaded from the text table.
            mLabel_HallName.text = TextManager.GetTextByKey("Hall_Name");
        }
    }

    public override void ShowPanel(System.Action action = null)
    {
        base.ShowPanel(action);
        // The notify panel is opened every time this panel is shown.
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Notify);
    }
}
