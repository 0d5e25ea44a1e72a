/*
 * Displays one money chat entry of the BOMB or HONGBAO talk type and drives its transfer request.
 * InitUI caches the child widgets and wires the fail icon to ReSend. InitDara fills the portrait,
 * name, amount and text, and MessageTextHandle stretches the background, collider and lower labels
 * to fit the text. SendRedMessage issues the transfer request, and SendMessageReResult records a
 * success in mIsTransferMoney, so a later SendRedMessage skips the network and replays the success
 * path.
 */
using UnityEngine;

public class ChatMoneyItem_S : ChatInterface_S
{
    UISprite mSprite_Bg;
    UISprite mSpr_Portrait;
    UILabel mLab_Name;
    UILabel mLab_Talk;
    UILabel mLab_Gold;

    UILabel mLab_GetGold;

    string mNickName;

    /// <summary>
    /// Text growth applied by the last MessageTextHandle call.
    /// </summary>
    int mTextGrowth;

    /// <summary>
    /// 是否已经通过CGI转账
    /// </summary>
    bool mIsTransferMoney;

    protected override void InitUI()
    {
        base.InitUI();
        mSprite_Bg = mTran.FindChild("Sprite_bk").GetComponent<UISprite>();
        mSpr_Portrait = mTran.FindChild("Sprite_portrait").GetComponent<UISprite>();
        mLab_Name = mTran.FindChild("Label_Name").GetComponent<UILabel>();
        mLab_Talk = mTran.FindChild("Label_Talk").GetComponent<UILabel>();
        mLab_Gold = mTran.FindChild("Label_Gold").GetComponent<UILabel>();
        mLab_GetGold = mTran.FindChild("Label_State").GetComponent<UILabel>();
        mObj_Sending = mTran.FindChild("Sprite_State").gameObject;
        mObj_SendError = mTran.FindChild("Sprite_Fail").gameObject;

        UIEventListener.Get(mObj_SendError).onClick = ReSend;

        mObj_Sending.SetActive(false);
        mObj_SendError.SetActive(false);

        // 设置文字Label的属性
        mLab_Talk.pivot = UIWidget.Pivot.TopLeft;
        // ResizeHeight with a fixed width of 180 makes the label's height follow its wrapped line
        // count, and MessageTextHandle reads that height to size the item.
        mLab_Talk.overflowMethod = UILabel.Overflow.ResizeHeight;
        mLab_Talk.width = 180;

        // A top-left pivot lets a height change grow the background downward while its top edge
        // stays put.
        mSprite_Bg.pivot = UIWidget.Pivot.TopLeft;

        mLab_GetGold.text = string.Empty;
    }

    public override void InitDara(ChartContent mChartContent)
    {
        base.InitDara(mChartContent);
        mIsTransferMoney = false;
        // 设置头像
        GlobleConst.SetUserHeadPortaitUnique(mSpr_Portrait.gameObject, TSingleton<User>.Instance.UserInfo.iImageNO);
        mNickName = GlobleConst.GetUserNickNameUnique(mChartContent.nickName);
        mLab_Name.text = mNickName;
        // Must run after InitUI has set the label to ResizeHeight, because the measured height
        // drives the layout. mTextGrowth keeps the previous growth, so calling InitDara again
        // adjusts by the difference instead of growing twice.
        MessageTextHandle(mChartContent.FriendMsg);
        string goldStr = string.Empty;
        switch (mTalkType)
        {
            case _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB:
                // For example, a BOMB with GoldNum 5 shows " X5", and a HONGBAO shows "5" followed
                // by the Game_Money text. Any other talk type leaves the gold label empty.
                goldStr = string.Format(" X{0}", mChartContent.GoldNum);
                break;
            case _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO:
                goldStr = string.Format("{0}{1}", mChartContent.GoldNum, TextManager.GetTextByKey("Game_Money"));
                break;
        }
        mLab_Gold.text = goldStr;
        mLab_Talk.text = mChartContent.FriendMsg;
    }

    /// <summary>
    /// 领取状态
    /// </summary> 
    public void ShowSendingState()
    {
        mLab_GetGold.pivot = UIWidget.Pivot.TopLeft;
        // Replaces the status line with the nickname, the fixed 已领取 text and the current local
        // time as HH:mm.
        mLab_GetGold.text = string.Format("{0}{1},时间:{2}", mNickName, "已领取", System.DateTime.Now.ToString("HH:mm"));
    }

    /// <summary>
    /// 发送成功与否弹出网络请求
    /// </summary> 
    public override void SendIngResult(bool isSucess)
    {
        if (isSucess)
        {
        }
        else
        {
            // On failure the sending indicator hides and the fail icon appears, and clicking that
            // icon calls ReSend as wired in InitUI. A success changes nothing here.
            IsShowed = false;
            mObj_Sending.SetActive(false);
            mObj_SendError.SetActive(true);
        }
    }

    /// <summary>
    /// 重发之后获取消息成功与否
    /// </summary>  
    public override void SendMessageReResult(bool isSucess)
    {
        IsShowed = false;
        mObj_Sending.SetActive(false);
        if (isSucess)
        {
            mObj_SendError.SetActive(false);
            ShowSendingState();
            // After a successful transfer, clearing mParam drops the order id that SendRedMessage
            // reads.
            if (mChartContent != null)
            {
                mChartContent.mParam = string.Empty;
            }
        }
        else
        {
            mObj_SendError.SetActive(true);
        }
        // Once this is true, SendRedMessage sends nothing and calls this method with true
        // directly.
        mIsTransferMoney = isSucess;
    }

    /// <summary>
    /// 发送转账cgi
    /// </summary> 
    public void SendRedMessage()
    {
        if (!mIsTransferMoney)
        {
            // mParam carries the order id for the transfer, and it is empty after a successful
            // result.
            string order_id = mChartContent.mParam;
            switch (mTalkType)
            {
                case _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB:
                    NetController.Instance.ReqTransferMoneyToOther(mChatMsg.m_unSrcUin, mChatMsg.m_unDstInfo, CommonManager.DateTimeToStamp(), 3, order_id, mChartContent.GoldNum, 5, mChatMsg.m_unPackID);
                    break;
                case _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO:
                    // HONGBAO converts the amount with GoldRateCToS before sending, while BOMB
                    // sends GoldNum unchanged. Other talk types send nothing.
                    NetController.Instance.ReqTransferMoneyToOther(mChatMsg.m_unSrcUin, mChatMsg.m_unDstInfo, CommonManager.DateTimeToStamp(), ConfigInfo.RedPackageTranslateFrom, order_id, CommonManager.GoldRateCToS(mChartContent.GoldNum), 3, mChatMsg.m_unPackID);
                    break;
            }
        }
        else//已经CGI转账
        {
            SendMessageReResult(true);
        }
    }

    void MessageTextHandle(string txt)
    {
        mLab_Talk.text = txt;
        int fSize = mLab_Talk.fontSize;
        int hBefore = mLab_Talk.height;
        // Growth is measured against one line, so a label exactly fontSize tall adds nothing.
        // Example: fontSize 20 and height 60 give adHegith 40. With mTextGrowth 0, the background,
        // Height and collider grow by 40, the collider centre moves down 20 to keep its top fixed,
        // and both lower labels shift down 40. A later call with height 20 gives a delta of -40
        // and undoes this.
        int adHegith = hBefore - fSize;
        int growthDelta = adHegith - mTextGrowth;
        mSprite_Bg.height = mSprite_Bg.height + growthDelta;
        BoxCollider coll = GetComponent<BoxCollider>();
        Vector3 center = coll.center;
        Vector3 size = coll.size;
        Height += growthDelta;
        coll.center = new Vector3(center.x, center.y - (adHegith / 2 - mTextGrowth / 2), center.z);
        coll.size = new Vector3(size.x, (float)Height, size.z);

        // 设置金币标签
        Vector3 m_LabPosGold = mLab_Gold.transform.localPosition;
        mLab_Gold.transform.localPosition = new Vector3(m_LabPosGold.x, m_LabPosGold.y - growthDelta, m_LabPosGold.z);
        Vector3 m_stateLab = mLab_GetGold.transform.localPosition;
        mLab_GetGold.transform.localPosition = new Vector3(m_stateLab.x, m_stateLab.y - growthDelta, m_stateLab.z);
        // Stored so that the next call applies only the difference.
        mTextGrowth = adHegith;
    }
}
