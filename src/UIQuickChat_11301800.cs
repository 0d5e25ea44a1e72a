/*
 * At Start, fills its label with the chat message for MessageKey, chosen by the local user's bBoy
 * flag.
 */
using UnityEngine;

public class UIQuickChat_11301800 : MonoBehaviour {

    public UILabel UILbl_QuickChat;
    public string MessageKey;
    // Use this for initialization
    void Start()
    {
        UILbl_QuickChat.text = GameManager_11301800.Instance.GetChatMessageByKey(MessageKey,GameManager_11301800.Instance.MyUserInfo.bBoy);
    }

}
