/*
 * Runs the chat window. Three toggles show the quick-chat, emoji and history panels, and the send
 * button checks the typed text before passing it on. SendChatMessage puts the chat bytes behind a
 * talk header and hands the packet to GameManager_10901800; quick-chat buttons reach the same path
 * through the static Instance. SendChatIntervalTime is set on each send and counted down in
 * Update, which allows one message per second. The history is rebuilt from
 * GameManager_10901800.ChatMessageList each time it is shown, and closing destroys the whole
 * window through the game manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIChat_10901800 : MonoBehaviour
{
    /// <summary>
    /// 表情聊天团
    /// </summary>
    public GameObject Team_BQ;
    /// <summary>
    /// 快捷聊天团
    /// </summary>
    public GameObject Team_QuickChat;
    /// <summary>
    /// 聊天记录团
    /// </summary>
    public GameObject Team_ChatRecord;
    /// <summary>
    /// 快捷聊天开关
    /// </summary>
    public UIToggle UIToggle_QuickChat;
    /// <summary>
    /// 表情开关
    /// </summary>
    public UIToggle UIToggle_BQ;
    /// <summary>
    /// 聊天记录开关
    /// </summary>
    public UIToggle UIToggle_ChatRecord;
    /// <summary>
    /// 发送聊天的间隔时间
    /// </summary>
    [HideInInspector]
    public float SendChatIntervalTime = 0;
    /// <summary>
    /// 聊天窗口的输入框
    /// </summary>
    public UIInput UIInput_Chat;
    /// <summary>
    /// 聊天窗口关闭按钮
    /// </summary>
    public UIButton UIBtn_Close;
    /// <summary>
    /// 聊天窗口中的发送按钮
    /// </summary>
    public UIButton UIBtn_SendChat;
    /// <summary>
    /// 聊天信息记录物体   
    /// </summary>
    public Transform Parent_ChatRecordItem;
    /// <summary>
    /// 表情聊天预制体
    /// </summary>
    public GameObject Pre_BQChatItem;
    /// <summary>
    /// 普通的项聊天预制体
    /// </summary>
    public GameObject Pre_NormalChatItem;
    /// <summary>
    /// 聊天信件记录的List
    /// </summary>
    private List<GameObject> ChatRecordItemList = new List<GameObject>();
    /// <summary>
    /// Set in Start, which also registers the handlers that use it.
    /// </summary>
    private GameManager_10901800 m_GameManager;

    // Use this for initialization
    void Start()
    {
        m_GameManager = GameManager_10901800.Instance;
        //给按钮注册事件
        EventDelegate.Set(UIBtn_SendChat.onClick, OnBtnSendChatPress);
        // EventDelegate.Set replaces whatever delegates are already on the list, so each control
        // ends up with only this one handler.
        EventDelegate.Set(UIToggle_QuickChat.onChange, OnToggleQuickChatChange);
        EventDelegate.Set(UIToggle_BQ.onChange, OnToggleBQChange);
        EventDelegate.Set(UIToggle_ChatRecord.onChange, OnToggleChatRecordChange);
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
    }
    /// <summary>
    /// 点击常用语
    /// </summary>
    private void OnToggleQuickChatChange()
    {
        Debug.Log("点击常用语");
        if (UIToggle_QuickChat.value)
        {
            Team_QuickChat.SetActive(true);
        }
        else
        {
            Team_QuickChat.SetActive(false);
        }
    }
    /// <summary>
    /// 点击表情
    /// </summary>
    private void OnToggleBQChange()
    {
        Debug.Log("点击表情");
        if (UIToggle_BQ.value)
        {
            Team_BQ.SetActive(true);
        }
        else
        {
            Team_BQ.SetActive(false);
        }
    }
    /// <summary>
    /// 点击聊天记录
    /// </summary>
    private void OnToggleChatRecordChange()
    {
        Debug.Log("点击聊天记录");
        if (UIToggle_ChatRecord.value)
        {
            Team_ChatRecord.SetActive(true);
            // Opening the panel rebuilds the record; ShowChatRecord itself returns early while
            // this toggle is off.
            ShowChatRecord();
        }
        else
        {
            Team_ChatRecord.SetActive(false);
        }
    }
    void Update()
    {
        // Counts the cooldown down by frame time; it can end slightly below zero, and
        // SendChatMessage treats that as ready.
        if (SendChatIntervalTime > 0)
        {
            SendChatIntervalTime -= Time.deltaTime;
        }
    }
    /// <summary>
    /// 发送聊天按钮 ,发送自定义输入的信息
    /// </summary>
    void OnBtnSendChatPress()
    {
        string chatMessage = UIInput_Chat.value.Trim();
        if (string.IsNullOrEmpty(chatMessage))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息不能为空！", 0.5f);
            return;
        }
        byte[] chatData = CommonManager.StringToByteArray(chatMessage);
        // The limit counts encoded bytes, not characters, so how much text fits depends on how
        // StringToByteArray encodes it.
        if (chatData.Length > 500)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息太长了！", 0.5f);
            return;
        }

        SendChatMessage(chatData);
        // The window closes even when SendChatMessage refused the message because of the cooldown.
        OnBtnClosePress();

    }

    /// <summary>
    /// 显示聊天记录
    /// </summary>
    public void ShowChatRecord()
    {
        //如果没有打开聊天窗口，则返回
        if (!UIToggle_ChatRecord.value)
        {
            return;
        }
        //删除原来所有的聊天记录项
        for (int i = 0; i < ChatRecordItemList.Count; i++)
        {
            // Unparenting takes each old item out of the table at once; Destroy only removes it at
            // the end of the frame, so without this Reposition below would still lay it out.
            ChatRecordItemList[i].transform.parent = null;
            Destroy(ChatRecordItemList[i]);
        }
        ChatRecordItemList.Clear();
        //从游戏全局聊天信息记录的List中添加所有的聊天信心
        for (int i = 0; i < m_GameManager.ChatMessageList.Count; i++)
        {
            ChatMessage chatMessage = m_GameManager.ChatMessageList[i];
            GameObject item_i;
            //如果是表情聊天
            if (chatMessage.Message.Length == 5 && chatMessage.Message.IndexOf("#:") == 0)
            {
                // Only a message exactly five characters long that starts with "#:" gets the emoji
                // prefab; any other message is shown as normal text.
                item_i = Instantiate(Pre_BQChatItem) as GameObject;
                item_i.transform.parent = Parent_ChatRecordItem;
                //找到表情
                item_i.transform.FindChild("Lbl_BiaoQing").GetComponent<UILabel>().text = chatMessage.Message;
                //显示发送聊天该表情的玩家游戏昵称
                item_i.transform.FindChild("Lbl_Player").GetComponent<UILabel>().text = chatMessage.SendUserNickName + ":";
            }
            //否是是普通聊天
            else
            {
                item_i = Instantiate(Pre_NormalChatItem) as GameObject;
                //取得这条聊天信息的实际内容
                string chatMessageString = chatMessage.Message;
                //看聊天内容是否是快捷聊天，如果是，则要根据发送快捷聊天的玩家性别来取得快捷聊天
                string quickChat = m_GameManager.GetChatMessageByKey(chatMessage.Message, chatMessage.SendUserSex);
                if (!string.IsNullOrEmpty(quickChat))
                {
                    chatMessageString = quickChat;
                }
                item_i.transform.parent = Parent_ChatRecordItem;
                //把聊天信息中的游戏昵称和聊天内容都写进去，然后显示
                item_i.transform.FindChild("Lbl_Msg").GetComponent<UILabel>().text = chatMessage.SendUserNickName + ":" + chatMessageString;
            }
            item_i.name = "item" + i;

            //由于创建的Item是使用New的方法创建的，因此要通过NEW来初始位置等
            item_i.transform.localPosition = new Vector3(0, 0, -240);
            // Setting transform.parent keeps world values, so position and scale are set again
            // here in local terms under the table.
            item_i.transform.localScale = Vector3.one;
            //把这个信件记录项添加到List中
            ChatRecordItemList.Add(item_i);
        }
        //如果List中已经创建了信件记录项，则开始排布,其第一个Item的父物体是TABLE
        if (ChatRecordItemList.Count > 0)
        {
            Parent_ChatRecordItem.GetComponent<UITable>().Reposition();
        }
    }

    //发送聊天具体信息的方法
    public void SendChatMessage(byte[] chatData)
    {
        //设置发送聊天信息的间隔时间
        if (SendChatIntervalTime > 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("不能频繁的发送聊天内容！", 0.5f);
            return;
        }
        // This one-second cooldown covers typed and quick-chat messages alike, since both come
        // through here.
        SendChatIntervalTime = 1.0f;
        MSG_GR_RS_NormalTalk2 netMessage = new MSG_GR_RS_NormalTalk2();
        netMessage.crColor = 0x0;
        netMessage.dwSendID = m_GameManager.MyUserInfo.uiUserID;
        netMessage.dwTargetID = 0;
        // iLength holds the chat byte count; typed text is capped at 500 bytes above, so the short
        // cast fits on that path.
        netMessage.iLength = (short)chatData.Length;
        netMessage.nDefaultIndex = 0;
        byte[] netData = DataParse.StructToBytes(netMessage);
        // The packet is the header struct followed by the chat bytes: a header of N bytes and 12
        // chat bytes make a buffer of N+12, with the header copied to the front.
        byte[] sendBytes = new byte[netData.Length + chatData.Length];
        System.Array.Copy(netData, sendBytes, netData.Length);
        DataParse.MemCpy(sendBytes, chatData, netData.Length);
        m_GameManager.SendGameData(sendBytes, 150, 4);
    }
    //关闭聊天窗口
    public void OnBtnClosePress()
    {
        // The next window opened starts with a cooldown of zero, because the field starts at 0 on
        // each new instance.
        m_GameManager.DestroyGameObject(gameObject);
    }

    private static UIChat_10901800 myInstance;

    public static UIChat_10901800 Instance
    {
        get
        {
            // A destroyed instance compares equal to null in Unity, so after the window closes the
            // next access searches the scene again and gets null if no window is open.
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(UIChat_10901800)) as UIChat_10901800;
            }
            return myInstance;
        }
    }

}
