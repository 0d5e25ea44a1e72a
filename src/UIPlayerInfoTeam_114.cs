/*
 * Sets this layout's portrait positions after base initialization. After the base fills the panel,
 * it swaps the portrait sprite for one named from the player's image number.
 */
using UnityEngine;

/// <summary>
/// 玩家信息界面（团队版）脚本114
/// </summary>
public class UIPlayerInfoTeam_114 : UIPlayerInfoTeam {

    /// <summary>
    /// 初始化界面UI
    /// </summary>
    protected override void InitUI() {
        base.InitUI();
        // These values are set after base.InitUI, so they take effect for layout done later rather
        // than during the base initialization.
        mPosX = -235;
        mStepX = 144;
    }

    /// <summary>
    /// 设置面板数据（好友列表）（团队）
    /// </summary>
    /// <param name="user">玩家数据</param>
    /// <param name="isUserSelf">是否是自己</param>
    public override void SetPanelData(SUserDetailInfo user, bool isUserSelf = true) {
        base.SetPanelData(user, isUserSelf);
        UISprite sp_headPortair = mSprite_HeadPortait.gameObject.GetComponent<UISprite>();
        // "D3" pads the image number to three digits. For example, image 7 gives "touxiang_007_R".
        sp_headPortair.spriteName = "touxiang_" + user.iImageNO.ToString("D3") + "_R";
    }

    /// <summary>
    /// 设置面板数据（跨区好友）（团队）
    /// </summary>
    /// <param name="user">玩家数据</param>
    /// <param name="comeId">玩家来自游戏ID</param>
    /// <param name="isUserSelf">是否是自己</param>
    public override void SetPanelData(TUserInfo user, int comeId = 0, bool isUserSelf = true) {
        base.SetPanelData(user, comeId, isUserSelf);
        UISprite sp_headPortair = mSprite_HeadPortait.gameObject.GetComponent<UISprite>();
        // The cross-area variant builds the same sprite name from m_ucImageNo.
        sp_headPortair.spriteName = "touxiang_" + user.m_ucImageNo.ToString("D3") + "_R";
    }

}
