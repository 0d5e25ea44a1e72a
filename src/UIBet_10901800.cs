/*
 * Backs one chip button: Awake caches the "BetNum" child label, and GameUIManager_10901800 sets
 * BetNum and toggles the button.
 */
using System;
using UnityEngine;

public class UIBet_10901800 : MonoBehaviour
{

    public int BetNum;

    [NonSerialized]
    public UILabel mUILbl_BetNum;

    public UISprite UISprite_BetNum;
    public UIButton UIBtn_Bet;

    /// <summary>
    /// 选中图片
    /// </summary>
    public GameObject Obj_IsCheck;
	// Use this for initialization
	void Awake () {
		Transform bg = transform.FindChild("BetNum");
        if (bg)
        {
            mUILbl_BetNum = bg.GetComponent<UILabel>();
        }
	}

    void Start() {

    }


    public void OnClick()
    {
        Debug.Log("开始下注！！！！！");
        // Outside the betting state a click changes nothing; otherwise this clears every check
        // mark, leaving this chip the only one selected.
        if (GameManager_10901800.Instance.CurrentGameState == Game_10901800.GAME_STATE.GS_XIAZHU)
        {
            
            for (int i = 0; i < GameUIManager_10901800.Instance.UIBets.Length; i++)
            {
                GameUIManager_10901800.Instance.UIBets[i].Obj_IsCheck.SetActive(false);
            }
            Obj_IsCheck.SetActive(true);
        }
       
    }
}
