/*
 * Adapts the player info panel with its own horizontal layout. After either base fill, the head
 * sprite is replaced with a touxiang name built from the image number.
 */
using UnityEngine;


public class UIPlayerInfoTeam_113 : UIPlayerInfoTeam
{
    protected override void InitUI()
    {
        base.InitUI();
        // These are set after base.InitUI, so they override the base values for later layout.
        mPosX = -214f;
        mStepX = 144f;
    }

    public override void SetPanelData(SUserDetailInfo user, bool isUserSelf = true)
    {
        base.SetPanelData(user, isUserSelf);
        UISprite mSprite = mSprite_HeadPortait.gameObject.GetComponent<UISprite>();
        // Image 12 gives "touxiang_012_R", and both user types use the same pattern.
        mSprite.spriteName = "touxiang_" + user.iImageNO.ToString("D3") + "_R";
    }

    public override void SetPanelData(TUserInfo user, int comeId = 0, bool isUserSelf = true)
    {
        base.SetPanelData(user, comeId, isUserSelf);
        UISprite mSprite = mSprite_HeadPortait.gameObject.GetComponent<UISprite>();
        mSprite.spriteName = "touxiang_" + user.m_ucImageNo.ToString("D3") + "_R";
    }
}
