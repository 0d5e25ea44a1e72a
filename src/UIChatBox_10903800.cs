/*
 * Component holding the two labels a chat bubble uses.
 */
using UnityEngine;

//聊天时候出现的icon
public class UIChatBox_10903800 : MonoBehaviour 
{
	//类型显示的标情
	public UILabel UILbl_BiaoQing;

	//显示聊天文字信息
	public UILabel UILbl_Chat;

	void Start () 
	{
	
	}
}
