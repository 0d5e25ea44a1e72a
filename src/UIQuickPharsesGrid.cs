/*
 * One editable quick phrase that can be sent to the friend currently being chatted with.
 * ColliderEnable switches between edit mode, where the input gets taps, and normal mode, where the
 * grid gets them. A double click focuses the input, and losing focus makes the friend panel save
 * the phrases. Button_Send trims the text, checks that a chat friend is chosen and online, builds
 * a single-chunk ChatMsg, shows it in the chat and then sends it.
 */
using UnityEngine;

public class UIQuickPharsesGrid : BaseUIGrid
{
    private GameObject mGo_Delete;
    private GameObject mGO_Send;
    private UIInput mInput_QuickPharse;

    public int Key { get; set; }

    /// <summary>
    /// Trimmed, so a phrase made only of spaces reads as empty.
    /// </summary>
    public string MessageValue { get { return mInput_QuickPharse.value.Trim(); } }

    public QuickPharseData mQuickPharseData { get; set; }

    protected override void InitUI()
    {
        base.InitUI();

        mGO_Send = mTran.FindChild("Button_Send").gameObject;
        mInput_QuickPharse = mTran.FindChild("Input").GetComponent<UIInput>();

        UIEventListener.Get(mGO_Send).onClick = Button_Send;

        UIInputSelectAction selectAction = mInput_QuickPharse.GetComponent<UIInputSelectAction>();
        selectAction.onDeSelectAction = OnInputNoSelect;
        selectAction.onSelectAction = OnInputYesSelect;
        // Starts in normal mode: the input ignores taps until ColliderEnable(true) is called.
        mInput_QuickPharse.GetComponent<BoxCollider>().enabled = false;
    }

    public void SetQuickPharseInfo(int key,QuickPharseData data)
    {
        Key = key;
        mQuickPharseData = data;

        if (data != null)
        {
            mInput_QuickPharse.value = data.message;
        }
        else
        {
            // A null phrase clears the input rather than keeping the previous text of a reused
            // grid.
            mInput_QuickPharse.value = string.Empty;
        }
    }

    public void ColliderEnable(bool isEditor)
    {
        BoxCollider editorBox = mInput_QuickPharse.GetComponent<BoxCollider>();
        editorBox.enabled = isEditor;
        // After this call only one of the two colliders is on, so taps go either to the input or
        // to the grid.
        GetComponent<BoxCollider>().enabled = !isEditor;
    }

    void Button_Delete(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        UIFriendPanel ui = UIManager.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        if (null != ui)
        {
            ui.DeleteQuickPharse(Key);
        }
    }

    void Button_Send(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        string message = mInput_QuickPharse.value.Trim();

        // Empty or whitespace-only text is logged and nothing is sent.
        if (string.IsNullOrEmpty(message))
        {
            Debug.Log("输入框为空");
            return;
        }

        UIFriendPanel ui = UIManager.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        if (null != ui)
        {
            if (ui.CurChatFriendGrid == null)
            {
                UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Click_Left_Friend"), 0.5f);
                return;
            }
            // Only status 0 blocks sending here; any other value lets the message go.
            if (ui.CurChatFriendGrid.mUserInfo.m_ucOnlineStatus == 0)
            {
                UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("FriendOffLine"), 0.5f);
                return;
            }

            // A fresh ID shared by the packet and the shown content, which links the chat entry to
            // this message.
            int packID = CommonManager.GetMessageUniqueID();
            byte[] chatInfo = CommonManager.StringToByteArray(message);
            ChatMsg msg = new ChatMsg();
            msg.m_unStart = 1751685512;
            msg.m_unMsgID = 2302;
            msg.m_unMsgType = 0;
            msg.m_unSrcUin = User.Instance.UserInfo.uiUserID;
            msg.m_unDstType = 0;   //消息目标类型
            msg.m_unDstInfo = ui.CurChatFriendGrid.mUserInfo.m_unUIN;
            msg.m_szLoginState = NetController.Instance.s_stCSHead.m_szLoginState;
            msg.m_szMesage = chatInfo;
            msg.m_nResult = 0;
            msg.m_unPackID = packID;
            // The whole text goes in one chunk: offset 0 and a chunk length equal to the full byte
            // length.
            msg.m_unPackTotalLen = chatInfo.Length;
            msg.m_unCurrentOffSet = 0;

            // Filled last, after the payload and lengths are in place.
            msg.m_unTotalLen = msg.GetLength();

            ChartContent content = new ChartContent();
            content.PackID = packID;
            content.mMessageType = _talk_content_type_e.E_TALK_CONTENT_TYPE_TEXT;
            content.mText = message;
            content.Uin = ui.CurChatFriendGrid.mUserInfo.m_unUIN;

            // The message appears in the chat before it is sent.
            ui.ShowTalkMessage(content, true, msg);

            ChatController.Instance.SendData(msg);

            // The options close only after a send; each early return leaves them open.
            ui.ShowQuickPharseOption(false);
        }
    }

    void OnInputYesSelect()
    {

    }

    void OnInputNoSelect()
    {
        UIFriendPanel ui = UIManager.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        if (ui != null)
        {
            // Losing focus on the input makes the friend panel save the quick phrases.
            ui.SaveQuickPharase();
        }
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        mInput_QuickPharse.label.text = TextManager.GetTextByKey("Pls_Input_QuickPharse_TxT");
    }


    protected override void OnDoubleClick()
    {
        // A double click puts NGUI's focus on the input so that editing can begin.
        UICamera.selectedObject = mInput_QuickPharse.gameObject;
    }
}
