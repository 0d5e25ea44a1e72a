/*
 * Tip dialog for the _10003100 game. ResetUI clears the text and args and binds the buttons.
 * UpdateUI sets the message and the args that Yes sends back with TipYes, and Close raises
 * CloseUITip.
 */
using UnityEngine;

namespace _10003100
{
    public class GameUITip_10003100 : MonoBehaviour
    {
        public UILabel LblTip;
        public UIButton BtnYes;
        public UIButton BtnClose;

        MessageTypeClientArgs_10003100 _args;

        public void ResetUI(int type)
        {
            // Because _args is cleared here, Yes sends null args unless UpdateUI runs after
            // ResetUI.
            _args = null;
            LblTip.text = string.Empty;
            EventDelegate.Set(BtnYes.onClick, new EventDelegate.Callback(OnBtnYesCallback));
            EventDelegate.Set(BtnClose.onClick, new EventDelegate.Callback(OnBtnCloseCallback));
        }

        public void UpdateUI(string tip, MessageTypeClientArgs_10003100 args)
        {
            LblTip.text = tip;
            _args = args;
        }

        void OnBtnYesCallback()
        {
            EventManager_10003100.Instance.Excute(GameLogicEvent.TipYes, this, _args);
        }

        void OnBtnCloseCallback()
        {
            EventManager_10003100.Instance.Excute(GameLogicEvent.CloseUITip, this, null);
        }
    }
}
