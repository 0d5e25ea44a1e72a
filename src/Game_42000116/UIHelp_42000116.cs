/*
 * A help window. Two toggles show or hide the fish and control panels, and a third sets whether
 * help opens at game start. That choice is saved to PlayerPrefs as 1 or 0 and mirrored into
 * GameSet. Closing reverses the fade tween and, when it ends, hands the object to the game manager
 * for destruction. Destruction unloads any attached asset bundle.
 */
using UnityEngine;
namespace Game_42000116
{
    /// <summary>
    /// 帮助窗口
    /// </summary>
    public class UIHelp_42000116 : MonoBehaviour
    {
        public GameObject FishBG;
        public GameObject ControlBG;
        public UIButton UIBtn_Close;
        public UIToggle UIToggle_Control;
        public UIToggle UIToggle_Key;
        public UIToggle UIToggle_IsStartOpen;

        public AssetBundle assetBundle;
        void Start()
        {
            if (UIBtn_Close)
            {
                EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
            }
            if (UIToggle_Control)
            {
                EventDelegate.Set(UIToggle_Control.onChange, OnToggleControlChange);
            }
            if (UIToggle_Key)
            {
                EventDelegate.Set(UIToggle_Key.onChange, OnToggleFishChange);
            }
            if (UIToggle_IsStartOpen)
            {
                EventDelegate.Set(UIToggle_IsStartOpen.onChange, OnToggleStartOpenChange);
            }
            if (UIToggle_IsStartOpen)
            {
                // The toggle starts from the saved start-up preference held in GameSet.
                UIToggle_IsStartOpen.value = GameSet.IsOpenHelpOnStart;
            }
        }
        public void DestroyGameObject()
        {
            // Destruction goes through GameManager_42000116 rather than a direct Destroy call.
            GameManager_42000116.Instance.DestroyGameObject(gameObject);
        }
        public void OnBtnClosePress()
        {
            GetComponent<TweenAlpha>().PlayReverse();
            GetComponent<TweenAlpha>().SetOnFinished(DestroyGameObject);
        }

        void OnToggleControlChange()
        {
            if (UIToggle_Control.value)
            {
                ControlBG.SetActive(true);
            }
            else
            {
                ControlBG.SetActive(false);
            }
        }
        void OnToggleFishChange()
        {
            // UIToggle_Key controls FishBG, while UIToggle_Control controls ControlBG.
            if (UIToggle_Key.value)
            {
                FishBG.SetActive(true);
            }
            else
            {
                FishBG.SetActive(false);
            }
        }
        void OnToggleStartOpenChange()
        {
            // Writing both PlayerPrefs and the static flag keeps the stored setting and the
            // in-memory setting the same.
            PlayerPrefs.SetInt(GameSet.Key_IsOpenHelpOnStart, UIToggle_IsStartOpen.value ? 1 : 0);
            GameSet.IsOpenHelpOnStart = UIToggle_IsStartOpen.value;
        }

        void OnDestroy()
        {
            if (assetBundle)
            {
                assetBundle.Unload(true);

                assetBundle = null;
            }
        }
      
    }
}
