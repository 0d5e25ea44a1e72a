/*
 * Handles a click on one of two gun-change buttons. It looks up the parent player group the first
 * time and acts only when that group is the local player's, is in its normal state, and no chat
 * panel is open. It then asks the game UI manager to change the gun code.
 */
using UnityEngine;

namespace Game_42000106
{
    public class ChangeGunShoot_42000106 : MonoBehaviour
    {
        UIPlayerGroup_42000106 MyUIPlayerGroup;
        public enum ButtonStyle { leftbutton, lightbutton };
        public ButtonStyle button_type = ButtonStyle.leftbutton;

        public void OnClick()
        {
            if (MyUIPlayerGroup == null)
                MyUIPlayerGroup = transform.parent.GetComponent<UIPlayerGroup_42000106>();
            if (MyUIPlayerGroup.IsMyGroup)
            {
                if (!MyUIPlayerGroup.IsNormalFlag)
                    return;
                if(GameUIManager_42000106.Instance.UI_Chat==null)
                {
                    // The left style passes true and the other style passes false; any other enum
                    // value does nothing.
                    switch (button_type)
                    {
                        case ButtonStyle.leftbutton:
                            GameUIManager_42000106.Instance.ChangGunCode(true);
                            break;
                        case ButtonStyle.lightbutton:
                            GameUIManager_42000106.Instance.ChangGunCode(false);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
