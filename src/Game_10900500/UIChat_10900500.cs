/*
 * Drives the in-game chat panel, which has three toggle tabs for quick phrases, emoji and chat
 * history, and turns the stored chat messages into list items. Each toggle handler shows or hides
 * its own panel, and turning on the history tab also rebuilds the item list from ChatDataManager's
 * ChatMessageList. Sending checks the text, enforces a send interval kept in GameUIManager's
 * SendChatIntervalTime, builds a header plus payload packet and hands it to the game manager. The
 * panel then destroys itself. The static Instance lets quick-phrase buttons reach this panel to
 * send and close.
 */
using UnityEngine;
using System.Collections.Generic;
using ChatDataManager_10900500 = Game_10900200.ChatDataManager_10900200;

namespace Game_10900500
{
    /// <summary>
    /// 这个类是控制聊天界面的类，暂时处理了常用聊天，表情聊天，聊天记录
    /// </summary>
    public class UIChat_10900500 : MonoBehaviour
    {
        // 表情的面板对象
        public GameObject Team_BQ;
        // 常用语的面板
        public GameObject Team_QuickChat;
        // 聊天记录面板
        public GameObject Team_ChatRecord;

        // 常用语的按钮
        public UIToggle UIToggle_QuickChat;
        // 表情按钮
        public UIToggle UIToggle_BQ;
        // 聊天记录切换按钮
        public UIToggle UIToggle_ChatRecord;
        // 聊天文本输入框
        public UIInput UIInput_Chat;
        // 关闭按钮
        public UIButton UIBtn_Close;
        // 发送消息按钮
        public UIButton UIBtn_SendChat;

        // 聊天记录，item的派生父类
        public Transform Parent_ChatRecordItem;
        // 表情聊天的item的预设
        public GameObject Pre_BQChatItem;
        // 常用聊天的预设
        public GameObject Pre_NormalChatItem;

        private GameManager_10900500 m_GameManager;
        private static UIChat_10900500 myInstance;

        // 聊天记录显示
        private List<GameObject> ChatRecordItemList = new List<GameObject>();

        void Start()
        {
            // The manager is cached here, so SendChatMessage and OnBtnClosePress both need Start
            // to have run on this object before they are called.
            m_GameManager = GameManager_10900500.Instance;

            // 发送按钮
            EventDelegate.Set(UIBtn_SendChat.onClick, OnBtnSendChatPress);
            
            // 切换按钮事件
            EventDelegate.Set(UIToggle_QuickChat.onChange, OnToggleQuickChatChange);
            EventDelegate.Set(UIToggle_BQ.onChange, OnToggleBQChange);
            EventDelegate.Set(UIToggle_ChatRecord.onChange, OnToggleChatRecordChange);
            
            // 关闭按钮
            EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);

            this.gameObject.AddComponent<AssignDefaultFont>();

            // 暂时屏蔽用户聊天功能
            UIInput_Chat.gameObject.SetActive(false);
            UIBtn_SendChat.gameObject.SetActive(false);
        }

        #region toggle切换事件
        /// <summary>
        /// 点击常用语toggle的事件，显示常用语面板
        /// </summary>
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

        /// <summary>
        /// 点表情toggle的事件，显示表情面板
        /// </summary>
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

        /// <summary>
        /// 点击聊天记录消息的toggle的事件，显示聊天记录
        /// </summary>
        void OnToggleChatRecordChange()
        {
            Debug.Log("点击聊天记录");
            // Each time the history tab is turned on, the list is rebuilt, so it reflects any
            // messages that arrived while the tab was off.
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
        #endregion

        #region 按钮点击事件
        /// <summary>
        /// 点击发送按钮
        /// </summary>
        void OnBtnSendChatPress()
        {
            // Trimming first means input made only of spaces counts as empty and is rejected
            // below.
            string Chat = UIInput_Chat.value.Trim();
            if (string.IsNullOrEmpty(Chat))
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息不能为空！", 0.5f);
                return;
            }
            byte[] data = CommonManager.StringToByteArray(Chat);
            // 聊天信息不能过长
            if (data.Length > 500)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("发送的聊天信息太长了！", 0.5f);
                return;
            }
            SendChatMessage(data);
            // The panel closes even when SendChatMessage refused the message because of the send
            // interval, since this call does not depend on its outcome.
            OnBtnClosePress();
        }
        #endregion

        #region 显示聊天记录
        public void ShowChatRecord()
        {
            // The public entry point does nothing while the history tab is off, so outside refresh
            // calls only redraw a visible list.
            if (!UIToggle_ChatRecord.value)
            {
                return;
            }
            for (int i = 0; i < ChatRecordItemList.Count; i++)
            {
                // Unity's Destroy only takes effect at the end of the frame, so each old item is
                // detached first to keep it out of this frame's table layout.
                ChatRecordItemList[i].transform.parent = null;
                Destroy(ChatRecordItemList[i]);
            }
            ChatRecordItemList.Clear();
            List<ChatMessage> chatList = ChatDataManager_10900500.Instance.ChatMessageList;
            
            //此处在自己发送聊天内容后刷新界面,否则发送聊天内容后不会立刻显示.聊天记录显示列表
            for (int i = 0; i < chatList.Count; i++)
            {
                ChatMessage chat = chatList[i];
                Debug.Log("??!!" + chat.Message);

                #region VIP照片路径代码做修改.2012-12-20.
                // Messages that exactly match any of these six codes are left out of the history.
                // This check must come before the emoji branch, because each of these codes is
                // also five characters long and starts with "#:".
                if (chat.Message.Equals("#:501") || chat.Message.Equals("#:502") || chat.Message.Equals("#:503") ||
                    chat.Message.Equals("#:504") || chat.Message.Equals("#:505") || chat.Message.Equals("#:506"))
                {
                    //vip 不显示
                    NGUIDebug.Log("VIP跳过");
                    continue;
                }
                #endregion

                GameObject obj;
                // A five-character message that starts with "#:" is drawn as an emoji item. Any
                // other text, including longer "#:" strings, goes to the plain-text branch.
                if (chat.Message.Length == 5 && chat.Message.IndexOf("#:") == 0)
                {
                    // 表情聊天的处理方式
                    obj = Object.Instantiate(Pre_BQChatItem) as GameObject;

                    // 给前面的用户名赋上字体。
                    obj.AddComponent<AssignDefaultFont>();

                    obj.transform.parent = Parent_ChatRecordItem;
                    UILabel UILbl_BiaoQing = obj.transform.FindChild("Lbl_BiaoQing").GetComponent<UILabel>();
                    UILabel UILbl_Player = obj.transform.FindChild("Lbl_Player").GetComponent<UILabel>();
                    UILbl_Player.text = chat.SendUserNickName + "：";
                    // The emoji label is pushed right by half the name label's width so that it
                    // does not overlap the name. For example, a name 120 wide moves it 60 units.
                    UILbl_BiaoQing.transform.localPosition = new Vector3(
                        UILbl_BiaoQing.transform.localPosition.x + UILbl_Player.width / 2f,
                        UILbl_BiaoQing.transform.localPosition.y,
                        UILbl_BiaoQing.transform.localPosition.z);
                    UILbl_BiaoQing.text = chat.Message;
                }
                else
                {
                    string message = chat.Message;

                    // 常用语的处理方式
                    obj = Object.Instantiate(Pre_NormalChatItem) as GameObject;
                    obj.SetActive(true);

                    // 尝试先查询这个语句是否有匹配的资源，如果有，采用匹配的语句。
                    string MatchingMessage = ChatDataManager_10900500.Instance.GetChatMessageByKey(chat.Message, chat.SendUserSex);
                    if (!string.IsNullOrEmpty(MatchingMessage))
                    {
                        message = MatchingMessage;
                    }
                    obj.transform.parent = Parent_ChatRecordItem;
                    UILabel Lbl_Msg = obj.transform.FindChild("Lbl_Msg").GetComponent<UILabel>();
                    Lbl_Msg.text = chat.SendUserNickName + "：" + message;
                    // 根据文字的多少来修改底板的大小
                    BoxCollider boxCollider = obj.transform.FindChild("SlicedSprite").GetComponent<BoxCollider>();
                    // The collider grows with the label height: a label 56 high adds 56 - 28 + 4 =
                    // 32 to the height. The two-argument Vector3 constructor sets z to 0.
                    boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y + Lbl_Msg.height-28+4);
                }
                // The index comes from chatList, so skipped messages leave gaps in the names. The
                // D3 format pads to three digits, so i = 7 gives "item007".
                obj.name = "item" + i.ToString("D3");
                obj.transform.localPosition = new Vector3(0, 0, -240);
                obj.transform.localScale = Vector3.one;
                
                //此容器用于删除装载各个聊天记录(表情聊天|通用聊天)
                ChatRecordItemList.Add(obj);
            }
            // The table is only laid out again when at least one item was created. Its x position
            // is then forced to -300, y is kept, and z becomes 0 because of the two-argument
            // constructor.
            if (ChatRecordItemList.Count > 0)
            {
                UITable table = Parent_ChatRecordItem.GetComponent<UITable>();
                table.Reposition();
                table.transform.localPosition = new Vector3(-300, table.transform.localPosition.y);
            }
        }
        #endregion

        #region 发送聊天数据到服务器
        public void SendChatMessage(byte[] chatData)
        {
            // A positive interval value blocks the send. Setting it to 1 below means another send
            // is refused until that value drops back to 0 or lower.
            if (GameUIManager_10900500.Instance.SendChatIntervalTime > 0)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("不能频繁的发送聊天内容！", 0.5f);
                return;
            }
            GameUIManager_10900500.Instance.SendChatIntervalTime = 1;

            MSG_GR_RS_NormalTalk2 SChat;
            SChat = new MSG_GR_RS_NormalTalk2();
            SChat.crColor = 0;       // 颜色不知道怎么用，暂时先是0 
            SChat.dwSendID = m_GameManager.MyUserInfo.uiUserID;
            SChat.dwTargetID = 0;
            // The header records the payload length in bytes as a short. The typed-text path caps
            // this at 500 bytes before getting here.
            SChat.iLength = (short)chatData.Length;
            SChat.nDefaultIndex = 0; // 不知道怎么用，先是0
            byte[] head = DataParse.StructToBytes(SChat);

            // The buffer is the serialized header followed directly by the chat bytes, which start
            // at offset head.Length. For example, a 20-byte header and 30 chat bytes make a
            // 50-byte packet.
            byte[] SendData = new byte[head.Length + chatData.Length];
            System.Array.Copy(head, SendData, head.Length);
            DataParse.MemCpy(SendData, chatData, head.Length);

            m_GameManager.SendGameData(SendData, 180, 301);
        }
        #endregion

        #region 单例对象
        /// <summary>
        /// 单例对象
        /// </summary>
        public static UIChat_10900500 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    // The instance is looked up lazily and then cached. Unity's overloaded null
                    // check treats a destroyed object as null, so after the panel is destroyed the
                    // next access searches the scene again.
                    myInstance = FindObjectOfType(typeof(UIChat_10900500)) as UIChat_10900500;
                }
                return myInstance;
            }
        }
        #endregion

        #region 关闭界面
        /// <summary>
        /// 点击关闭按钮，销毁自己的gameobject
        /// </summary>
        public void OnBtnClosePress()
        {
            m_GameManager.DestroyGameObject(this.gameObject);
        }
        #endregion
    }
}
