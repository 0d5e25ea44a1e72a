/*
 * Seat view that keeps the player sprite active but fully transparent while the seat is empty.
 * Sitting makes the sprite opaque with the user's head portrait (image number plus one). Leaving
 * hides the sprite again and clears the UITexture_Me texture.
 */
using UnityEngine;

public class UIDeskSeat_111 : UIDeskSeat {

    public override void ShowInfo()
    {
        base.ShowInfo();
        if (UISprite_Player != null)
        {
            UISprite_Player.gameObject.SetActive(true);
            UISprite_Player.alpha = 0;
        }
        
    }

    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        if (UISprite_Player != null)
        {
            UISprite_Player.alpha = 1;
            GlobleConst.SetUserHeadPortaitUnique(UISprite_Player.gameObject, userInfo.iImageNO + 1);
        }
    }

    public override void Action_UserLeave()
    {
        if (UISprite_Player != null)
        {
            UISprite_Player.alpha = 0;
        }
        if (UITexture_Me!=null && UITexture_Me.mainTexture!=null)
        {
            UITexture_Me.mainTexture = null;
        }

    }

    

}
