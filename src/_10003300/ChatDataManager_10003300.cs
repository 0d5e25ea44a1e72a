/*
 * Keeps two things in one lazily created instance: chat phrase settings from a Message.xml file
 * under the current room's asset bundle folder, and a short history of chat messages.
 * LoadChatMessageConfigXML appends one settings entry for each item element. Both lookups search
 * that list in order and use the first matching key. If the key is missing, they fall back to the
 * key itself or an empty string. Loading again without ClearChatMessage first adds duplicate
 * entries, but the earlier ones still win the lookups.
 */
using UnityEngine;
using System.Collections.Generic;
using Mono.Xml;
using System.Security;
using System;
using Library_100003300;

namespace _10003300
{
    /// <summary>
    /// 聊天数据管理
    /// </summary>
    public class ChatDataManager_10003300
    {
        private static ChatDataManager_10003300 myInstance;
        /// <summary>
        /// Entries are kept in XML order, which is the order the lookups search.
        /// </summary>
        private List<ChatMessageConfig> _messageConfigList = new List<ChatMessageConfig>();

        /// <summary>
        /// The public field and the ChatMessageList property give back the same list object.
        /// </summary>
        public List<ChatMessage> _chatMessageList = new List<ChatMessage>();

        private ChatDataManager_10003300()
        {

        }

        public List<ChatMessage> ChatMessageList
        {
            get
            {
                return _chatMessageList;
            }
        }

        /// <summary>
        /// 加载聊天信息配置文件
        /// </summary>
        public void LoadChatMessageConfigXML()
        {
            SecurityParser xmlParser = new SecurityParser();
            // The path joins the asset bundle root, the current room's name ID and a fixed
            // relative path.
            String url = CommonManager.AssetBundlePath() + GameManager.Instance.CurrentRoomInfo.uNameID +
                "/Common/Config/Message.xml";

            String xmlData = CommonManager.GetFileData(url);

            // If the file gives empty content, parsing is skipped and the settings list is left as
            // it was.
            if (xmlData != String.Empty)
            {
                xmlParser.LoadXml(xmlData);
                SecurityElement xmlInfo = xmlParser.ToXml();
                if (xmlInfo != null)
                {
                    foreach (SecurityElement iter in xmlInfo.Children)
                    {
                        // Other child tags are skipped. SecurityElement.Attribute returns null for
                        // an attribute that is absent, so that field is stored as null.
                        if (iter.Tag.Equals("item"))
                        {
                            //聊天消息Key
                            string key = iter.Attribute("key");
                            //男性聊天消息
                            string manMessage = iter.Attribute("manmsg");
                            //女性聊天消息
                            string womMessage = iter.Attribute("wommsg");
                            //语音聊天路径
                            string yuyin = iter.Attribute("yuyin");

                            ChatMessageConfig messageConfig = new ChatMessageConfig();

                            messageConfig.Key = key;
                            messageConfig.ManMsg = manMessage;
                            messageConfig.WomMsg = womMessage;
                            messageConfig.Yuyin = yuyin;

                            this._messageConfigList.Add(messageConfig);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 根据Key获取聊天消息
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="sex">true 男 false 女</param>
        public string GetChatMessageByKey(string key, bool sex)
        {
            for (int i = 0; i < this._messageConfigList.Count; i++)
            {
                // string.Equals compares ordinally, so keys must match exactly, including case.
                if (this._messageConfigList[i].Key.Equals(key))
                {
                    if (sex)
                    {
                        return this._messageConfigList[i].ManMsg;
                    }
                    else
                    {
                        return this._messageConfigList[i].WomMsg;
                    }
                }
            }

            // With no match, the caller gets the raw key back as the text to show.
            return key;
        }


        /// <summary>
        /// 根据Key获取语音路径
        /// </summary>
        /// <param name="key">聊天消息配置Key</param>
        public string GetChatYuyinPathByKey(string key)
        {
            for (int i = 0; i < this._messageConfigList.Count; i++)
            {
                if (this._messageConfigList[i].Key.Equals(key))
                {
                    return this._messageConfigList[i].Yuyin;
                }
            }

            // An empty string means no voice path was set up for this key.
            return string.Empty;
        }

        /// <summary>
        /// 添加聊天消息
        /// </summary>
        /// <param name="message">聊天消息实体</param>
        public void AddChatMessage(ChatMessage message)
        {
            // The check runs before the add, so the history grows to 21 and then stays there. At
            // 21 entries one is removed to leave 20, then the add brings it back to 21.
            if (this._chatMessageList.Count > 20)
            {
                this._chatMessageList.RemoveAt(0);
            }

            this._chatMessageList.Add(message);
        }

        /// <summary>
        /// 清除已加载的聊天消息配置
        /// </summary>
        public void ClearChatMessage()
        {
            // Only the phrase settings are cleared; the chat history is kept.
            this._messageConfigList.Clear();
        }

        /// <summary>
        /// 场景实例
        /// </summary>
        public static ChatDataManager_10003300 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    // The constructor is private, so this getter is the only place an instance is
                    // made.
                    myInstance = new ChatDataManager_10003300();
                }
                return myInstance;
            }
        }
    }
}
