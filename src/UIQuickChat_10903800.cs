/*
 * Quick-phrase entry that sets its label in Start to the text the game manager returns for
 * MessageKey and the player's bBoy flag.
 */
using UnityEngine;

//聊天中常用的聊天类型
public class UIQuickChat_10903800 : MonoBehaviour 
{
	public UILabel UILbl_QuickChat;
	public string MessageKey;
	
	void Start () 
	{
		UILbl_QuickChat.text = GameManager_10903800.Instance.GetChatMessageByKey(MessageKey,GameManager_10903800.Instance.MyUserInfo.bBoy);
	}

}
