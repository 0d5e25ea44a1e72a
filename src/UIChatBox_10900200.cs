/*
 * Holds an emote label and a chat label and has no behavior of its own.
 */
using UnityEngine;

public class UIChatBox_10900200 : MonoBehaviour {

    public UILabel UILbl_BiaoQing;
    public UILabel UILbl_Chat;

	void Start () {

	}
}
