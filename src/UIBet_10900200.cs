/*
 * Bet button: on click it sends a bet of BetNum, converted by CommonManager.GoldRateCToS, for the
 * player's desk seat. It then clears the clock's timeout action and hides the bet hint and all bet
 * buttons, so one click places one bet.
 */
using UnityEngine;
using LitJson;
using Game_10900200;

public class UIBet_10900200 : MonoBehaviour {

    [HideInInspector]
    public int BetNum;
    public UILabel Label_Bets;

    void Start()
    {
    }

    public void OnClick()
    {
        Debug.Log("开始下注！！！！！");
        //下注的消息
        Game_10900500.NoteXiaZhuRsp rsp = new Game_10900500.NoteXiaZhuRsp();
        rsp.iMoney = CommonManager.GoldRateCToS(BetNum);
        rsp.uDeskStation = GameManager_10900200.Instance.MyUserInfo.iDeskStation;
        GameManager_10900200.Instance.SendGameData<Game_10900500.NoteXiaZhuRsp>(rsp, 180, 56);
        GameUIManager_10900200.Instance.ResetClockTimeOutEvent();
        GameUIManager_10900200.Instance.Obj_TishiNote.SetActive(false);
        GameUIManager_10900200.Instance.ShowOrHideBetButtons(false);
    }
}
