/*
 * Runs the chat panel. init wires the buttons and tabs, and the tabs show or hide their groups.
 * OnBtnSendChatPress checks and sends typed text, and ShowChatRecord rebuilds the history from
 * ChatDataManager_10003300. SendChatMessage uses m_GameManager, which init sets, so init must run
 * before anything is sent.
 */
using UnityEngine;
using System.Collections.Generic;
using _10003300;
using GameDefine_100003300;



public class UIChat_100003300 : MonoBehaviour 
{
    public GameObject Team_BQ;

    public GameObject Team_QuickChat;
    public GameObject Team_ChatRecord;

    public UIToggle UIToggle_QuickChat;
    public UIToggle UIToggle_BQ;
    public UIToggle UIToggle_ChatRecord;

    public UIInput UIInput_Chat;

    public UIButton UIBtn_Close;
    public UIButton UIBtn_SendChat;

    public Transform Parent_ChatRecordItem;
    public GameObject Pre_BQChatItem;
    public GameObject Pre_NormalChatItem;


    private GameManager_100003300 m_GameManager;

    /// <summary>
    /// Record rows from the last ShowChatRecord call, destroyed at the start of the next one.
    /// </summary>
    private List<GameObject> ChatRecordItemList = new List<GameObject>();


    private static UIChat_100003300 myInstance;
    /// <summary>
    /// Looks up the scene on first use and stays null while no panel exists.
    /// </summary>
    public static UIChat_100003300 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(UIChat_100003300)) as UIChat_100003300;
            }
            return myInstance;
        }
    }





    public void init()
    {
        m_GameManager = GameManager_100003300.Instance;

        // EventDelegate.Set replaces any existing handler, so calling init again does not stack
        // callbacks.
        EventDelegate.Set(UIBtn_SendChat.onClick, OnBtnSendChatPress);
        EventDelegate.Set(UIToggle_QuickChat.onChange, OnToggleQuickChatChange);
        EventDelegate.Set(UIToggle_BQ.onChange, OnToggleBQChange);
        EventDelegate.Set(UIToggle_ChatRecord.onChange, OnToggleChatRecordChange);
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
        UIInput_Chat.value = string.Empty;

        UIInput_Chat.gameObject.SetActive(false);
        UIBtn_SendChat.gameObject.SetActive(false);
    }

    public void OnToggleQuickChatChange()
    {
        UnityEngine.Debug.Log("点击常用语");
        // The group's visibility simply follows the toggle.
        if (UIToggle_QuickChat.value)
        {
            //显示常用语
            Team_QuickChat.SetActive(true);
        }
        else
        {
            //不显示常用语
            Team_QuickChat.SetActive(false);
        }
    }

    public void OnToggleBQChange()
    {
        UnityEngine.Debug.Log("点击表情");
        if (UIToggle_BQ.value)
        {
            //显示表情
            Team_BQ.SetActive(true);
        }
        else
        {
            //不显示表情
            Team_BQ.SetActive(false);
        }
    }

    private void OnToggleChatRecordChange()
    {
        UnityEngine.Debug.Log("点击聊天记录");
        if (UIToggle_ChatRecord.value)
        {
            Team_ChatRecord.SetActive(true);

            ShowChatRecord();
        }
        else
        {
            Team_ChatRecord.SetActive(false);
        }
    }


    private void OnBtnSendChatPress()
    {
        // The text is trimmed first, so whitespace-only text counts as empty; the notices stay for
        // 0.5 s.
        string chat = UIInput_Chat.value.Trim();

        if (string.IsNullOrEmpty(chat) == true)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息不能为空！", 0.5f);
            return;
        }

        byte[] buffer = CommonManager.StringToByteArray(chat);
        // The limit applies to the encoded bytes, not to characters, and keeps iLength well within
        // a short on this path.
        if (buffer.Length > 500)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息太长了！", 0.5f);
            return;
        }
        SendChatMessage(buffer);

        // The panel closes only after a successful send; rejected text stays in the input for
        // editing.
        OnBtnClosePress();
    }

    public void ShowChatRecord()
    {
        // Skipped while the record tab is off; switching the tab on rebuilds the list through
        // OnToggleChatRecordChange.
        if(UIToggle_ChatRecord.value == false)
        {
            return;
        }

        for (int i = 0; i < ChatRecordItemList.Count; i++)
        {
            // Destroy takes effect at the end of the frame, so detaching first keeps old rows out
            // of this frame's Reposition.
            ChatRecordItemList[i].transform.parent = null;
            Destroy(ChatRecordItemList[i]);
        }
        ChatRecordItemList.Clear();

        List<ChatMessage> chatMessageList = ChatDataManager_10003300.Instance.ChatMessageList;

        //显示所有的聊天记录
        for (int i = 0; i < chatMessageList.Count; i++)
        {
            ChatMessage chatMessage = chatMessageList[i];

            GameObject gameObj;
            // A message of exactly five characters starting with "#:" is treated as an emoticon
            // code, e.g. "#:abc"; "#:ab" or "#:abcd" become normal rows.
            if (chatMessage.Message.Length == 5 && chatMessage.Message.IndexOf("#:") == 0)
            {

                gameObj = Instantiate(Pre_BQChatItem) as GameObject;

                gameObj.AddComponent<AssignDefaultFont>();
                gameObj.transform.parent = Parent_ChatRecordItem;
                gameObj.transform.FindChild("Lbl_Player").GetComponent<UILabel>().text = chatMessage.SendUserNickName + "：";
                gameObj.transform.FindChild("Lbl_BiaoQing").GetComponent<UILabel>().text = chatMessage.Message;
                // Moves the emoticon label right by the name label's width, so it follows the
                // name.
                gameObj.transform.FindChild("Lbl_BiaoQing").GetComponent<UILabel>().transform.localPosition = new Vector3(gameObj.transform.FindChild("Lbl_Player").GetComponent<UILabel>().localSize.x, gameObj.transform.FindChild("Lbl_BiaoQing").GetComponent<UILabel>().transform.localPosition.y, gameObj.transform.FindChild("Lbl_BiaoQing").GetComponent<UILabel>().transform.localPosition.z);
            }
            else
            {
                gameObj = Instantiate(Pre_NormalChatItem) as GameObject;

                gameObj.AddComponent<AssignDefaultFont>();

                gameObj.transform.parent = Parent_ChatRecordItem;
                string str = chatMessage.Message;
                // Looks the message up by key and sender sex; an empty result shows the raw
                // message instead.
                string strValue = ChatDataManager_10003300.Instance.GetChatMessageByKey(chatMessage.Message, chatMessage.SendUserSex);
                if (!string.IsNullOrEmpty(strValue))
                {
                    str = strValue;
                }
                gameObj.transform.FindChild("Lbl_Msg").GetComponent<UILabel>().text = chatMessage.SendUserNickName + "：" + str;
            }

            gameObj.name = "item" + i;
            gameObj.transform.localPosition = new Vector3(0,0, -240f);
            gameObj.transform.localScale = Vector3.one;
            ChatRecordItemList.Add(gameObj);
        }

        // Layout runs only when rows exist.
        if (ChatRecordItemList.Count > 0)
        {
            Parent_ChatRecordItem.GetComponent<UITable>().Reposition();
        }
    }

    public void SendChatMessage(byte[] chatData)
    {
        MSG_GR_RS_NormalTalk2 sendData = new MSG_GR_RS_NormalTalk2();
        sendData.crColor = 0;
        sendData.dwSendID = m_GameManager.MyUserInfo.uiUserID;
        sendData.dwTargetID = 0;
        // The length is the byte count of the text appended after the header.
        sendData.iLength = (short)chatData.Length;
        sendData.nDefaultIndex = 0;

        byte[] bData = DataParse.StructToBytes(sendData);
        byte[] pData = new byte[bData.Length + chatData.Length];
        System.Array.Copy(bData, pData, bData.Length);
        // Copies the chat bytes in at offset bData.Length, right after the header.
        DataParse.MemCpy(pData, chatData, bData.Length);

        m_GameManager.SendGameData(pData, 180, (int)NetMessageDefine.ASS_NORMAL_TALK);
    }


    public void OnBtnClosePress()
    {
        gameObject.SetActive(false);
    }
}
