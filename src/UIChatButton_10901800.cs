using UnityEngine;

/// <summary>
/// 快捷聊天按钮
/// </summary>
public class UIChatButton_10901800 : MonoBehaviour
{
    /// <summary>
    /// 点击要发送的消息
    /// </summary>
    public string Message;


    void Start()
    {
    }
    /// <summary>
    /// 按钮点击事件
    /// </summary>
    void OnClick()
    {
        // Quick chat sends the Message string itself, which the record view later maps to gendered
        // text by key.
        byte[] chatData = CommonManager.StringToByteArray(Message);
        UIChat_10901800.Instance.SendChatMessage(chatData);
        UIChat_10901800.Instance.OnBtnClosePress();
    }
}
