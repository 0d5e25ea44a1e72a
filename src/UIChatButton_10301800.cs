/*
 * A preset chat button that sends its Message text through the chat panel and then closes the
 * panel, even if the send was refused.
 */
using UnityEngine;

public class UIChatButton_10301800 : MonoBehaviour {
    public string Message;
	// Use this for initialization
	void Start () {
        
	}
    void OnClick()
    {
        byte[] tmpChatByte = CommonManager.StringToByteArray(Message);
        UIChat_10301800.Instance.SendChatMessage(tmpChatByte);
        UIChat_10301800.Instance.OnBtnClosePress();//发送的同时消失这个界面

    }
}
