/*
 * Holds the level-up, money and ticket labels and has no behavior of its own.
 */
using UnityEngine;

public class UILevelUp_10900200 : MonoBehaviour {

    public UILabel UILbl_LevelUp;
    public UILabel UILbl_Money;
    public UILabel UILbl_JiangJuan;

	void Start () {
	    
	}

}
