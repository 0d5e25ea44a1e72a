/*
 * Shows one player's details in a popup: head icon, nickname, money, sex and note. Callers fill it
 * through UpdateUserInfo or the single setters, each of which writes its label through
 * UICommonHelp.SetText at a shared font size. Start hooks both the close button and the window
 * background to one close handler. Closing first puts every field back to its default with
 * ResetUI, then destroys the popup's GameObject.
 */
using UnityEngine;
using TorriZa;

namespace _10003300
{
    /// <summary>
    /// 玩家详细信息
    /// </summary>
    public class UIUserInfo : MonoBehaviour
    {
        /// <summary>
        /// One font size passed to every label setter, so all text fields render alike.
        /// </summary>
        private const int FontSize = 20;
        /// <summary>
        /// 头像
        /// </summary>
        public UISprite Icon = null;
        /// <summary>
        /// 昵称
        /// </summary>
        public UILabel NickName = null;
        /// <summary>
        /// 财富
        /// </summary>
        public UILabel Money = null;
        /// <summary>
        /// 性别
        /// </summary>
        public UILabel Sex = null;
        /// <summary>
        /// 备注
        /// </summary>
        public UILabel Note = null;
        /// <summary>
        /// 关闭窗口
        /// </summary>
        public GameObject BtnClose = null;
        /// <summary>
        /// 窗口背景
        /// </summary>
        public GameObject BackGround = null;


        private void Start()
        {
            if (BtnClose != null)
            {
                // Both the close button and the background share this handler, so a click on
                // either one shuts the popup.
                UIEventListener.Get(BtnClose).onClick = this.OnClickClose;
            }
            if (BackGround != null)
            {
                UIEventListener.Get(BackGround).onClick = this.OnClickClose;
            }
            // Adds the AssignDefaultFont component when the popup starts, after the click handlers
            // are set.
            gameObject.AddComponent<AssignDefaultFont>();
        }


        private void OnClickClose(GameObject go)
        {
            // Clears the fields before the GameObject is destroyed.
            ResetUI();
            DestroyObject(gameObject);
        }


        /// <summary>
        /// 设定头像
        /// </summary>
        /// <param name="iconName">头像路径</param>
        public void SetHeadIcon(string iconName)
        {
            // With no Icon assigned, the icon name is dropped and nothing else changes.
            if (Icon == null)
            {
                return;
            }
            Icon.spriteName = iconName;
        }


        /// <summary>
        /// 设置昵称
        /// </summary>
        /// <param name="nickName">昵称</param>
        public void SetNickName(string nickName)
        {
            // The empty string is passed to SetText together with the value on every setter here.
            UICommonHelp.SetText(NickName, nickName, string.Empty, UIUserInfo.FontSize);
        }


        /// <summary>
        /// 设置财富
        /// </summary>
        /// <param name="money">财富</param>
        public void SetMoney(long money)
        {
            // Money goes to SetText as a long, not as preformatted text.
            UICommonHelp.SetText(Money, money, string.Empty, UIUserInfo.FontSize);
        }


        /// <summary>
        /// 设置性别
        /// </summary>
        /// <param name="sex">性别</param>
        public void SetSex(byte sex)
        {
            string text = "未知";
            // 0 gives "男", 1 gives "女"; 2 and any other byte, such as 7, keep the default "未知".
            switch (sex)
            {
                case 0:
                    {
                        text = "男";
                        break;
                    }
                case 1:
                    {
                        text = "女";
                        break;
                    }
                case 2:
                    {
                        text = "未知";
                        break;
                    }
                default:
                    break;
            }
            UICommonHelp.SetText(Sex, text, string.Empty, UIUserInfo.FontSize);
        }


        /// <summary>
        /// 备注
        /// </summary>
        /// <param name="note">备注</param>
        public void SetNote(string note)
        {
            UICommonHelp.SetText(Note, note, string.Empty, UIUserInfo.FontSize);
        }


        /// <summary>
        /// 重置
        /// </summary>
        public void ResetUI()
        {
            // The reset icon comes from the description of the NormalNan identity. SetSex(0) then
            // makes the sex label read "男".
            SetHeadIcon(CommonHelp.GetEnumDescription(GameUIManager.IdentityType.NormalNan));
            SetNickName(string.Empty);
            SetMoney(0);
            SetSex(0);
            SetNote(string.Empty);
        }


        /// <summary>
        /// 更新玩家信息
        /// </summary>
        public void UpdateUserInfo(string iconName, string nickName, long money, byte sex, string note)
        {
            // Applies all five values in the same order ResetUI uses.
            SetHeadIcon(iconName);
            SetNickName(nickName);
            SetMoney(money);
            SetSex(sex);
            SetNote(note);
        }
    }
}
