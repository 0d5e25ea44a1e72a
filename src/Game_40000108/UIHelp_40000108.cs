/*
 * Help panel with animated show and hide. ShowObject activates the panel and plays its scale tween
 * forward. Either the close button or the background button plays the alpha tween in reverse. When
 * that finishes, HideObject rewinds both tweens and deactivates the panel, so the next ShowObject
 * starts from the beginning.
 */
using UnityEngine;


namespace Game_40000108
{
    public class UIHelp_40000108 : MonoBehaviour
    {

        public UIButton FishBG;
        public UIButton UIBtn_Close;
        public static UIHelp_40000108 instance;
        private TweenAlpha mTweenAlpha;
        private TweenScale mTweenScale;
        void Awake()
        {
            // Awake stores the static instance, so other code can reach the panel once it has
            // awoken.
            instance = this;
            mTweenAlpha = transform.GetComponent<TweenAlpha>();
            mTweenScale = transform.GetComponent<TweenScale>();
        }
        void Start()
        {
            if (UIBtn_Close)
            {
                // EventDelegate.Set replaces any existing click handlers rather than adding to
                // them.
                EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
            }
            if (FishBG)
            {
                EventDelegate.Set(FishBG.onClick, OnBtnClosePress);
            }
        }

        void OnBtnClosePress()
        {
            mTweenAlpha.PlayReverse();
            // The finish callback is set again on every close, so it always runs HideObject.
            mTweenAlpha.SetOnFinished(HideObject);
        }

        void OnDestory()
        {
            instance = null;
        }

        //Show the object
        public void ShowObject()
        {
            gameObject.SetActive(true);
            mTweenScale.PlayForward();
        }

        //Hide current panel
        private void HideObject()
        {
            mTweenAlpha.ResetToBeginning();
            mTweenScale.ResetToBeginning();
            gameObject.SetActive(false);
        }
    }
}
