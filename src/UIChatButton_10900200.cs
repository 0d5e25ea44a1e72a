/*
 * Quick-chat button: a click sends its preset Message through the chat panel's Instance and then
 * closes that panel.
 */
using UnityEngine; 
using Game_10900200;

public class UIChatButton_10900200 : MonoBehaviour {

    public string Message;

	void Start () {
	   
	}

    void OnClick()
    {
        byte[] chatData = CommonManager.StringToByteArray(Message);
        UIChat_10900200.Instance.SendChatMessage(chatData);
        UIChat_10900200.Instance.OnBtnClosePress();
    }

}
