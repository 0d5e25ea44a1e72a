/*
 * Quick-chat button that sends its Message as bytes through the chat panel and then closes the
 * panel.
 */
using UnityEngine;

//聊天面板上的快捷聊天按钮
public class UIChatButton_10903800 : MonoBehaviour 
{
	//发送给服务器的key值
	public string Message;
	
	void Start () 
	{
	}
	
	void OnClick()
	{
		byte[] data = CommonManager.StringToByteArray(Message);
		UIChat_10903800.Instance.SendChatMessage(data);
		
		//关闭聊天界面
		UIChat_10903800.Instance.OnBtnClosePress();
	}
}
