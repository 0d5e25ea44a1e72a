/*
 * Chat panel: three toggles show the quick-phrase, emote and history groups. Typed text and
 * presets both go through SendChatMessage, which enforces a one-second gap and frames the bytes
 * for GameManager_10301800. The history list is rebuilt from the manager's ChatMessageList each
 * time its tab turns on. Instance finds the panel lazily, and closing asks the manager to destroy
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChat_10301800 : MonoBehaviour {

    public GameObject Team_BQ;
    public GameObject Team_QuickChat;
    public GameObject Team_ChatRecord;

    public UIToggle UIToggle_QuickChat;
    public UIToggle UIToggle_BQ;
    public UIToggle UIToggle_ChatRecord;

    [HideInInspector]
    public float SendChatIntervalTime;

    public UIInput UIInput_Chat;
    public UIButton UIBtn_Close;
    public UIButton UIBtn_SendChat;
    public Transform Parent_ChatRecordItem;
    public GameObject Pre_BQChatItem;
    public GameObject Pre_NormalChatItem;

    private GameManager_10301800 m_GameManager;
    private static UIChat_10301800 myInstance;
    private List<GameObject> ChatRecordItemList = new List<GameObject>();

	// Use this for initialization
	void Start () {
        m_GameManager = GameManager_10301800.Instance;

        EventDelegate.Set(UIBtn_SendChat.onClick, OnBtnSendChatPress);
        EventDelegate.Set(UIToggle_QuickChat.onChange, OnToggleQuickChatChange);
        EventDelegate.Set(UIToggle_BQ.onChange, OnToggleBQChange);
        EventDelegate.Set(UIToggle_ChatRecord.onChange, OnToggleChatRecordChange);
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
	}

    void OnToggleQuickChatChange()
    {
        Debug.Log("点击常用语");
        if (UIToggle_QuickChat.value)
            Team_QuickChat.SetActive(true);
        else
            Team_QuickChat.SetActive(false);
    }

    void OnToggleBQChange()
    {
        Debug.Log("点击表情");
        if (UIToggle_BQ.value)
            Team_BQ.SetActive(true);
        else
            Team_BQ.SetActive(false);
    }

    void OnToggleChatRecordChange()
    {
        Debug.Log("点击聊天记录");

        if (UIToggle_ChatRecord.value)
        {
            Team_ChatRecord.SetActive(true);
            ShowChatRecord();
        }    
        else
            Team_ChatRecord.SetActive(false);
    }
    void Update()
    {
        if (SendChatIntervalTime > 0)
        {
            SendChatIntervalTime -= Time.deltaTime;
        }
    }
    void OnBtnSendChatPress()
    {
        // Input made only of whitespace counts as empty after Trim.
        string chatStr = UIInput_Chat.value.Trim();
        if (string.IsNullOrEmpty(chatStr))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息不能为空！", 0.5f);
            return;
        }
        byte[] tmpChatByte = CommonManager.StringToByteArray(chatStr);
        // The limit applies to the converted byte length, not the character count; presets from
        // UIChatButton_10301800 bypass this check.
        if (tmpChatByte.Length > 500)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息太长了！", 0.5f);
            return;
        }

        SendChatMessage(tmpChatByte);
        // The panel closes even when throttling refused the send.
        OnBtnClosePress();
    }

    public void ShowChatRecord()
    {
        // Nothing is built while the history tab is off; the toggle handler calls this again when
        // it turns on.
        if (!UIToggle_ChatRecord.value)
        {
            return;
        }

        //先清掉原先有的
        for (int i = 0; i < ChatRecordItemList.Count; ++i )
        {
            // Detaching first keeps the old items out of the table layout, because Destroy takes
            // effect only at the end of the frame.
            ChatRecordItemList[i].transform.parent = null;
            Destroy(ChatRecordItemList[i]);
        }
        ChatRecordItemList.Clear();

        //实例化此条消息
        for (int i = 0; i < m_GameManager.ChatMessageList.Count; ++i)
        {
            ChatMessage chatMsg = m_GameManager.ChatMessageList[i];

            GameObject obj;
            // A five-character message starting with "#:" becomes an emote item; any other message
            // is looked up as a preset key for the sender's sex, with the raw text as fallback.
            if (chatMsg.Message.Length == 5 && chatMsg.Message.IndexOf("#:") == 0)
            {
                obj = Instantiate(Pre_BQChatItem) as GameObject;
                obj.transform.parent = Parent_ChatRecordItem;
                obj.transform.FindChild("Lbl_BiaoQing").GetComponent<UILabel>().text = chatMsg.Message;
                obj.transform.FindChild("Lbl_Player").GetComponent<UILabel>().text = chatMsg.SendUserNickName + ":";
            }
            else
            {
                obj = Instantiate(Pre_NormalChatItem) as GameObject;
                string msg = chatMsg.Message;
                string retMsg = m_GameManager.GetChatMessageByKey(chatMsg.Message, chatMsg.SendUserSex);
                if (!string.IsNullOrEmpty(retMsg))
                {
                    msg = retMsg;
                }
                obj.transform.parent = Parent_ChatRecordItem;
                obj.transform.FindChild("Lbl_Msg").GetComponent<UILabel>().text = chatMsg.SendUserNickName + ":" + msg;
            }

            obj.name = "item" + i;
            // Reparenting keeps world values, so local position and scale are reset before UITable
            // lays the items out.
            obj.transform.localPosition = new Vector3(0,0,-240);
            obj.transform.localScale = Vector3.one;
            ChatRecordItemList.Add(obj);
        }
        if (ChatRecordItemList.Count > 0)
        {
            Parent_ChatRecordItem.GetComponent<UITable>().Reposition();
        }

      
    }

    public void SendChatMessage(byte[] chatData)
    {
        //检测聊天时间
        if (SendChatIntervalTime > 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("不能频繁的发送聊天内容！", 0.5f);
            return;
        }
        // The timer restarts before sending, so every attempt that passes the check blocks the
        // next one for a second.
        SendChatIntervalTime = 1;
        MSG_GR_RS_NormalTalk2 tmpChat;tmpChat = new MSG_GR_RS_NormalTalk2();
        tmpChat.crColor = 0;
        tmpChat.dwSendID =  m_GameManager.MyUserInfo.uiUserID;
        tmpChat.dwTargetID = 0;
        // The length field is a short; the typed path caps the body at 500 bytes.
        tmpChat.iLength = (short)chatData.Length;
        tmpChat.nDefaultIndex = 0;
        // The serialized header goes first, and the chat bytes are copied directly after it into
        // one buffer.
        byte[] tmpChatHead = DataParse.StructToBytes(tmpChat);
        byte[] buff = new byte[tmpChatHead.Length + chatData.Length];
        System.Array.Copy(tmpChatHead, buff, tmpChatHead.Length);
        DataParse.MemCpy(buff, chatData, tmpChatHead.Length);
        m_GameManager.SendGameData(buff, 150, 4);

    }
    public void OnBtnClosePress()
    {
        m_GameManager.DestroyGameObject(gameObject);
    }

    public static UIChat_10301800 Instance
    {
        get
        {
            if (myInstance == null)
            {
                // The cached reference is looked up again once the panel is destroyed, because
                // Unity's null check treats destroyed objects as null.
                myInstance = FindObjectOfType(typeof(UIChat_10301800)) as UIChat_10301800;
            }

            return myInstance;
        }
    }
}
