/*
 * Handles the left and right gun buttons for the local player's group: a click passes true for the
 * left button and false for the other to GameUIManager_42000116.ChangGunCode, and does nothing for
 * another player's group.
 */
using UnityEngine;
namespace Game_42000116
{
    /// <summary>
    /// 减少射击角度 为穿云箭而做的修改
    /// </summary>
    public class ChangeGunShoot_42000116 : MonoBehaviour
    {
        public enum ButtonStyle
        {
            leftbutton,
            lightbutton,
        }

        private UIPlayerGroup_42000116 MyUIPlayerGroup;
        public ButtonStyle button_type;

        #region 变换角度
        public void OnClick()
        {

            // The parent's player group is looked up on the first click and then cached, so this
            // button must be a direct child of the object that carries that component.
            if (!MyUIPlayerGroup)
            {
                MyUIPlayerGroup = transform.parent.GetComponent<UIPlayerGroup_42000116>();
            }

            if (MyUIPlayerGroup.IsMyGroup)
            {
                switch (button_type)
                {
                    case ButtonStyle.leftbutton:
                        GameUIManager_42000116.Instance.ChangGunCode(true);
                        break;
                    case ButtonStyle.lightbutton:
                        GameUIManager_42000116.Instance.ChangGunCode(false);
                        break;
                }
            }

        }
        #endregion
    }
}
