using UnityEngine;

/// <summary>
/// Label holder for one chat bubble.
/// </summary>
public class UIChatBox_10301800 : MonoBehaviour {
    
    public UILabel UILbl_BiaoQing;
    public UILabel UILbl_Chat;

	// Use this for initialization
	void Start () {
	
	}
	

}
