/*
 * Drives the in-game chat panel. Three toggles show or hide the emoji, quick-phrase and history
 * groups, and the history group is rebuilt from the shared ChatDataManager message list each time
 * it is switched on. Typed text is trimmed, turned into bytes and length-checked. SendChatMessage
 * then puts a MSG_GR_RS_NormalTalk2 header in front of it and passes the packet to the game
 * manager, subject to a send interval kept on GameUIManager. Quick-phrase buttons reach
 * SendChatMessage through the static Instance, and after a send attempt that passes input checks
 * the panel asks the game manager to destroy it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ChatDataManager_10901500 = Game_10900200.ChatDataManager_10900200;

namespace Game_10901500{
	public class UIChat_10901500 : MonoBehaviour {
		/// <summary>
		/// 表情团
		/// </summary>
		public GameObject Team_BQ;
		/// <summary>
		/// 快捷语团
		/// </summary>
		public GameObject Team_QuickChat;
		/// <summary>
		/// 聊天记录团
		/// </summary>
		public GameObject Team_ChatRecord;
		/// <summary>
		/// 快捷语按钮
		/// </summary>
		public	UIToggle	UIToggle_QuickChat;
		/// <summary>
		/// 表情按钮
		/// </summary>
		public UIToggle		UIToggle_BQ;
		/// <summary>
		/// 聊天记录按钮
		/// </summary>
		public 	UIToggle	UIToggle_ChatRecord;
		/// <summary>
		/// 聊天输入框
		/// </summary>
		public 	UIInput		UIInput_Chat;
		/// <summary>
		/// 关闭按钮
		/// </summary>
		public UIButton 	UIBtn_Close;
		/// <summary>
		/// 发送聊天按钮
		/// </summary>
		public  UIButton 	UIBtn_SendChat;
		/// <summary>
		/// 聊天列表容器
		/// </summary>
		public	Transform	Parent_ChatRecordItem;
		/// <summary>
		/// 聊天表情Item预制体
		/// </summary>
		public 	GameObject 	Pre_BQChatItem;
		/// <summary>
		/// 聊天narmalItem预制体
		/// </summary>
		public  GameObject 	Pre_NormalChatItem;
		/// <summary>
		/// Set in Start; SendChatMessage and OnBtnClosePress both go through it, so they rely on
		/// Start having run.
		/// </summary>
		private  GameManager_10901500	m_GameManager;
		/// <summary>
		/// 聊天列表子项，（这样便于删除掉）
		/// </summary>
		private List<GameObject>	ChatRecordItemList=new List<GameObject>();
		void Start () {
			m_GameManager=GameManager_10901500.Instance;
			// EventDelegate.Set replaces whatever was on each list instead of appending, so every
			// handler is attached exactly once.
			EventDelegate.Set(UIBtn_SendChat.onClick,new EventDelegate.Callback(OnBtnSendChatPress));
			EventDelegate.Set(UIToggle_QuickChat.onChange,new EventDelegate.Callback(OnToggleQuickChatChange));
			EventDelegate.Set(UIToggle_BQ.onChange,new EventDelegate.Callback(OnToggleBQChange));
			EventDelegate.Set(UIToggle_ChatRecord.onChange,new EventDelegate.Callback(OnToggleChatRecordChange));
			EventDelegate.Set(UIBtn_Close.onClick,new EventDelegate.Callback(OnBtnClosePress));
			this.gameObject.AddComponent<AssignDefaultFont>();
			// The input box and send button start hidden, so only the toggles and their groups are
			// usable until something re-enables them.
			UIInput_Chat.gameObject.SetActive(false);
			UIBtn_SendChat.gameObject.SetActive(false);
		}
		/// <summary>
		/// 点击快捷聊天按钮
		/// </summary>
		void OnToggleQuickChatChange()
		{
			Debug.Log("点击常用语");
			if(UIToggle_QuickChat.value)
			{
				Team_QuickChat.SetActive(true);
			}
			else{
				Team_QuickChat.SetActive(false);
			}
		}
		/// <summary>
		/// 点击表情聊天按钮
		/// </summary>
		void OnToggleBQChange()
		{
			Debug.Log("点击表情");
			if (UIToggle_BQ.value) {
				Team_BQ.SetActive (true);
			} else {
				Team_BQ.SetActive (false);
			}
		}
		/// <summary>
		/// 点击聊天记录按钮
		/// </summary>
		void OnToggleChatRecordChange()
		{
			Debug.Log("点击聊天记录");
			if(UIToggle_ChatRecord.value)
			{
				Team_ChatRecord.SetActive(true);
				ShowChatRecord();
			}
			else{
				Team_ChatRecord.SetActive(false);
			}
		}
		/// <summary>
		/// 点击发送聊天
		/// </summary>
		void OnBtnSendChatPress()
		{
			// Trimming first means input made only of spaces is rejected as empty.
			string ChatMessage=UIInput_Chat.value.Trim();
			if(string.IsNullOrEmpty(ChatMessage))
			{
				TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息不能为空！",0.5f);
				return;
			}
			byte[] chatData=CommonManager.StringToByteArray(ChatMessage);
			// The limit is on the byte count, not the character count, and it also keeps the
			// length inside the short header field that SendChatMessage writes.
			if(chatData.Length>500)
			{
				TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息太长了！",0.5f);
				return;
			}
			SendChatMessage(chatData);
			OnBtnClosePress();
		}
		/// <summary>
		/// 显示聊天记录
		/// </summary>
		public void ShowChatRecord()
		{
			if(!UIToggle_ChatRecord.value)return;
			for(int i=0;i<ChatRecordItemList.Count;i++)
			{
				// Destroy only takes effect at the end of the frame, so each old item is detached
				// first to keep UITable.Reposition below from laying it out again.
				ChatRecordItemList[i].transform.parent=null;
				Destroy(ChatRecordItemList[i]);
			}
			ChatRecordItemList.Clear();
			List<ChatMessage> messageList =ChatDataManager_10901500.Instance. ChatMessageList;
			for(int i=0;i<messageList.Count;i++)
			{
				ChatMessage  chatMessage = messageList[i];
				Debug.Log("??!!"+chatMessage.Message);
				//屏蔽掉VIP聊天信息
				if(chatMessage.Message.Equals("#:501")||chatMessage.Message.Equals("#:502")||chatMessage.Message.Equals("#:503")
					||chatMessage.Message.Equals("#:504")||chatMessage.Message.Equals("#:505")||chatMessage.Message.Equals("#:506"))
				{
					NGUIDebug.Log("VIP跳过");
					continue;
				}
				
				GameObject obj=null;
				//判断聊天信息是否是表情
				if(	chatMessage.Message.Length==5&&chatMessage.Message.IndexOf("#:")==0)
				{
					//聊天信息是表情
					obj=Instantiate(Pre_BQChatItem) as GameObject;
					obj.AddComponent<AssignDefaultFont>();
					obj.transform.parent=Parent_ChatRecordItem;
					UILabel Lbl_BiaoQing= obj.transform.FindChild("Lbl_BiaoQing").GetComponent<UILabel>();
					UILabel Lbl_Player=obj.transform.FindChild("Lbl_Player").GetComponent<UILabel>();
					Lbl_Player.text=chatMessage.SendUserNickName+"：";
					
					// Moves the emoji label right by half the nickname label's width so it sits
					// after the name, e.g. a width of 120 moves it 60 units.
					Lbl_BiaoQing.transform.localPosition=new Vector3(Lbl_BiaoQing.transform.localPosition.x+Lbl_Player.width/2f,Lbl_BiaoQing.transform.localPosition.y,Lbl_BiaoQing.transform.localPosition.z);
					
					Lbl_BiaoQing.text=chatMessage.Message;
				}
				else{
					//聊天信息为普通聊天信息
					obj=Instantiate(Pre_NormalChatItem) as GameObject;
					obj.SetActive(true);
					//检测是否是快捷聊天消息
					string replaceMessage=chatMessage.Message;
					// When the lookup by message text and sender sex returns something, that text
					// is shown instead of the raw message. Otherwise the raw message is shown as
					// it is.
					string BQChatMessage = ChatDataManager_10901500.Instance.GetChatMessageByKey(chatMessage.Message,chatMessage.SendUserSex);
					if(!string.IsNullOrEmpty(BQChatMessage))
					{
						replaceMessage=BQChatMessage;
					}
					
					obj.transform.parent=Parent_ChatRecordItem;
					UILabel Lbl_Msg= obj.transform.FindChild("Lbl_Msg").GetComponent<UILabel>();
					
					Lbl_Msg.text=chatMessage.SendUserNickName+"："+replaceMessage;
					//设置背景框的大小
					BoxCollider boxCollider=obj.transform.FindChild("SlicedSprite").GetComponent<BoxCollider>();
					// The collider height grows with the message label, e.g. a label height of 56
					// adds 56 - 28 + 4 = 32 units.
					boxCollider.size=new Vector3(boxCollider.size.x,boxCollider.size.y+Lbl_Msg.height-28+4);
				}
				
				// The padding keeps alphabetical name order the same as index order up to 999. i
				// counts skipped messages too, so names can have gaps.
				obj.name="item"+i.ToString("D3");
				// Position and scale are reset after reparenting, because attaching under the
				// container can change them. The table reposition below then sets the layout.
				obj.transform.localPosition=new Vector3(0,0,-240);
				obj.transform.localScale=Vector3.one;
				ChatRecordItemList.Add(obj);
			}
			if(ChatRecordItemList.Count>0)
			{
				UITable Item_Table=Parent_ChatRecordItem.GetComponent<UITable>();
				Item_Table.Reposition();
				// After the table lays out the items, the container's x is forced to -300 and its
				// y is kept.
				Item_Table.transform.localPosition=new Vector3(-300,Item_Table.transform.localPosition.y);
			}
			
		}
		public void SendChatMessage(byte[] chatData)
		{
			// Any positive interval refuses the send. Setting it to 1 blocks further sends until
			// something else lowers it.
			if(GameUIManager_10901500.Instance.SendChatIntervalTime>0)
			{
				TSingleton<UIManager>.Instance.ShowNoteMessage("不能频繁的发送聊天内容！",0.5f);
				return;
			}
			GameUIManager_10901500.Instance.SendChatIntervalTime=1;
			MSG_GR_RS_NormalTalk2 sendData = new MSG_GR_RS_NormalTalk2();
			sendData.crColor = 0;
			sendData.dwSendID = m_GameManager.MyUserInfo.uiUserID;
			sendData.dwTargetID = 0;
			sendData.iLength = (short)chatData.Length;
			sendData.nDefaultIndex = 0;
			byte[] chatTitleData=DataParse.StructToBytes(sendData);
			
			// Packet layout is the header bytes followed by the chat bytes, which MemCpy writes
			// starting at the header length.
			byte[] sendDataByte=new byte[chatTitleData.Length+chatData.Length];
			Array.Copy(chatTitleData,sendDataByte,chatTitleData.Length);
			DataParse.MemCpy(sendDataByte, chatData,chatTitleData.Length);
			m_GameManager.SendGameData(sendDataByte,180,301);
		}
		/// <summary>
		/// 点击关闭按钮
		/// </summary>
		public void OnBtnClosePress()
		{
			m_GameManager.DestroyGameObject(this.gameObject);
		}
		private static UIChat_10901500 myInstance;
		public static UIChat_10901500 Instance
		{
			get{
				if(myInstance==null)
				{
					// Found lazily by searching the scene and then cached. It stays null while no
					// chat panel exists.
					myInstance=FindObjectOfType(typeof(UIChat_10901500)) as UIChat_10901500;
				}
				return myInstance;
			}
		}
	}
}
