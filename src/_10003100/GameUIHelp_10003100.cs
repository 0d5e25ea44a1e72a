/*
 * Help panel whose close button raises the SELF_HELP_LAYER notification through the shared event
 * manager with no payload; ResetUI must run before the button responds.
 */
using UnityEngine;

namespace _10003100
{
    public class GameUIHelp_10003100 : MonoBehaviour
    {
        public UIButton BtnClose;
        public GameUIHelp_10003100()
        {

        }

        public void ResetUI()
        {
            EventDelegate.Set(BtnClose.onClick, new EventDelegate.Callback(OnBtnCloseCallback));
        }

        void OnBtnCloseCallback()
        {
            EventManager_10003100.Instance.Excute((uint)NotifyTypes_10003100.SELF_HELP_LAYER, null, null);
        }
    }
}
