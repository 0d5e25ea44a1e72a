/*
 * In-game chat panel singleton. Three toggles show the quick-phrase, emoticon and history groups.
 * Typed or quick messages go through SendChatMessage, which allows one send per second and frames
 * the text behind a talk header. ShowChatRecord rebuilds the history list from the game manager's
 * ChatMessageList each time the history tab is active.
 */
using UnityEngine;
using System.Collections.Generic;

//游戏中聊天面板功能脚本
public class UIChat_10903800 : MonoBehaviour 
{
	public GameObject Team_BQ;
	
	public GameObject Team_QuickChat;
	
	public GameObject Team_ChatRecord;
	
	public UIToggle UIToggle_QuickChat;
	
	public UIToggle UIToggle_BQ;
	
	public UIToggle UIToggle_ChatRecord;

	/// <summary>
	/// Cooldown in seconds. SendChatMessage sets it to 1 and Update counts it down each frame.
	/// </summary>
	[HideInInspector]
	public float SendChatIntervalTime = 0.0f;//发送聊天全局的间隔时间
	public UIInput UIInput_Chat;//输入东西的组件
	public UIButton UIBtn_Close;
	public UIButton UIBtn_SendChat;
	
	public Transform Parent_ChatRecordItem;//整个聊天记录item的父节点,父节点上必须挂载UITable的脚本
	public GameObject Pre_BQChatItem;//表情的预设
	public GameObject Pre_NormalChatItem;//普通的聊天记录预设
	
	/// <summary>
	/// Rows created by ShowChatRecord, kept so the next rebuild can destroy them.
	/// </summary>
	List<GameObject> ChatRecordItemList = new List<GameObject>();
	
	GameManager_10903800 m_GameManager;
	
	//单件
	private static UIChat_10903800 myInstance;
	
	void Start () 
	{
		// Cached in Start, so the send and record methods require Start to have run first.
		m_GameManager = GameManager_10903800.Instance;
		
		//添加按钮事件
		EventDelegate.Set(UIBtn_SendChat.onClick,OnBtnSendChatPress);
		
		EventDelegate.Set(UIToggle_QuickChat.onChange,OnToggleQuickChatChange);
        EventDelegate.Set(UIToggle_BQ.onChange, OnToggleBQChange);
        EventDelegate.Set(UIToggle_ChatRecord.onChange, OnToggleChatRecordChange);
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
	}
	
	
	//点击快捷语
	void OnToggleQuickChatChange()
	{
		Debug.Log("点击常用语");
		if(UIToggle_QuickChat.value)
		{
			Team_QuickChat.SetActive(true);
		}
		else
		{
			Team_QuickChat.SetActive(false);
		}
	}
	
	//点击表情快捷语 
	void OnToggleBQChange()
	{
		Debug.Log("点击表情");
		if(UIToggle_BQ.value)
		{
			Team_BQ.SetActive(true);
		}
		else
		{
			Team_BQ.SetActive(false);
		}
	}
	
	//点击聊天记录
	void OnToggleChatRecordChange()
	{
		Debug.Log("点击聊天记录");
		if(UIToggle_ChatRecord.value)
		{
			Team_ChatRecord.SetActive(true);
			
			//显示之前的聊天记录
			ShowChatRecord();
		}
		else
		{
			Team_ChatRecord.SetActive(false);
		}
	}
	
	void Update()
	{
		if(SendChatIntervalTime > 0)
		{
			SendChatIntervalTime -= Time.deltaTime;
		}
	}
	
	//发送聊天信息给服务器和自己加载控件上
	void OnBtnSendChatPress()
	{
		string str = UIInput_Chat.value.Trim();
		
		if(string.IsNullOrEmpty(str))
		{
			TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息不能为空！",0.5f);
			return;
		}
		
		// The 500 limit checks the converted byte count, not the string's character count.
		byte[] data = CommonManager.StringToByteArray(str);
		
		if(data.Length > 500)
		{
			TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息太长了！",0.5f);
			return;
		}
		
		//发送给服务器聊天信息
		SendChatMessage(data);
		
		//关闭聊天界面
		OnBtnClosePress();
	}
	
	//显示或者更新显示聊天信息
	public void ShowChatRecord()
	{
		//是否该刷新聊天记录
		if(!UIToggle_ChatRecord.value)
		{
			// History rows are only rebuilt while the record tab is on, so updates arriving while
			// it is off are shown the next time it is toggled on.
			return;
		}

        for (int i = 0; i < ChatRecordItemList.Count; i++)
        {
            // Detached before Destroy because Destroy takes effect at the end of the frame, and
            // Reposition below would otherwise still lay out the old rows.
            ChatRecordItemList[i].transform.parent = null;
            Destroy(ChatRecordItemList[i]);
        }
        ChatRecordItemList.Clear();
		//重新生成新的聊天预设，因为数据已经改变过了
        for (int i = 0; i < m_GameManager.ChatMessageList.Count; i++)
        {
            ChatMessage chatObj = m_GameManager.ChatMessageList[i];
            GameObject chatItem=null;
            //实例化预设
            if (chatObj.Message.Length == 5 && chatObj.Message.IndexOf("#:") == 0)
            {
                // A message exactly five characters long that starts with "#:" is drawn as an
                // emoticon row. Any other message is looked up as a phrase key for the sender's
                // sex, and the raw text is used when the lookup is empty.
                chatItem = Instantiate(Pre_BQChatItem) as GameObject;
                chatItem.transform.parent = Parent_ChatRecordItem;
                chatItem.transform.FindChild("Lbl_BiaoQing").GetComponent<UILabel>().text = chatObj.Message;
                chatItem.transform.FindChild("Lbl_Player").GetComponent<UILabel>().text = chatObj.SendUserNickName + ":";
            }
            else
            {
                chatItem = Instantiate(Pre_NormalChatItem) as GameObject;
                string msg = chatObj.Message;
                string chatValue = m_GameManager.GetChatMessageByKey(chatObj.Message, chatObj.SendUserSex);
                if (!string.IsNullOrEmpty(chatValue))
                {
                    msg = chatValue;
                }
                chatItem.transform.parent = Parent_ChatRecordItem;
                chatItem.transform.FindChild("Lbl_Msg").GetComponent<UILabel>().text = chatObj.SendUserNickName + ":"+msg;
            }
            chatItem.name = "item" + i;
            // UITable.Reposition below rearranges the rows; only z -240 and unit scale come from
            // here.
            chatItem.transform.localPosition = new Vector3(0, 0,-240);
            chatItem.transform.localScale = Vector3.one;

            ChatRecordItemList.Add(chatItem);
        }
        // Reposition runs only when at least one row exists.
        if (ChatRecordItemList.Count > 0)
        {
            Parent_ChatRecordItem.GetComponent<UITable>().Reposition();
        }
	}
	
	//发送聊天信息给服务器
	public void SendChatMessage(byte[] chatData)
	{
		//控制玩家，在1秒之内不能频繁的发送聊天内容
		if(SendChatIntervalTime > 0.0f)
		{
			TSingleton<UIManager>.Instance.ShowNoteMessage("不能频繁的发送聊天内容！",0.5f);
			return;
		}
		else
		{
			// The one-second cooldown applies to every caller, quick-chat buttons included. A
			// throttled call returns without sending.
			SendChatIntervalTime = 1.0f;
		}
		
		MSG_GR_RS_NormalTalk2 NormalTalkFrame;
		NormalTalkFrame = new MSG_GR_RS_NormalTalk2();
		NormalTalkFrame.crColor = 0;
		NormalTalkFrame.dwSendID =  m_GameManager.MyUserInfo.uiUserID;
		NormalTalkFrame.dwTargetID = 0;
		// The length is stored as a short, so payloads over 32767 bytes would wrap; the typed path
		// caps them at 500.
		NormalTalkFrame.iLength = (short)chatData.Length;
		NormalTalkFrame.nDefaultIndex = 0;
		
		// The send buffer is sized for the serialized header plus the chat bytes, and MemCpy is
		// given the header length as the offset for the text.
		byte[] NormalTalkBuffer = DataParse.StructToBytes(NormalTalkFrame);
		
		byte[] sendBuffer = new byte[NormalTalkBuffer.Length+chatData.Length];
		
		System.Array.Copy(NormalTalkBuffer, sendBuffer, NormalTalkBuffer.Length);
		DataParse.MemCpy(sendBuffer,chatData,NormalTalkBuffer.Length);
		m_GameManager.SendGameData(sendBuffer,150,4);
	}
	
	//关闭聊天的压面
	public void OnBtnClosePress()
	{
        // Destroys the panel's own object, so myInstance then refers to a destroyed object until
        // it is found again.
        m_GameManager.DestroyGameObject(gameObject);
	}
	
	#region 单件
	public static UIChat_10903800 Instance
	{
		get
		{
			// Looked up lazily with FindObjectOfType on first access. Returns null while no panel
			// exists.
			if(myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(UIChat_10903800)) as UIChat_10903800;
			}
			return myInstance;
		}
	}
	#endregion
}
