/*
 * Fills the label in Start with the text for MessageKey, chosen by the local player's bBoy flag.
 */
using UnityEngine;
using _10003300;

public class UIQuickChat_100003300 : MonoBehaviour
{
    public UILabel UILbl_QuickChat;
    public string MessageKey;

    void Start()
    {
        UILbl_QuickChat.text = ChatDataManager_10003300.Instance.GetChatMessageByKey(MessageKey, GameManager_100003300.Instance.MyUserInfo.bBoy);    
    }
}
