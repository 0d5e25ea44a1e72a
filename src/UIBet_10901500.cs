/*
 * Bet chip button. On click it sends a bet request for BetNum from this player's seat, then resets
 * the clock's timeout callback and hides the hint and all bet buttons.
 */
using UnityEngine;

public class UIBet_10901500 : MonoBehaviour {
	/// <summary>
	/// 筹码值
	/// </summary>
	[HideInInspector]
	public int BetNum;
	/// <summary>
	/// 筹码值的label
	/// </summary>
	public UILabel Label_Bets;

	void Start () {
	
	}
	public void OnClick()
	{
		Debug.Log("开始下注！！！！！");
		Game_10901500.NoteXiaZhuRsp tempReq=new Game_10901500.NoteXiaZhuRsp();
		// BetNum is converted with GoldRateCToS before it goes into the request.
		tempReq.iMoney=CommonManager.GoldRateCToS(BetNum);
		tempReq.uDeskStation=GameManager_10901500.Instance.MyUserInfo.iDeskStation;
		GameManager_10901500.Instance.SendGameData<Game_10901500.NoteXiaZhuRsp>(tempReq,180,56);
		Game_10901500.GameUIManager_10901500.Instance.ResetClockTimeOutEvent();
		Game_10901500.GameUIManager_10901500.Instance.Obj_TishiNote.SetActive(false);
		Game_10901500.GameUIManager_10901500.Instance.ShowOrHideBetButtons(false);
	}

}
