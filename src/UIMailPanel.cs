/*
 * Shows the player's mail as a scrollable list of rows on the left, with the selected mail's title
 * and body on the right, and keeps those rows in step with MailManager, which stores and saves the
 * mail. Rows are made from a grid prefab and kept in mMailList in display order. ReSortMailList
 * lays them out from top to bottom and runs after each add or remove. Clicking a row records it in
 * mCurrentMailGrid, which the delete button and DeleteCurrentGrid then act on. Most changes end by
 * saving through MailManager and asking it for the new-mail count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMailPanel : BaseUIPanel
{
    protected UILabel mLabel_Title;
    protected UILabel mLabel_Warn;
    protected UILabel mLabel_MessageTile;
    protected GameObject mGO_DeleteAll;
    GameObject mGO_Delete;
    protected Transform mUIGrid;
    /// <summary>
    /// Rows in display order, with index 0 at the top. ReSortMailList positions rows from this
    /// order, so a row inserted at index 0 shows as the top row.
    /// </summary>
    protected BetterList<UIMailGrid> mMailList = new BetterList<UIMailGrid>();
    protected GameObject mGO_Message;

    protected UIPanel mPanel_Mail;
    /// <summary>
    /// Row last clicked. Button_MailSelect sets it, and the single-delete actions read it. It is
    /// null until a row has been clicked.
    /// </summary>
    UIMailGrid mCurrentMailGrid;

    protected float mMailPosY = 140.0f;                 //邮件列表的Y值
    protected float mMailStepY = 85.0f;                 //邮件列表的Y轴间距
    /// <summary>
    /// Set on the first ShowPanel so that local mail is loaded only once. ResetPanel does not clear
    /// it, so rows are not reloaded from local mail on later shows.
    /// </summary>
    protected bool mInit = false;                       //标记是否初始化

    protected UIProgressBar mProgressBar;               //UiScrollView会用到的Bar
    protected UITextList mText_Message;
    protected UIScrollView mScrollView_Mail;
    #region common

    /// <summary>
    /// Finds the widgets by child path and wires the three buttons. It then starts the list's
    /// scroll bar at 0 and hides the message pane until a mail is opened.
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();

        mLabel_Title = mTran.FindChild("Content/Top/Title/Label_Title").GetComponent<UILabel>();
        mLabel_Warn = mTran.FindChild("Content/Left/Title/Label_MailWarn").GetComponent<UILabel>();
        mLabel_MessageTile = mTran.FindChild("Content/Right/Message/Label_MessageTitle").GetComponent<UILabel>();
        mText_Message = mTran.FindChild("Content/Right/Message/Label_Message").GetComponent<UITextList>();
        mPanel_Mail = mTran.FindChild("Content/Left/MailPanel").GetComponent<UIPanel>();
        mScrollView_Mail = mPanel_Mail.GetComponent<UIScrollView>();
        mUIGrid = mTran.FindChild("Content/Left/MailPanel/Grid");
        mGO_DeleteAll = mTran.FindChild("Content/Left/Button_DeleteAll").gameObject;
        mGO_Delete = mTran.FindChild("Content/Left/Button_Delete").gameObject;
        mGO_Message = mTran.FindChild("Content/Right/Message").gameObject;

        UIEventListener.Get(mGO_DeleteAll).onClick = Button_DeleteAll;
        UIEventListener.Get(mGO_Delete).onClick = Button_Delete;
        GameObject go_Close = mTran.FindChild("Content/Top/Button_Close").gameObject;
        UIEventListener.Get(go_Close).onClick = Button_Close;

        if (mScrollView_Mail.verticalScrollBar != null)
        {
            mProgressBar = mScrollView_Mail.verticalScrollBar;
            if (mProgressBar)
            {
                mProgressBar.value = 0;
            }
        }

        mGO_Message.SetActive(false);
        mMailList.Clear();
    }

    public override void ShowPanel(Action action = null)
    {
        // The mail scroll panel is set one depth above this panel before the panel is shown, so
        // the list draws on top of the panel's own widgets.
        mPanel_Mail.depth = Depth + 1;
        base.ShowPanel(action);

        if (!mInit)
        {
            mInit = true;
            CreateLocalMail();
        }
    }

    public override void HidePanel(Action action = null)
    {
        // Refreshes the new-mail count before the panel closes.
        TSingleton<MailManager>.Instance.GetNewMailCount();
        base.HidePanel(action);
    }


    public override void ResetPanel()
    {
        base.ResetPanel();
        // Destroys every row and resets the scroll position. The manager's stored mail is left as
        // it is.
        ClearMailList();
    }

    /// <summary>
    /// 创建邮件列表 会保存到本地
    /// </summary>
    /// <param name="mailList"></param>
    public void CreateMailList(TUserEmailSummary[] mailList, bool isInsert = true)
    {
        // Null or empty input changes nothing and saves nothing.
        if (mailList == null || mailList.Length == 0)
        {
            return;
        }
        // One prefab copy is made as a template. It is cloned for each accepted mail and destroyed
        // after the loop.
        GameObject topGo = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.MailGrid), false, mUIGrid);
        for (int i = 0; i < mailList.Length; i++)
        {
            TUserEmailSummary mail = mailList[i];
            bool isOk = false;
            // Full details and summaries are registered with MailManager through different calls.
            // A row is created only when that call returns true.
            if (mail is TUserEmailDetail)
            {
                isOk = TSingleton<MailManager>.Instance.AddMaiDetaillDic((TUserEmailDetail)mail);
            }
            else if (mail is TUserEmailSummary)
            {
                isOk = TSingleton<MailManager>.Instance.AddMailSummary(mail);
            }

            if (isOk)
            {
                GameObject go = UnityEngine.Object.Instantiate(topGo) as GameObject;
                go.transform.parent = mUIGrid;
                go.transform.localScale = Vector3.one;
                UIMailGrid grid = go.GetComponent<UIMailGrid>();
                grid.SetGridData(mail);
                // With isInsert, each row goes to the top, so input [A, B] is shown as B, A above
                // the existing rows. Without it, rows are appended below in input order.
                if (isInsert)
                {
                    mMailList.Insert(0, grid);
                }
                else
                {
                    mMailList.Add(grid);
                }
                UIEventListener.Get(go).onClick = Button_MailSelect;
            }
        }
        UnityEngine.Object.Destroy(topGo);
        // Layout and save run once after the loop, even when no mail was accepted.
        ReSortMailList();

        TSingleton<MailManager>.Instance.SaveMail();
    }

    /// <summary>
    /// 读取了本地的邮件就不要存到本地了和上传服务器了
    /// </summary>
    public void CreateLocalMail()
    {
        // Builds rows for mail already stored in MailManager. They are appended in array order,
        // and nothing is re-added to the manager or saved.
        TUserEmailDetail[] detailArray = TSingleton<MailManager>.Instance.GetLocalMailArray();
        if (detailArray == null || detailArray.Length == 0)
        {
            return;
        }
        GameObject topGo = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.MailGrid), false, mUIGrid);
        for (int i = 0; i < detailArray.Length; i++)
        {
            TUserEmailSummary mail = detailArray[i];
            GameObject go = UnityEngine.Object.Instantiate(topGo) as GameObject;
            go.transform.parent = mUIGrid;
            go.transform.localScale = Vector3.one;
            UIMailGrid grid = go.GetComponent<UIMailGrid>();
            grid.SetGridData(mail);
            mMailList.Add(grid);
            UIEventListener.Get(go).onClick = Button_MailSelect;
        }
        UnityEngine.Object.Destroy(topGo);
        ReSortMailList();
    }

    protected virtual void ReSortMailList()
    {
        // Row i is placed at y = mMailPosY - mMailStepY * i. With 140 and 85, rows 0, 1 and 2 sit
        // at 140, 55 and -30.
        float posY = mMailPosY;
        float stepY = mMailStepY;

        for (int i = 0; i < mMailList.size; i++)
        {
            mMailList[i].transform.localPosition = new Vector3(0, posY - stepY * i, 0);
        }

        // When the content fits, the bar is reset to 0. Otherwise its value is read before
        // UpdateScrollbars and written back afterwards, so the list keeps its scroll position when
        // rows change.
        if (!mScrollView_Mail.shouldMove)
        {
            if (mProgressBar != null)
            {
                mProgressBar.value = 0f;
            }
        }
        else
        {
            float value = mProgressBar != null ? mProgressBar.value : 0f;
            mScrollView_Mail.UpdateScrollbars();

            if (mProgressBar != null)
            {
                mProgressBar.value = value;
            }
        }
    }

    private void ClearMailList()
    {
        for (int i = 0; i < mMailList.size; i++)
        {
            UnityEngine.Object.Destroy(mMailList[i].gameObject);
        }
        mMailList.Clear();

        // With the rows gone, RestrictWithinBounds(true) moves the content back inside the panel
        // at once. OnScrollBar then applies the zeroed bar to the view.
        mScrollView_Mail.RestrictWithinBounds(true);
        if (mProgressBar != null)
        {
            mProgressBar.value = 0f;
            mScrollView_Mail.OnScrollBar();
        }
        mGO_Message.SetActive(false);
    }

    public void AddOneMail(TUserEmailDetail mail)
    {
        if (mail == null)
        {
            return;
        }
        // Acts only when MailManager accepts the mail. The prefab copy returned by CreateUI
        // becomes the row itself and is placed at the top. The list is then laid out, recounted
        // and saved.
        if (TSingleton<MailManager>.Instance.AddMaiDetaillDic(mail))
        {
            GameObject go = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.MailGrid), false, mUIGrid);

            UIMailGrid mailGrid = go.GetComponent<UIMailGrid>();
            mailGrid.SetGridData(mail);
            mMailList.Insert(0, mailGrid);
            UIEventListener.Get(go).onClick = Button_MailSelect;
            ReSortMailList();

            TSingleton<MailManager>.Instance.GetNewMailCount();
            TSingleton<MailManager>.Instance.SaveMail();
        }
    }

    private bool IsContainMail(TUserEmailDetail mail)
    {
        // Compares m_unEmailId against every shown row. A null mail, or no match, gives false.
        if (mail != null)
        {
            for (int i = 0; i < mMailList.size; i++)
            {
                if (mMailList[i].UserMailDetail.m_unEmailId == mail.m_unEmailId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void OpenMailDetail(TUserEmailDetail mail)
    {
        // Shows the message pane and replaces its text with the mail's title and content. If the
        // text has a scroll bar, it scrolls back to the top.
        if (!mGO_Message.activeSelf)
        {
            mGO_Message.SetActive(true);
        }
        mLabel_MessageTile.text = mail.m_szTitle;
        mText_Message.Clear();
        mText_Message.Add(mail.m_szContent);
        if (null != mText_Message.scrollBar)
        {
            mText_Message.scrollValue = 0f;
        }
    }

    private UIMailGrid GetMailGridByID(int m_unEmailId)
    {
        // Linear scan that returns the first row with this id, or null if none matches.
        for (int i = 0; i < mMailList.size; i++)
        {
            if (mMailList[i].UserMailDetail.m_unEmailId == m_unEmailId)
            {
                return mMailList[i];
            }
        }
        return null;
    }

    private void DeleteMail(UIMailGrid mailGrid)
    {
        if (mailGrid == null)
        {
            return;
        }
        // Only a row that is in mMailList is removed, destroyed and laid out again, and the open
        // message pane is hidden. The manager deletion, save and recount below run either way.
        if (mMailList.Contains(mailGrid))
        {
            mMailList.Remove(mailGrid);
            UnityEngine.Object.Destroy(mailGrid.gameObject);
            ReSortMailList();
            if (mGO_Message.activeSelf)
            {
                mGO_Message.SetActive(false);
            }
        }
        TSingleton<MailManager>.Instance.DeleteMailByID(mailGrid.UserMailDetail.m_unEmailId);
        TSingleton<MailManager>.Instance.SaveMail();
        TSingleton<MailManager>.Instance.GetNewMailCount();
    }

    public void UpdateMail(TUserEmailDetail detail)
    {
        // Runs first, so a rewritten money mail is what the manager stores and what the row shows.
        // The row is refreshed only if it is in the list.
        HandleTransferMoney(detail);
        TSingleton<MailManager>.Instance.UpdateMail(detail);
        UIMailGrid mailgrid = GetMailGridByID(detail.m_unEmailId);
        if (null != mailgrid)
        {
            mailgrid.SetGridData(detail);
        }
        TSingleton<MailManager>.Instance.SaveMail();
        TSingleton<MailManager>.Instance.GetNewMailCount();
    }

    public void HandleTransferMoney(TUserEmailDetail detail)
    {
        // Acts only on content that contains "money" in the form text|amount. The part after the
        // first '|' is parsed as the amount. A missing, unparsable or zero amount leaves the mail
        // unchanged.
        string content = detail.m_szContent;
        Debug.Log("邮件内容：" + content);
        if (!content.Contains("money"))
        {
            return;
        }
        Debug.Log("离线红包邮件");
        string[] strArray = content.Split('|');        //邮件content内容分解
        long money = 0;
        if (strArray.Length > 1) long.TryParse(strArray[1], out money);
        if (money == 0)
        {
            return;
        }
        // The amount is converted by GoldRateSToC. The content then becomes the first part with
        // "money" removed, followed by the converted amount and a fixed suffix: "Gift money|500"
        // becomes "Gift " + converted 500 + suffix. The user's money is then requested again.
        money = CommonManager.GoldRateSToC(money);

        string content2 = strArray[0].Replace("money", string.Empty);
        detail.m_szContent = content2 + money + "游戏币。已存入你的银行账户！";
        Debug.Log("修改后 ==" + detail.m_szContent);
        GameManager.Instance.RequestGetUserMoney();
    }
    #endregion

    #region event
    protected void Button_Close(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
    }

    void Button_Delete(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        // With no row selected, only a note is shown.
        if (mCurrentMailGrid == null)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Select_Mail_Delete"));
            return;
        }

        TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData
        {
            title = TextManager.GetTextByKey("Prompt"),
            message = TextManager.GetTextByKey("Sure_Delete_Mal"),
            buttonYesName = TextManager.GetTextByKey("Delete"),
            buttonNoName = TextManager.GetTextByKey("Cancel"),
            isShowNo = true,
            actionYes = () =>
            {
                // Reads mCurrentMailGrid when Yes is pressed, not when the button was clicked.
                DeleteMail(mCurrentMailGrid);
            }
        });
    }

    protected void Button_DeleteAll(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // An empty list shows a note instead of the confirm box.
        if (mMailList.size == 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Mail_List_Null"));
            return;
        }

        TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData
        {
            title = TextManager.GetTextByKey("Prompt"),
            message = TextManager.GetTextByKey("Sure_Delete_All_Mal"),
            buttonYesName = TextManager.GetTextByKey("Delete"),
            buttonNoName = TextManager.GetTextByKey("Cancel"),
            isShowNo = true,
            actionYes = () =>
            {
                // Clears both the rows and the manager's store, then saves and recounts, so the
                // saved mail is emptied as well.
                ClearMailList();
                TSingleton<MailManager>.Instance.ClearMail();
                TSingleton<MailManager>.Instance.SaveMail();
                TSingleton<MailManager>.Instance.GetNewMailCount();
            },
        });
    }

    void Button_MailSelect(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        UIMailGrid grid = go.GetComponent<UIMailGrid>();
        // Moves the highlight from the previous row to the clicked one.
        if (mCurrentMailGrid != null)
        {
            mCurrentMailGrid.SetHighLight(false);
        }
        mCurrentMailGrid = grid;
        mCurrentMailGrid.SetHighLight(true);

        // The pane stays hidden until the content is known. If the body is empty, it is requested
        // from the server by id, and nothing opens here.
        if (mGO_Message.activeSelf)
        {
            mGO_Message.SetActive(false);
        }
        
        TUserEmailDetail detail = TSingleton<MailManager>.Instance.GetMailByID(mCurrentMailGrid.UserMailDetail.m_unEmailId);
        if (string.IsNullOrEmpty(detail.m_szContent))
        {
            NetController.Instance.ReqGetEmailDetail(TSingleton<User>.Instance.UserInfo.uiUserID, (short)TSingleton<User>.Instance.UserInfo.uAreaID,
                mCurrentMailGrid.UserMailDetail.m_unEmailId);
        }
        else 
        {
            // A status of 0 is set to 1 and passed through UpdateMail, which saves it. Any other
            // status only refreshes the row.
            if (detail.m_ucEmailStatus == 0)
            {
                detail.m_ucEmailStatus = 1;
                UpdateMail(detail);
            }
            else
            {
                mCurrentMailGrid.SetGridData(detail);
            }
            OpenMailDetail(detail);
        }
    }
    #endregion

    /// <summary>
    /// Deletes the selected row, if there is one.
    /// </summary>
    public void DeleteCurrentGrid()
    {
        if (mCurrentMailGrid != null)
        {
            DeleteMail(mCurrentMailGrid);
        }
    }

    /// <summary>
    /// Reapplies the localized texts to the title, the warning and both button labels.
    /// </summary>
    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        mLabel_Title.text = TextManager.GetTextByKey("Mail");
        mLabel_Warn.text = TextManager.GetTextByKey("Mail_Keep_Day");
        mGO_DeleteAll.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Delete_All");
        mGO_Delete.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Delete");
    }

    /// <summary>
    /// Empty override: no animation runs, and callBack is not invoked.
    /// </summary>
    public override void AniIn(EventDelegate.Callback callBack)
    {
    }

    public override void AniOut(EventDelegate.Callback callBack)
    {
    }
}
