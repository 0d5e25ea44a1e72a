/*
 * Fills its label once at start with the phrase for MessageKey, picking the male or female text
 * from the local user's bBoy flag.
 */
using UnityEngine;

//游戏快捷聊天消息类
public class UIQuickChat_10301800: MonoBehaviour 
{
	public UILabel UILbl_QuickChat;
	public string MessageKey;
	
	void Start () 
	{
		UILbl_QuickChat.text = GameManager_10301800.Instance.GetChatMessageByKey(MessageKey, GameManager_10301800.Instance.MyUserInfo.bBoy);
	}
}
