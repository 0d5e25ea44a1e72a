/*
 * Handles one bet button. A click sends a bet packet holding BetNum, converted by GoldRateCToS,
 * together with the player's seat. It then tells the game UI manager to reset the clock's timeout,
 * hide the hint and hide all bet buttons.
 */
using UnityEngine;
using Game_10900500;

/// <summary>
/// 这个类是控制屏幕上下注按钮，处理按钮提交给游戏服务器的下注信息
/// </summary>
public class UIBet_10900500 : MonoBehaviour
{
    [HideInInspector]
    public int BetNum;  // 当前按钮建所代表的下注的金额
    public UILabel Label_Bets;
    
    void Start()
    {

    }

    // 点击下注按钮
    public void OnClick()
    {
        Debug.Log("开始下注！！！！！");
        Game_10900500.NoteXiaZhuRsp mXiaZhuInfo = new Game_10900500.NoteXiaZhuRsp();
        // 香港炸金花计分翻倍
        mXiaZhuInfo.iMoney = CommonManager.GoldRateCToS(BetNum);
        mXiaZhuInfo.uDeskStation = GameManager_10900500.Instance.MyUserInfo.iDeskStation;
        GameManager_10900500.Instance.SendGameData<Game_10900500.NoteXiaZhuRsp>(mXiaZhuInfo, 180, 56);
        GameUIManager_10900500.Instance.ResetClockTimeOutEvent();
        GameUIManager_10900500.Instance.Obj_TishiNote.SetActive(false);
        GameUIManager_10900500.Instance.ShowOrHideBetButtons(false);
    }
}
