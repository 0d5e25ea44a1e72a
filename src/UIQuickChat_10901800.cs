using UnityEngine;

/// <summary>
/// 每一个快捷聊天
/// </summary>
public class UIQuickChat_10901800 : MonoBehaviour
{
    /// <summary>
    /// 快捷语言物体
    /// </summary>
    public UILabel UILbl_QuickChat;
    /// <summary>
    /// 用来取出快捷文字的Key
    /// </summary>
    public string MessageKey;
    void Start()
    {
        // The quick chat text depends on this player's own sex, while the record uses the sender's
        // sex.
        UILbl_QuickChat.text = GameManager_10901800.Instance.GetChatMessageByKey(MessageKey, GameManager_10901800.Instance.MyUserInfo.bBoy);
    }
}
