/*
 * Extends the desk panel with a game-name title and links its visibility to the hall's quick game
 * switch. ShowInfo looks up the current game's name before running the base display. Showing or
 * hiding the desk turns the Hall_New panel's quick game switch on or off to match.
 */
using UnityEngine;

public class UIDesk_110 : UIDesk_109
{
    private UILabel mLabel_GameName; //游戏面板游戏名

    protected override void InitUI()
    {
        base.InitUI();
        // The label is cached once here, so ShowInfo can set it without searching the hierarchy
        // again.
        mLabel_GameName = mTran.FindChild("Content/Title/Label_GameName").GetComponent<UILabel>();   //游戏面板游戏名
    }

    public override void ShowInfo()
    {
        //游戏面板游戏名
        GameItemInfo item = GameManager.Instance.GameItemInfoList.Find(delegate (GameItemInfo item1) { return item1.GameID == GameManager.Instance.CurrentGameID; });
        mLabel_GameName.text = item.GameName;
        base.ShowInfo();
    }

    public override void ShowPanel(System.Action action = null)
    {
        base.ShowPanel(action);
        //show quickgameswitch
        Hall_GroupPanel hallpnl = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New) as Hall_GroupPanel;
        // The Hall_New panel is fetched on each call and cast to Hall_GroupPanel.
        hallpnl.QuickGameSwitchShow(true);
    }

    public override void HidePanel(System.Action action = null)
    {
        base.HidePanel(action);
        //hide quickgameswitch
        Hall_GroupPanel hallpnl = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New) as Hall_GroupPanel;
        hallpnl.QuickGameSwitchShow(false);
    }

    //中英文切换
    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        if (mButton_QuickGame)
        {
            // The quick game button's label is looked up by child name and reset from the text
            // table on each language change.
            mButton_QuickGame.transform.FindChild("Label_Scale").GetComponent<UILabel>().text = TextManager.GetTextByKey("Quick_Game");
        }
    }

}
