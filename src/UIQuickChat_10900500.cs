/*
 * On Start, fills the label with the quick-chat text for MessageKey, chosen by the local player's
 * bBoy flag, through the chat data manager.
 */
using UnityEngine;
using Game_10900500;
using ChatDataManager_10900500 = Game_10900200.ChatDataManager_10900200;

public class UIQuickChat_10900500 : MonoBehaviour
{
    /// <summary>
    /// 服务器聊天信息
    /// </summary>
    public UILabel UILbl_QuickChat;

    //消息索引
    public string MessageKey;

	// Use this for initialization
	void Start ()
    {
        UILbl_QuickChat.text = ChatDataManager_10900500.Instance.GetChatMessageByKey(MessageKey, GameManager_10900500.Instance.MyUserInfo.bBoy);
	
	}
}
