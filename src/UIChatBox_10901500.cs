using UnityEngine;

/// <summary>
/// 聊天包，游戏界面上显示聊天信息的容器
/// 聊天分为两种表情和文字
/// </summary>
public class UIChatBox_10901500 : MonoBehaviour {
	/// <summary>
	/// 聊天表情label
	/// </summary>
	public UILabel UILbl_BiaoQing;
	/// <summary>
	/// 聊天文字label
	/// </summary>
	public UILabel  UILbl_Chat;
	/// <summary>
	/// Holds the emote label and the text label for one chat bubble.
	/// </summary>
	void Start () {

	}

}
