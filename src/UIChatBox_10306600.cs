/*
 * Holds two inspector-assigned labels, UILbl_BiaoQing and UILbl_Chat, and has no behaviour of its
 * own.
 */
using UnityEngine;

public class UIChatBox_10306600 : MonoBehaviour 
{
    public UILabel UILbl_BiaoQing;
    public UILabel UILbl_Chat;
 

    void Start () 
    {
	    
	}

 
}
