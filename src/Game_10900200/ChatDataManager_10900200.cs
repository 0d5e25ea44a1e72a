/*
 * Keeps quick-chat phrases and recent chat history in one lazily created singleton.
 * LoadChatMessageConfigXML fills the phrase list from the current room's Message.xml, and the key
 * lookups read that list. AddChatMessage and ClearChatMessage maintain the history list, which is
 * also exposed through ChatMessageList and the public field.
 */
using UnityEngine;
using System.Security;
using Mono.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;

namespace Game_10900200
{
    /// <summary>
    /// 聊天数据
    /// </summary>
    public class ChatDataManager_10900200
    {
        /// <summary>
        /// Created on the first read of Instance; the private constructor blocks other instances.
        /// </summary>
        private static ChatDataManager_10900200 myInstance;
        private List<ChatMessageConfig> _messageConfigList = new List<ChatMessageConfig>();
        public  List<ChatMessage> _chatMessageList = new List<ChatMessage>();
        
        private ChatDataManager_10900200() { }

        public List<ChatMessage> ChatMessageList 
        {
            get{ return _chatMessageList;}
        }
        #region 快速聊天配置文件
        /// <summary>
        /// 加载聊天配置文件
        /// </summary>
        public void LoadChatMessageConfigXML()
        {
            // Clearing first makes each load replace the previous phrases instead of appending
            // duplicates.
            _messageConfigList.Clear();
            SecurityParser messageCfg = new SecurityParser();
            // Needs GameManager.Instance.CurrentRoomInfo to be set, because the room's uNameID
            // picks the folder.
            string xmlFileName = CommonManager.AssetBundlePath()+GameManager.Instance.CurrentRoomInfo.uNameID+"/Common/Config/Message.xml" ;
            string xmlText = CommonManager.GetFileData(xmlFileName);
            // An empty file result leaves the phrase list empty, so lookups fall back to their
            // defaults.
            if (xmlText != string.Empty) 
            {
                messageCfg.LoadXml (xmlText);
                SecurityElement se = messageCfg.ToXml ();
                if(se != null)
                {
                    foreach (SecurityElement ee in se.Children)
                    {
                        // Only item children are read; an absent attribute is stored as null.
                        if (ee.Tag.Equals ("item")) 
                        {
                            string key = ee.Attribute("key");
                            string manMsg = ee.Attribute ("manmsg");
                            string womMsg = ee.Attribute("wommsg");
                            string yuyin = ee.Attribute("yuyin");
                            ChatMessageConfig config = new ChatMessageConfig();
                            config.Key = key;
                            config.ManMsg = manMsg;
                            config.WomMsg = womMsg;
                            config.Yuyin = yuyin;
                            _messageConfigList.Add(config);
                        }
                    }
                }
            }
        }
        
        public string GetChatMessageByKey(string key,bool sex)
        {
            for(int index = 0;index < _messageConfigList.Count;index++)
            {
                // The first entry with a matching key wins; sex true selects ManMsg, false selects
                // WomMsg, and with no match the key itself is returned so it can be shown as plain
                // text.
                if(_messageConfigList[index].Key.Equals(key))
                {
                    if(sex)
                    {
                        return _messageConfigList[index].ManMsg;
                    }
                    else
                    {
                        return _messageConfigList[index].WomMsg;
                    }
                }
            }
            return key;
        }
        
        public string GetChatYuyinPathByKey(string key)
        {
            for(int index = 0;index < _messageConfigList.Count;index++)
            {
                if(_messageConfigList[index].Key.Equals(key))
                {
                    return _messageConfigList[index].Yuyin;
                }
            }
            // An empty string means no voice clip path is configured for this key.
            return string.Empty;
        }
        #endregion 快速聊天配置文件
        #region 聊天记录

        public void AddChatMessage(ChatMessage message)
        {
            // The oldest entry is dropped only when the count is above 20, so the history grows to
            // 21 messages and then stays there: 21, remove, 20, add, 21.
            if (_chatMessageList.Count>20)
            {
                _chatMessageList.RemoveAt(0);
            } 
            _chatMessageList.Add(message);
        }

        public void ClearChatMessage()
        {
            _chatMessageList.Clear();
        }

        #endregion 聊天记录

        #region Instance
        public static ChatDataManager_10900200 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = new ChatDataManager_10900200();
                }
                return myInstance;
            }
        }
        #endregion Instance

    }
}
