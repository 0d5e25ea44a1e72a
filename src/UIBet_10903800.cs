/*
 * Chip denomination button. Awake caches the child "BetNum" label if one exists. A click during
 * the betting state clears the check mark on every UIBets entry and then shows this one's, so only
 * the last clicked chip stays checked.
 */
using UnityEngine;

public class UIBet_10903800 : MonoBehaviour {
    public int BetNum = 0;
    public UISprite UISprite_BetNum;
    public UIButton UIBtn_Bet;
    public GameObject Obj_IsCheck;//是否选择了当前的注数

    //设置注数上的数字
    [System.NonSerialized]
    public UILabel mUILbl_BetNum = null;

    void Awake()
    {
        // mUILbl_BetNum stays null if there is no child named "BetNum".
        Transform tfNum = transform.FindChild("BetNum");
        if (tfNum)
        {
            mUILbl_BetNum = tfNum.GetComponent<UILabel>();
        }
    }
    

    public void OnClick()
    {
        Debug.Log("开始下注！！！！！");
        if (GameManager_10903800.Instance.CurrentGameState == GameDefine_10903800.GAME_STATE.GS_XIAZHU)
        {
            for (int i = 0; i < GameUIManager_10903800.Instance.UIBets.Length; i++)
            {
                GameUIManager_10903800.Instance.UIBets[i].Obj_IsCheck.SetActive(false);
            }
            Obj_IsCheck.SetActive(true);
        }
    }
}
