/*
 * Chat panel that validates typed text, sends it to the game server as a fixed header followed by
 * the message bytes, and redraws the whole chat history from the shared message list kept by
 * GameManager. Local warnings take the same path as real messages: they are added to that list
 * with empty sender fields and shown at once, then removed when the panel closes. Each send starts
 * a one-second cooldown that Update counts down every frame. Closing fades the panel out before it
 * is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Game_Fish
{
    public class UIChat : MonoBehaviour
    {
        public UIButton UIBtn_Close;
        public UIButton UIBtn_SendChat;
        public UIButton UIBtn_BiaoQing;
        public UIButton UIBtn_Up;
        public UIButton UIBtn_Down;
        public UIInput UIInput_Chat;

        public UIScrollBar UI_ChatScrollBar;
        public UIChatPressBar UI_ChatPressBar;
        public GameObject Pre_BQChatItem;
        public GameObject Pre_NormalChatItem;
        /// <summary>
        /// Seconds left before another send is allowed. SendChatMessage sets it to 1 and Update
        /// counts it down toward zero.
        /// </summary>
        private float ChatIntervalTime;
        public Transform Parent_ChatRecordItem;
        private List<GameObject> ChatRecordItemList = new List<GameObject>();
        private TweenAlpha Tween_Alpha;
        void Start()
        {
            EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
            EventDelegate.Set(UIBtn_SendChat.onClick, OnBtnSendChatPress);
            EventDelegate.Set(UIBtn_BiaoQing.onClick, OnBtnBiaoQiongPress);
            EventDelegate.Set(UIBtn_Up.onClick, OnBtnUpScrollBar);
            EventDelegate.Set(UIBtn_Down.onClick, OnBtnDownScrollBar);
            // The close button depends on this TweenAlpha being on the same GameObject as the
            // panel.
            Tween_Alpha = this.GetComponent<TweenAlpha>();
        }

        /// <summary>
        /// 发送聊天
        /// </summary>
        void OnBtnSendChatPress()
        {
            string message = UIInput_Chat.value.Trim();
            if (string.IsNullOrEmpty(message))
            {
                AddWarnerMessage("发送的聊天信息不能为空！");
                return;
            }
            // The 500 limit below applies to the encoded byte count, not to the number of
            // characters typed.
            byte[] sendData = CommonManager.StringToByteArray(message);

            if (sendData.Length > 500)
            {
                AddWarnerMessage("发送的聊天信息太长了！");
                return;
            }
            SendChatMessage(sendData);
        }

        void OnBtnUpScrollBar()
        {
           
            // Each press moves the bar by 0.05 of its 0-to-1 range, so twenty presses cover the
            // full length.
            if (UI_ChatScrollBar.value > 0)
            {
                UI_ChatScrollBar.value -= 0.05f;
            }
            else
            {
                UI_ChatScrollBar.value = 0.0f;
            }
        }

        void OnBtnDownScrollBar()
        {
           
            if (UI_ChatScrollBar.value < 1)
            {
                UI_ChatScrollBar.value += 0.05f;
            }
            else
            {
                UI_ChatScrollBar.value = 1.0f;
            }
        }

        void OnBtnBiaoQiongPress()
        {
        }

        void OnBtnClosePress()
        {
            // Destruction waits for the tween's finish callback so the fade-out plays first.
            Tween_Alpha.PlayReverse();
            Tween_Alpha.SetOnFinished(DestroyGameObject);
        }
        public void DestroyGameObject()
        {
            // Warnings from AddWarnerMessage have an empty SendUserName, so this removes them, and
            // any other entry without a sender name, before the panel goes away.
            GameManager.Instance.GameBaseManager.ChatMessageList.RemoveAll(item => string.IsNullOrEmpty(item.SendUserName));
            Destroy(gameObject);
        }
        /// <summary>
        /// 显示聊天记录列表
        /// </summary>
        public void ShowChatRecord()
        {
            for (int i = 0; i < ChatRecordItemList.Count; i++)
            {
                // Destroy only takes effect at the end of the frame, so items are detached first
                // to keep the table's Reposition from counting them.
                ChatRecordItemList[i].transform.parent = null;
                Destroy(ChatRecordItemList[i]);
            }
            ChatRecordItemList.Clear();
            GameObject obj_RecordItem;
            for (int i = 0; i < GameManager.Instance.GameBaseManager.ChatMessageList.Count; i++)
            {
                ChatMessage chatMessage = GameManager.Instance.GameBaseManager.ChatMessageList[i];
                obj_RecordItem = (GameObject)Instantiate(Pre_NormalChatItem);

                string chatDes = chatMessage.Message;
                obj_RecordItem.transform.parent = Parent_ChatRecordItem;

                // Entries with a nickname get it as a prefix in green NGUI colour markup. Warnings
                // have no nickname and show as plain text.
                if (!string.IsNullOrEmpty(chatMessage.SendUserNickName))
                {
                    obj_RecordItem.GetComponent<UILabel>().text = "[00ff00]" + chatMessage.SendUserNickName + "[-]:" + chatDes;
                }
                else
                {
                    obj_RecordItem.GetComponent<UILabel>().text = chatDes;
                }
                obj_RecordItem.name = "item" + i;
                obj_RecordItem.transform.localPosition = new Vector3(175, 80, 0);
                // Reparenting keeps the item's world scale, so the local scale is reset to match
                // the parent.
                obj_RecordItem.transform.localScale = Vector3.one;
                ChatRecordItemList.Add(obj_RecordItem);
            }
            if (ChatRecordItemList.Count > 0)
            {
                Parent_ChatRecordItem.GetComponent<UITable>().Reposition();
            }
            // Jumps to the newest entry only when the user is not holding the press bar, so manual
            // scrolling is not interrupted.
            if (!UI_ChatPressBar.IsPress)
            {
                UI_ChatScrollBar.value = 1;
            }
        }

        /// <summary>
        /// 添加一条警告信息在聊天界面
        /// </summary>
        /// <param name="warnerMsg"></param>
        private void AddWarnerMessage(string warnerMsg)
        {
            ChatMessage item = new ChatMessage();
            item.SendUserName = string.Empty;
            item.SendUserSex = false;
            item.SendUserNickName = string.Empty;
            item.Message = warnerMsg;
            GameManager.Instance.GameBaseManager.AddChatMessage(item);
            ShowChatRecord();
        }

        void Update()
        {
            if (ChatIntervalTime > 0)
            {
                ChatIntervalTime -= Time.deltaTime;
            }
            // Both the main Return key and the keypad Enter key send the message.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown("enter"))
            {
                OnBtnSendChatPress();
            }
        }

        /// <summary>
        /// 发送聊天信息
        /// </summary>
        /// <param name="chatData"></param>
        public void SendChatMessage(byte[] chatData)
        {
            // A send within a second of the previous one is refused with a warning, and the typed
            // text stays in the box.
            if (ChatIntervalTime > 0)
            {
                AddWarnerMessage("不能频繁的发送聊天内容！");
                return;
            }
            UIInput_Chat.value = string.Empty;
            UIInput_Chat.isSelected = true;
            ChatIntervalTime = 1f;
            MSG_GR_RS_NormalTalk2 talkMessage;
            talkMessage = new MSG_GR_RS_NormalTalk2();
            talkMessage.crColor = 0;
            talkMessage.dwSendID = CommonBase._MyUserInfo.uiUserID;
            talkMessage.dwTargetID = 0;
            // The 500-byte cap in OnBtnSendChatPress keeps this within a short's range. Other
            // callers of this public method must keep the same bound.
            talkMessage.iLength = (short)chatData.Length;
            talkMessage.nDefaultIndex = 0;
            // The send buffer is the serialized header followed by the chat bytes. head.Length is
            // passed as the offset where the text begins.
            byte[] head = DataParse.StructToBytes(talkMessage);
            byte[] send = new byte[head.Length + chatData.Length];
            System.Array.Copy(head, send, head.Length);
            DataParse.MemCpy(send, chatData, head.Length);
            GameManager.Instance.GameBaseManager.SendGameData(send, 180, 301);
        }
    }
}
