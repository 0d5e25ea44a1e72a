/*
 * Keeps one shared store of quick-chat phrase entries, read from an XML file, and a rolling list
 * of chat messages. LoadChatMessageConfigXML fills the phrase list, and GetChatMessageByKey and
 * GetChatYuyinPathByKey search it, so those lookups only find entries after a load has run.
 * ClearChatMessage empties both lists. The instance is created on the first access to Instance and
 * reused after that.
 */
using System;
using System.Collections.Generic;
using System.Security;

namespace Game_10306600
{
    public class ChatDataManager_10306600
    {
        private static ChatDataManager_10306600 myInstance;

        private List<ChatMessageConfig> _messageConfigList = new List<ChatMessageConfig>();
        public List<ChatMessage> _chatMessageList = new List<ChatMessage>();

        private ChatDataManager_10306600()
        {
        }

        public List<ChatMessage> ChatMessageList
        {
            // This returns the same list object as the public field, not a copy, so callers can
            // change the history directly.
            get { return _chatMessageList; }
        }
        public void LoadChatMessageConfigXML()
        {
            //默认消息处理
            Mono.Xml.SecurityParser p = new Mono.Xml.SecurityParser();
            // The path is the asset bundle root, then the current room's uNameID, then
            // /Common/Config/Message.xml, so each room name ID reads its own file.
            string xmlUrl = CommonManager.AssetBundlePath() + GameManager.Instance.CurrentRoomInfo.uNameID + @"/Common/Config/Message.xml";
            string content = CommonManager.GetFileData(xmlUrl);
            // An empty result skips parsing entirely and leaves the phrase list unchanged.
            if (content != string.Empty)
            {
                p.LoadXml(content);
                SecurityElement sele = p.ToXml();
                if (sele != null)
                {
                    foreach (SecurityElement childele in sele.Children)
                    {
                        if (childele.Tag.Equals("item"))
                        {
                            string key = childele.Attribute("key");
                            string manmsg = childele.Attribute("manmsg");
                            string wommsg = childele.Attribute("wommsg");
                            string yuyin = childele.Attribute("yuyin");

                            ChatMessageConfig message = new ChatMessageConfig();

                            message.Key = key;
                            message.ManMsg = manmsg;
                            message.WomMsg = wommsg;
                            message.Yuyin = yuyin;
                            // Entries are appended without checking for an existing key, so
                            // loading twice without clearing doubles the list; lookups stop at the
                            // first match.
                            _messageConfigList.Add(message);

                        }

                    }
                }
            }
        }

        public string GetChatMessageByKey(string key, bool sex)
        {
            for (int i = 0; i < _messageConfigList.Count; i++)
            {
                if (_messageConfigList[i].Key.Equals(key))
                {
                    if (sex)
                    {
                        return _messageConfigList[i].ManMsg;
                    }
                    else
                    {
                        return _messageConfigList[i].WomMsg;
                    }
                }
            }
            // When no entry matches, the key itself is returned, so the caller shows the raw key
            // rather than an empty string.
            return key;
        }

        public string GetChatYuyinPathByKey(string key)
        {
            for (int i = 0; i < _messageConfigList.Count; i++)
            {
                if (_messageConfigList[i].Key.Equals(key))
                {
                    return _messageConfigList[i].Yuyin;
                }
            }
            return string.Empty;
        }


        //添加聊天记录
        public void AddChatMessage(ChatMessage message)
        {
            // An entry is removed only when the count is already above 20, and before the add, so
            // the list tops out at 21: at 21 entries one is dropped and the add brings it back to
            // 21.
            if (_chatMessageList.Count > 20)
            {
                _chatMessageList.RemoveAt(0);
            }
            _chatMessageList.Add(message);
        }
        //清除聊天记录
        public void ClearChatMessage()
        {
            // This clears the chat history in _chatMessageList, and the loaded phrase config that
            // the next game's Awake loads again.
            _chatMessageList.Clear();
            _messageConfigList.Clear();
        }

        public static ChatDataManager_10306600 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = new ChatDataManager_10306600();
                }
                return myInstance;
            }
        }
    }
}
