/*
 * Quick-phrase button that sends its Message text through the chat panel and then closes the
 * panel.
 */
using UnityEngine;
/// <summary>
/// 聊天按钮
/// </summary>
public class UIChatButton_10901500 : MonoBehaviour {
	public string Message;
	void Start () {

	}
	/// <summary>
	/// 聊天按钮被点击事件
	/// </summary>
	void OnClick()
	{
		byte[] chatData=CommonManager.StringToByteArray(Message);
		Game_10901500.UIChat_10901500.Instance.SendChatMessage(chatData);
		Game_10901500.UIChat_10901500.Instance.OnBtnClosePress();
	}


}
