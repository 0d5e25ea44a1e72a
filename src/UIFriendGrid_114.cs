using UnityEngine;

/// <summary>
/// 跨区好友GridItem脚本
/// </summary>
public class UIFriendGrid_114 : UIFriendGrid_113 {

    /// <summary>
    /// 设置选中或未选中状态
    /// </summary>
    /// <param name="isHigh">是否是选中状态</param>
    public override void SetHighLight(bool isHigh) {
        // Box1 is the selected frame and Box0 the normal one.
        mSprite_Bg.spriteName = isHigh ? "UI_Friend_FriendBox1" : "UI_Friend_FriendBox0";
    }
}
