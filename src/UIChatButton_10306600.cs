/*
[文件]
    UIChatButton.cs 用于聊天框的 点击按钮--设置聊天语句
[功能]
    1.设置聊天语
[状态]
    1.设置聊天语句
[备注]
    1.用于聊天框的点击按钮脚本
*/

using UnityEngine;

public class UIChatButton_10306600 : MonoBehaviour 
{
    public string Message;

    void Start () 
    {
	
	}

    /// <summary>
    /// Sends the preset phrase, then closes the panel even when sending was refused by the flood
    /// limit.
    /// </summary>
    void OnClick()
    {
        byte[] data = CommonManager.StringToByteArray(Message);

        UIChat_10306600.Instance.SendChatMessage(data);

        UIChat_10306600.Instance.OnBtnClosePress();
    }
}
