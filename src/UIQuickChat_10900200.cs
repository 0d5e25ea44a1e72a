/*
 * Fills the quick-chat label at start with ChatDataManager's text for MessageKey, chosen by the
 * local user's bBoy flag.
 */
using Game_10900200;
using UnityEngine;

public class UIQuickChat_10900200 : MonoBehaviour {

	public UILabel UILbl_QuickChat;
	public string MessageKey;

	// Use this for initialization
	void Start () 
	{
		UILbl_QuickChat.text = ChatDataManager_10900200.Instance.GetChatMessageByKey (MessageKey, GameManager_10900200.Instance.MyUserInfo.bBoy);
	}
}
