/*
 * Fills a quick-chat label in Start with the text for MessageKey, chosen by the local player's
 * gender.
 */
using UnityEngine;

public class UIQuickChat_10306600 : MonoBehaviour
{
    public UILabel UILbl_QuickChat;
    public string MessageKey;
	// Use this for initialization
	void Start ()
    {
        UILbl_QuickChat.text = Game_10306600.ChatDataManager_10306600.Instance.GetChatMessageByKey(MessageKey, GameManager_10306600.Instance.MyUserInfo.bBoy);
	}
}
