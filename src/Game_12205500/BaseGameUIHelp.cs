/*
 * Base component for a help panel. InitUi stores a close callback supplied by the caller. If a
 * close button is assigned, InitUi also wires its click to OnBtnCloseCallback, which runs the
 * stored callback when one was given.
 */
using UnityEngine;

namespace Game_12205500
{
    public class BaseGameUIHelp : MonoBehaviour
    {

        public UIButton BtnClose;
        protected EventDelegate.Callback OnCloseCallback;

        public virtual void InitUi(EventDelegate.Callback onCloseCallback)
        {
            OnCloseCallback = onCloseCallback;
            if (BtnClose)
            {
                EventDelegate.Set(BtnClose.onClick, OnBtnCloseCallback);
            }
        }

        public virtual void OnBtnCloseCallback()
        {
            if(OnCloseCallback != null)
            {
                OnCloseCallback();
            }
        }

        public virtual void OnDestory()
        {
            Resources.UnloadUnusedAssets();
        }
    }
}
