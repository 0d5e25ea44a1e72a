/*
 * Help panel whose close and back-close buttons both destroy it at once, with no fade.
 */
using UnityEngine;
using Game_Fish;

namespace Game_42000106
{
    public class UIHelp_42000106 : MonoBehaviour
    {
        public UIButton UIBtn_Close;
        public UIButton UIBtn_BackClose;
        public UIButton UIBtn_ExiGame;   
        // Use this for initialization
        void Start()
        {
            // Each button is optional, and unassigned ones are skipped.
            if (UIBtn_Close)
            {
                EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
            }
            if (UIBtn_BackClose)
            {
                EventDelegate.Set(UIBtn_BackClose.onClick, OnBtnClosePress);
            }
            if (UIBtn_ExiGame)
            {
                EventDelegate.Set(UIBtn_ExiGame.onClick, OnBtnExiGamePress);
            }

        }

        /// <summary>
        /// Public, so other code can close the panel the same way.
        /// </summary>
        public void OnBtnClosePress()
        {
            Destroy(this.gameObject);
        }

        void OnBtnExiGamePress()
        { 
            
        }
    }
}
