/*
 * User info panel for the _10003100 game whose ResetUI binds the switch and close buttons to raise
 * UserInfoSwitch and CloseUIUserInfo through EventManager_10003100; it holds no state.
 */
using UnityEngine;

namespace _10003100
{
    public class GameUIUserInfo_10003100 : MonoBehaviour
    {
        public UIButton BtnSwitch;
        public UIButton BtnClose;

        public void ResetUI()
        {
            EventDelegate.Set(BtnSwitch.onClick, new EventDelegate.Callback(OnBtnSwitchCallback));
            EventDelegate.Set(BtnClose.onClick, new EventDelegate.Callback(OnBtnCloseCallback));
        }

        void OnBtnSwitchCallback()
        {
            EventManager_10003100.Instance.Excute(GameLogicEvent.UserInfoSwitch, this, null);
        }

        void OnBtnCloseCallback()
        {
            EventManager_10003100.Instance.Excute(GameLogicEvent.CloseUIUserInfo, this, null);
        }
    }
}
