/*
 * Friend list entry that swaps its background sprite to show whether it is selected.
 */
using UnityEngine;

public class UIFriendInfoGrid_102 : UIFriendInfoGrid {
    #region UIMemberShip
    public UISprite SpriteBg;

    #endregion

    protected override void InitUI()
    {
        base.InitUI();

        // A SpriteBg already assigned is kept; otherwise the child Sprite_Bg is looked up, and if
        // that child is absent the background never changes.
        if (SpriteBg == null) {
            Transform tranBg = mTran.FindChild("Sprite_Bg");
            if (tranBg)
                SpriteBg = tranBg.GetComponent<UISprite>();
        }
    }

    public override void ShowToggleSelect(bool val) {
        base.ShowToggleSelect(val);
        if (SpriteBg)
            SpriteBg.spriteName = val == true ? "pic_haoyou_tonxunlu_biankuan" : "pic_haoyou_tonxunlu_biankuan2";
    }
}	
