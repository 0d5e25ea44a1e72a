/*
 * Shows a received red packet or bomb entry. InitUI finds the child widgets, and InitDara fills in
 * portrait, nickname, message text, gold amount and the claim line, shows the error marker when
 * isSuccess is false, and asks the server for the user's money. MessageTextHandle sets the message
 * text and shifts the layout by the change in the label's height, growing background, collider and
 * lower labels together.
 */
using UnityEngine;


/// <summary>
/// 接受处理
/// </summary>
public class ChatMoneyItem_F : ChatInterface
{
    UISprite mSprite_Bg;
    UISprite mSpr_Portrait;
    UILabel mLab_Name;//名字
    UILabel mLab_Talk;//文本或者语音
    UILabel mLab_Gold;//数量
    UILabel mLab_GetGold;// 领取数值
    GameObject mObj_SendError;
    GameObject mObj_Sending;
    /// <summary>
    /// Builds up across calls, so a later text applies only its difference from the previous
    /// layout.
    /// </summary>
    int mTextGrowth;//上次绑定时文本增加的高度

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
        mObj_Sending.SetActive(false);
        mObj_SendError.SetActive(false);
        mLab_Talk.pivot = UIWidget.Pivot.TopLeft;
        // ResizeHeight with a fixed width of 180 makes the label wrap and grow downward from its
        // top-left corner, which MessageTextHandle then measures.
        mLab_Talk.overflowMethod = UILabel.Overflow.ResizeHeight;
        mLab_Talk.width = 180;
        mSprite_Bg.pivot = UIWidget.Pivot.TopLeft;
    }


    public override void InitDara(ChartContent mChartContent)
    {
        base.InitDara(mChartContent);
        TUserInfo userinfo = TSingleton<User>.Instance.GetTUserInfoByID(mChartContent.Uin);
        if (userinfo != null)
        {
            //设置头像
            GlobleConst.SetUserHeadPortaitUnique(mSpr_Portrait.gameObject, userinfo.m_ucImageNo);
        }
        //设置名字
        string nickName = GlobleConst.GetUserNickNameUnique(mChartContent.nickName);
        mLab_Name.text = nickName;

        //好友的文本
        MessageTextHandle(mChartContent.FriendMsg);


        string gold = string.Empty;

        // A bomb shows " X" then the amount, a red packet the amount then the localized currency
        // text; any other type leaves the label empty.
        switch (mTalkType)
        {
            case _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB:
                gold = string.Format(" X{0}", mChartContent.GoldNum);
                break;
            case _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO:
                gold = string.Format("{0}{1}", mChartContent.GoldNum, TextManager.GetTextByKey("Game_Money"));

                break;
        }

        mLab_Gold.text = gold;
        //领取状态
        ShowSendingState(nickName);
        mObj_SendError.SetActive(!mChartContent.isSuccess);
        //获取玩家金币数目
        NetController.Instance.ReqGetUserMoney(TSingleton<User>.Instance.UserInfo.uiUserID);
    }

    public void ShowSendingState(string nickname)
    {
        mLab_GetGold.text = string.Format("{0},时间:{1}", TextManager.GetTextByKey("You_Have_Get"), System.DateTime.Now.ToString("HH:mm"));
    }

    /// <summary>
    /// 处理实际文本
    /// </summary>
    /// <param name="txt"></param>
    void MessageTextHandle(string txt)
    {
        mLab_Talk.text = txt;
        int fontSize = mLab_Talk.fontSize;
        int nLineHeight = mLab_Talk.height;                      //获取真正的行高

        // Height beyond one line, minus growth already applied. Example: font size 30 and label
        // height 90 on the first call give delt 60; a later call with height 60 gives 60-30-60 =
        // -30, shrinking back.
        int delt = nLineHeight - fontSize - mTextGrowth;
        mTextGrowth += delt;
        //判断显示区域是否足够
        mSprite_Bg.height += delt;

        BoxCollider box = GetComponent<BoxCollider>();
        Vector3 mCenter = box.center;
        Vector3 size = box.size;
        Height += delt;
        // The collider grows downward: its center moves down half the change so the top edge stays
        // put, and the gold and claim labels move down by the full change.
        box.center = new Vector3(mCenter.x, mCenter.y - delt / 2, mCenter.z);
        box.size = new Vector3(size.x, Height, size.z);
        Vector3 pos3 = mLab_Gold.transform.localPosition;
        mLab_Gold.transform.localPosition = new Vector3(pos3.x, pos3.y - delt, pos3.z);

        Vector3 pos31 = mLab_GetGold.transform.localPosition;
        mLab_GetGold.transform.localPosition = new Vector3(pos31.x, pos31.y - delt, pos31.z);
    }
}
