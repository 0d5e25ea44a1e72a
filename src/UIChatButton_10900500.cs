/*
 * Each quick-phrase item turns its Message string into bytes when clicked. It then sends them
 * through the chat panel's SendChatMessage and closes that panel.
 */
using UnityEngine;
using Game_10900500;

public class UIChatButton_10900500 : MonoBehaviour
{
    /// <summary>
    /// 要发送的聊天的信息，暂时只支持#:开始的数字id
    /// </summary>
    public string Message;

	// Use this for initialization
	void Start () 
    {
	}

    // 单击常用语的某项，向服务器发送这条信息
    private void OnClick()
    {
        byte[] bytes = CommonManager.StringToByteArray(Message);
        // This needs a chat panel in the scene whose Start has already run, because
        // SendChatMessage uses the game manager that Start caches.
        UIChat_10900500.Instance.SendChatMessage(bytes);
        UIChat_10900500.Instance.OnBtnClosePress();
    }
}
