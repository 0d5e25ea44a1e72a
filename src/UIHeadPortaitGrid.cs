/*
 * One selectable head portrait. Tapping it requests a change of the player's image number to this
 * grid's index and closes the portrait chooser on the player info panel.
 */
using UnityEngine;

public class UIHeadPortaitGrid : BaseUIGrid
{
    private UISprite mSprite_HeadPortait;

    private int mRankIndex = 1;

    protected override void InitUI()
    {
        base.InitUI();
        mSprite_HeadPortait = mTran.FindChild("Sprite_HeadPortaitGrid").GetComponent<UISprite>();
    }

    public override void SetGridData(object obj)
    {
        mRankIndex = (int)obj;
        // D3 pads to at least three digits: 7 gives "touxiang_007", while 123 stays
        // "touxiang_123".
        mSprite_HeadPortait.spriteName = "touxiang_" + mRankIndex.ToString("D3");
    }

    protected override void OnClick()
    {
        base.OnClick();
        SoundManager.Instance.PlaySound("ButtonClick");
        // The index is sent as its decimal string, for example 7 as "7"; before SetGridData runs
        // it is 1.
        NetController.Instance.ReqUpdateUserInfo(E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_ImageNo, mRankIndex.ToString());
        UIPlayerInfoTeam playerInfoPanel = UIManager.Instance.GetUIPanel(UIPanelDefine.PanelID.PlayerInfo, true) as UIPlayerInfoTeam;
        if (null != playerInfoPanel)
        {
            playerInfoPanel.SetHeadPortaitVisibile(false);
        }
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
    }


    public override void AniIn(EventDelegate.Callback callBack)
    {
    }

    public override void AniOut(EventDelegate.Callback callBack)
    {
    }
}
