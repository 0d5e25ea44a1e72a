/*
 * Runs the in-game chat panel. Three toggles show or hide the quick-chat, emote and chat-history
 * groups. Typed text is trimmed, checked for length and passed to SendChatMessage, which refuses
 * to send while GameUIManager_10900200's SendChatIntervalTime is above zero and sets it to 1 after
 * each send. The history view is rebuilt from ChatDataManager_10900200's shared message list every
 * time it is shown. The static Instance lets quick-chat buttons on other objects reach
 * SendChatMessage and OnBtnClosePress, and closing always destroys the whole panel through the
 * game manager.
 */
using UnityEngine;
using System.Collections.Generic;
using Game_10900200;

namespace Game_10900200 
{
    public class UIChat_10900200 : MonoBehaviour
    {

        //存放界面组件的父物体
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

        //聊天表情的预设
        public GameObject Pre_BQChatItem;
        //聊天文本的预设
        public GameObject Pre_NormalChatItem;

        private GameManager_10900200 m_GameManager;

        /// <summary>
        /// Cache for Instance; it stays null until the getter first finds a live panel in the
        /// scene.
        /// </summary>
        private static UIChat_10900200 myInstance;

        //聊天记录里面存放的item
        private List<GameObject> ChatRecordItemList = new List<GameObject>();

        void Start()
        {
            m_GameManager = GameManager_10900200.Instance;

            // NGUI's EventDelegate.Set clears the list before adding, so each button or toggle
            // ends up with exactly this one handler.
            EventDelegate.Set(UIBtn_SendChat.onClick, OnBtnSendChatPress);
            EventDelegate.Set(UIToggle_QuickChat.onChange, OnToggleQuickChatChange);
            EventDelegate.Set(UIToggle_BQ.onChange, OnToggleBQChange);
            EventDelegate.Set(UIToggle_ChatRecord.onChange, OnToggleChatRecordChange);
            EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);

            // The text input and the send button start hidden, so free typing is not available
            // until something turns them on again.
            this.gameObject.AddComponent<AssignDefaultFont>();
            UIInput_Chat.gameObject.SetActive(false);
            UIBtn_SendChat.gameObject.SetActive(false);
        }

        //点击常用语按钮
        void OnToggleQuickChatChange()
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

        //点击表情按钮
        void OnToggleBQChange()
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

        //点击聊天记录按钮
        void OnToggleChatRecordChange()
        {
            Debug.Log("点击聊天记录");
            if (UIToggle_ChatRecord.value)
            {
                Team_ChatRecord.SetActive(true);
                // The group is activated before the rebuild, so the new items are created under a
                // parent that is already active.
                ShowChatRecord();
            }
            else
            {
                Team_ChatRecord.SetActive(false);
            }
        }

        //点击发送按钮
        void OnBtnSendChatPress()
        {
            //如果输入文本为空，退出
            string chatStr = UIInput_Chat.value.Trim();
            // Trimming first means input made only of spaces is also rejected as empty.
            if (string.IsNullOrEmpty(chatStr))
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息不能为空！", 0.5f);
                return;
            }
            //数据太长了，退出
            byte[] chatData = CommonManager.StringToByteArray(chatStr);
            // The 500 limit applies to the encoded bytes that StringToByteArray returns, not to
            // the number of characters. The same array is sent as the message payload.
            if (chatData.Length > 500)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息太长了！", 0.5f);
                return;
            }

            // The panel closes right after this call, even when SendChatMessage refuses the send
            // because of the interval.
            SendChatMessage(chatData);
            OnBtnClosePress();

        }

        //点击聊天显示聊天记录
        public void ShowChatRecord()
        {
            // This method is public, so the guard keeps outside callers from rebuilding the list
            // while the history tab is closed.
            if (!UIToggle_ChatRecord.value)
            {
                return;
            }

            //清空原来聊天记录
            for (int i = 0; i < ChatRecordItemList.Count; i++)
            {
                // Destroy only takes effect at the end of the frame, so each old item is first
                // detached from the table. Without this, the Reposition call below would still lay
                // out the items that are being removed.
                ChatRecordItemList[i].transform.parent = null;
                Destroy(ChatRecordItemList[i]);
            }
            ChatRecordItemList.Clear();

            // This is the manager's own list, not a copy. Messages are shown in its order, and i
            // indexes into it.
            List<ChatMessage> ChatMessageList = ChatDataManager_10900200.Instance.ChatMessageList;

            for (int i = 0; i < ChatMessageList.Count; i++)
            {
                ChatMessage  message = ChatMessageList[i];
                Debug.Log("??!!" + message.Message);
                //如果是hall里面的VIP消息，取消掉
                if (message.Message.Equals("#:501") ||
                    message.Message.Equals("#:502") ||
                    message.Message.Equals("#:503") ||
                    message.Message.Equals("#:504") ||
                    message.Message.Equals("#:505") ||
                    message.Message.Equals("#:506"))
                {
                    NGUIDebug.Log("VIP跳过");
                    continue;
                }
                GameObject chatPre;

                // A five-character message that starts with "#:" is shown as an emote, for example
                // "#:012". The six codes above are also five characters long, so without the
                // earlier check they would be shown as emotes too.
                if(message.Message.Length == 5 && message.Message.IndexOf("#:") == 0)
                {
                    //如果是表情
                    chatPre = Instantiate(Pre_BQChatItem) as GameObject;
                    chatPre.AddComponent<AssignDefaultFont>();
                    chatPre.transform.parent = Parent_ChatRecordItem;

                    UILabel lbl_Biaoqing = chatPre.transform.FindChild("Lbl_BiaoQing").GetComponent<UILabel>();
                    UILabel lbl_Player = chatPre.transform.FindChild("Lbl_Player").GetComponent<UILabel>();

                    lbl_Player.text = message.SendUserNickName + "：" ;
                    // Moves the emote to the right by half the width of the name label. For
                    // example, a label 80 wide moves it 40 units.
                    lbl_Biaoqing.transform.localPosition = new Vector3(
                        lbl_Biaoqing.transform.localPosition.x + lbl_Player.width/2f,
                        lbl_Biaoqing.transform.localPosition.y,
                        lbl_Biaoqing.transform.localPosition.z);

                    lbl_Biaoqing.text = message.Message;
                }
                else
                {
                    //如果文本
                    chatPre = Instantiate(Pre_NormalChatItem) as GameObject;
                    chatPre.SetActive(true);

                    string messageStr = message.Message;
                    // Looks up a stored phrase for this key and the sender's sex. If nothing is
                    // found, the raw message text is shown as it is.
                    string useMessage = ChatDataManager_10900200.Instance.GetChatMessageByKey(message.Message, message.SendUserSex);
                    if (!string.IsNullOrEmpty(useMessage))
                    {
                        messageStr = useMessage;
                    }
                
                    chatPre.transform.parent = Parent_ChatRecordItem;

                    UILabel lbl = chatPre.transform.FindChild("Lbl_Msg").GetComponent<UILabel>();
                    lbl.text = message.SendUserNickName + "：" + messageStr;

                    BoxCollider wgt = chatPre.transform.FindChild("SlicedSprite").GetComponent<BoxCollider>();
                    // The collider grows by the label height minus 28, plus 4. For example, a
                    // label 56 high adds 32. The two-argument Vector3 sets z to 0.
                    wgt.size = new Vector3(wgt.size.x, wgt.size.y + lbl.height - 28 + 4);
                }

                // Zero-padding keeps names in index order when they are compared as text, so
                // "item009" comes before "item010".
                chatPre.name = "item" + i.ToString("D3");
                chatPre.transform.localPosition = new Vector3(0, 0, -240);
                chatPre.transform.localScale = Vector3.one;
            
                ChatRecordItemList.Add(chatPre);
            }

            if (ChatRecordItemList.Count > 0)
            {
                UITable table = Parent_ChatRecordItem.GetComponent<UITable>();
                // Reposition lays out the new items. After that the table's x is forced to -300,
                // and the two-argument Vector3 also sets its z to 0.
                table.Reposition();

                //太烦了...只能强制归原
                table.transform.localPosition = new Vector3(-300, table.transform.localPosition.y);
            }
        }

        //发送消息
        public void SendChatMessage(byte[] chatData)
        {
            //发送间隔未到
            if(GameUIManager_10900200.Instance.SendChatIntervalTime > 0)
            {
                // The interval value is read here but not lowered here. This method only sets it
                // to 1 after a send goes through.
                TSingleton<UIManager>.Instance.ShowNoteMessage("不能频繁的发送聊天内容！", 0.5f);
                return;
            }
            GameUIManager_10900200.Instance.SendChatIntervalTime = 1f;

            MSG_GR_RS_NormalTalk2 sendData = new MSG_GR_RS_NormalTalk2();
            sendData.crColor = 0;
            sendData.dwSendID = m_GameManager.MyUserInfo.uiUserID;
            sendData.dwTargetID = 0;
            // This is the byte length of the payload. The 500-byte limit checked by
            // OnBtnSendChatPress fits easily in a short.
            sendData.iLength = (short)chatData.Length;
            sendData.nDefaultIndex = 0;

            byte[] sendDataByteArray = DataParse.StructToBytes(sendData);
            // The outgoing buffer is exactly the size of the serialized header plus the chat
            // bytes: the header at the front, then the text.
            byte[] sendSocketData = new byte[sendDataByteArray.Length + chatData.Length];

            System.Array.Copy(sendDataByteArray, sendSocketData, sendDataByteArray.Length);
            DataParse.MemCpy(sendSocketData, chatData, sendDataByteArray.Length);

            m_GameManager.SendGameData(sendSocketData, 180, 301);
            
        }

        public void OnBtnClosePress()
        {
            // Destroying the whole panel also destroys any history items, because they are its
            // children.
            m_GameManager.DestroyGameObject(this.gameObject);
        }


        //单利方面没处理好
        public static UIChat_10900200 Instance
        {
            get 
            {
                // Unity's overloaded == treats a destroyed panel as null, so after the panel
                // closes the getter searches the scene again. If no panel exists, it returns null.
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(UIChat_10900200)) as UIChat_10900200;
                }
                return myInstance;
            }
        }
    }
}
