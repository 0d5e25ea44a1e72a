/*
 * A bet chip button: only while the game is in the send-card state, a click clears the check
 * marker on every chip GameUIManager_10301800 lists and then marks this one.
 */
using UnityEngine;

public class UIBet_10301800 : MonoBehaviour {

    public int BetNum;
    public UISprite UISprite_BetNum;
    public UIButton UIBtn_Bet;
    public GameObject Obj_IsCheck;

    [System.NonSerialized]
    public UILabel mUILbl_BetNum;

    void Awake()
    {
        // The label is optional and stays null when no child named BetNum exists.
        Transform tran = transform.FindChild("BetNum");
        if (tran)
            mUILbl_BetNum = tran.GetComponent<UILabel>();
    }

    public void OnClick()
    {
        Debug.Log("开始下注！！！！！");
        if (GameManager_10301800.Instance.CurrentGameState == Game_10301800.GAME_STATE.GS_SEND_CARD)
        {
            for (int i = 0; i < GameUIManager_10301800.Instance.UIBets.Length; ++i)
            {
                GameUIManager_10301800.Instance.UIBets[i].Obj_IsCheck.SetActive(false);
            }
            Obj_IsCheck.SetActive(true);
        }
    }
}
