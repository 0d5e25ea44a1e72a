/*
 * Base component for the summary panel. InitUi stores an optional close callback and binds the
 * close button's click to OnBtnCloseCallback, which runs that callback if present.
 * EventDelegate.Set replaces existing click handlers, so calling InitUi again leaves a single
 * binding.
 */
using UnityEngine;

namespace Game_12205500
{
    /// <summary>
    /// 小结界面
    /// </summary>
    public class BaseGameUIJS : MonoBehaviour
    {

        public UIButton BtnClose;
        protected EventDelegate.Callback OnCloseCallback;

        public virtual void InitUi(EventDelegate.Callback onCloseCallback = null)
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
