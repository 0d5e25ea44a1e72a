// The gem game's leave dialog: coins and this visit's win, back to the hall keeping the wall, end the game, or stay (GameUIManager_12000100).
using UnityEngine;

public class UIExit_Group : MonoBehaviour
{
    public UILabel Label_All;
    public UILabel Label_New;
    public UIButton UIBtn_Back;
    public UIButton UIBtn_Exit;
    public UIButton UIBtn_Close;

    void Start()
    {
        EventDelegate.Set(UIBtn_Back.onClick, OnBtnBackPress);
        EventDelegate.Set(UIBtn_Exit.onClick, OnBtnExitPress);
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
    }

    public void Init(long nAll, int nNew)
    {
        Label_All.text = nAll.ToString();
        Label_New.text = nNew.ToString();
    }

    /// <summary>
    /// 返回大厅，保留当前关卡
    /// </summary>
    private void OnBtnBackPress()
    {
        GameUIManager_12000100.Instance.SendExitGameMsg(1);
    }

    /// <summary>
    /// 结束游戏
    /// </summary>
    private void OnBtnExitPress()
    {
        GameUIManager_12000100.Instance.SendExitGameMsg(0);
    }

    private void OnBtnClosePress()
    {
        Destroy(gameObject);
        GameUIManager_12000100.Instance.OnExit_GroupClose();
    }
}
