/*
 * Pages through help screens that are child objects named Page_1 to Page_N, where N is PageCount.
 * Start wires the back, next and previous buttons, shows only page 1, and disables the previous
 * button. Next and previous call ShowHelpPage with +1 or -1, which moves the current page index,
 * updates the buttons at either end, and then leaves only the current page active. The back button
 * destroys the whole panel.
 */
using UnityEngine;


namespace Game_12300100
{
    public class GameUIHelp_12300100 : MonoBehaviour
    {
        #region Public Data

        public UIButton	UIBtn_BackMain;
        public UIButton	UIBtn_NextPage;
        public UIButton	UIBtn_PrePage;

        #endregion

        #region Private Data

        // ********************** Private Attribute ****************
        private int mCurHelpPage = 0;
        /// <summary>
        /// Must match the number of Page_ children. Each lookup calls .gameObject on the result of
        /// Transform.Find, which throws when a child is missing.
        /// </summary>
        public int PageCount = 5;

        #endregion

        private void Start()
        {
            //Btn
            EventDelegate.Set(UIBtn_BackMain.onClick, OnBtnBackMainPage);
            EventDelegate.Set(UIBtn_NextPage.onClick, OnBtnNextPage);
            EventDelegate.Set(UIBtn_PrePage.onClick, OnBtnPrePage); 

            int Index = 1;
            for (; Index <= PageCount; ++Index)
            {
                GameObject HelpPage = gameObject.transform.Find("Page_" + Index).gameObject;
                if (Index == 1)
                {
                    HelpPage.SetActive(true);
                }
                else
                {
                    HelpPage.SetActive(false);
                }
            }
            gameObject.SetActive(true);
            if (mCurHelpPage == 0)
                mCurHelpPage = 1;
            if (mCurHelpPage == 1)
            {
                // With the index at 1, the previous button starts disabled and the next button
                // enabled.
                UIBtn_PrePage.isEnabled = false;
                UIBtn_NextPage.isEnabled = true;
            }
            else
            {
                UIBtn_PrePage.isEnabled = true;
                UIBtn_NextPage.isEnabled = false;
            }
            // Inc 0 moves no page and changes no button; only the final loop runs, which re-syncs
            // the visible page.
            ShowHelpPage(0);
        }


        #region Private Functions

        private void ShowHelpPage(int Inc)
        {
            // Example: on page 2 with Inc -1, Page_2 is hidden, Page_1 is shown, previous is
            // disabled and next is enabled.
            GameObject HelpPage = gameObject.transform.FindChild("Page_" + mCurHelpPage).gameObject;
            HelpPage.SetActive(false);

            mCurHelpPage += Inc;
            HelpPage = gameObject.transform.FindChild("Page_" + mCurHelpPage).gameObject;
            HelpPage.SetActive(true);

            // The index is not clamped here; it stays within 1 to PageCount only because the
            // button at each end is disabled.
            if (Inc < 0)
            {
                if (mCurHelpPage == 1)
                    UIBtn_PrePage.isEnabled = false;
                if (!UIBtn_NextPage.isEnabled)
                    UIBtn_NextPage.isEnabled = true;
            }
            else if (Inc > 0)
            {
                if (mCurHelpPage == PageCount)
                    UIBtn_NextPage.isEnabled = false;
                if (!UIBtn_PrePage.isEnabled)
                    UIBtn_PrePage.isEnabled = true;
            }

            // This loop leaves exactly the current page active, whatever the single toggles above
            // did.
            int Index = 1;
            for (; Index <= PageCount; ++Index)
            {
                HelpPage = gameObject.transform.Find("Page_" + Index).gameObject;
                if (Index == mCurHelpPage)
                {
                    HelpPage.SetActive(true);
                }
                else
                {
                    HelpPage.SetActive(false);
                }
            }
        }

        private void OnBtnBackMainPage()
        {
            // Destroying the panel removes every page with it, and the help screen must be created
            // again to be shown.
            Destroy(gameObject);
        }

        private void OnBtnNextPage()
        {
            ShowHelpPage(+1);
        }

        private void OnBtnPrePage()
        {
            ShowHelpPage(-1);
        }

        private void OnDestory()
        {
            // Asks Unity to release assets that nothing references any more.
            Resources.UnloadUnusedAssets();
        }
        #endregion
    }
}
