/*
 * Builds a settings panel whose base InitUi stores the close callback, wires the close button,
 * then calls the virtual UpdateMusicStatus so the subclass shows the current sound state. The
 * subclass also wires the two music buttons, whose clicks raise Open_MusicBg or Open_MusicEffect
 * through EventManager instead of changing any sprites themselves.
 */
using Game_12205500.EventListener;
using System;
using UnityEngine;
namespace Game_12205500
{
    #region BaseData

    [Serializable]
    public class UIItemPlayer
    {
        public UILabel Name;
        public UISprite Image;
        public UISprite Effect;
    }

    #endregion

    public class GameUISet_12205500 : BaseGameUISet
    {
        public override void InitUi(EventDelegate.Callback onCloseCallback, bool isEnableBg, bool isEnableEffect)
        {
            // The base call stores the close callback and, through virtual dispatch, already runs
            // this class's UpdateMusicStatus.
            base.InitUi(onCloseCallback, isEnableBg, isEnableEffect);

            if (BtnMusicBg)
            {
                // EventDelegate.Set replaces the button's existing onClick handlers, so calling
                // InitUi again does not stack duplicate callbacks.
                EventDelegate.Set(BtnMusicBg.onClick, OnBtnMusicBgCallback);
            }
            if (BtnMusicEffect)
            {
                EventDelegate.Set(BtnMusicEffect.onClick, OnBtnMusicEffectCallback);
            }
        }

        public void OnBtnMusicBgCallback()
        {
            EventManager.Instance.Excute((uint)PokerEventTypeDefine_12205500.Open_MusicBg, this, null);
        }

        public void OnBtnMusicEffectCallback()
        {
            EventManager.Instance.Excute((uint)PokerEventTypeDefine_12205500.Open_MusicEffect, this, null);
        }
        public override void UpdateMusicStatus(bool isEnableBg, bool isEnableEffect)
        {
            if (BtnMusicBg != null)
            {
                // Each button needs a child named Background holding a UISprite; true shows
                // UI_Set_ON and false shows UI_Set_OFF.
                BtnMusicBg.transform.FindChild("Background").GetComponent<UISprite>().spriteName = isEnableBg ? "UI_Set_ON" : "UI_Set_OFF";
            }
            if (BtnMusicEffect != null)
            {
                BtnMusicEffect.transform.FindChild("Background").GetComponent<UISprite>().spriteName = isEnableEffect ? "UI_Set_ON" : "UI_Set_OFF";
            }
        }
    }


    public class BaseGameUISet : MonoBehaviour
    {
        public UIButton BtnClose;

        public UIButton BtnMusicBg;

        public UIButton BtnMusicEffect;

        protected EventDelegate.Callback OnCloseCallback;

        public virtual void InitUi(EventDelegate.Callback onCloseCallback, bool isEnableBg, bool isEnableEffect)
        {
            OnCloseCallback = onCloseCallback;

            if (BtnClose)
            {
                EventDelegate.Set(BtnClose.onClick, OnBtnCloseCallback);
            }
            UpdateMusicStatus(isEnableBg, isEnableEffect);
        }

        public virtual void OnBtnCloseCallback()
        {
            // The null check lets the panel work when InitUi was given no close callback.
            if (OnCloseCallback != null)
            {
                OnCloseCallback();
            }
        }

        /// <summary>
        /// Left empty so panels without music buttons need no override.
        /// </summary>
        public virtual void UpdateMusicStatus(bool isEnableBg, bool isEnableEffect)
        {

        }

        public virtual void OnDestory()
        {
            Resources.UnloadUnusedAssets();
        }
    }
}
