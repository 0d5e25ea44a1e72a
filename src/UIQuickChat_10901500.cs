/*
 * Fills a quick-chat entry's label once at start with the text stored under MessageKey, choosing
 * the wording variant by the local player's bBoy flag.
 */
using Game_10901500;
using ChatDataManager_10901500 = Game_10900200.ChatDataManager_10900200;
using UnityEngine;

/// <summary>
/// 类功能：快捷聊天对象组件类
/// </summary>
public class UIQuickChat_10901500 : MonoBehaviour
{

    public UILabel UILbl_QuickChat;
    public string MessageKey;
    // Use this for initialization
    void Start()
    {
        UILbl_QuickChat.text = ChatDataManager_10901500.Instance.GetChatMessageByKey(MessageKey, GameManager_10901500.Instance.MyUserInfo.bBoy);
    }
}
