/*
 * Three-page help panel with previous and next buttons, plus prize-point highlights on page 1. The
 * current page index lives in mCurHelpPage. ShowHelpPage moves it by -1, 0 or +1 and enables or
 * disables the buttons at each end. ShowPrizePoint decodes packed bytes into a label group and a
 * point index and switches the matching pair of child labels.
 */
using UnityEngine;
using System;

/************** GameHelp.cs *************
*----游戏帮助----*
*游戏帮助页面脚本
* 
* 
*****************************************/
namespace Game_12101100{
    public class UIGameHelp : MonoBehaviour {
        public UIButton UIBtn_BackMain;		//返回主页面
        public UIButton UIBtn_NextPage;		//下一页
        public UIButton UIBtn_PrePage;		//上一页
        
        private int mCurHelpPage;			//当前页
        
        void Start () {
            EventDelegate.Set(UIBtn_BackMain.onClick, OnBtnBackMainPage);
            EventDelegate.Set(UIBtn_NextPage.onClick, OnBtnNextPage);
            EventDelegate.Set(UIBtn_PrePage.onClick, OnBtnPrePage);
            
            // Pages are children named Page_1 to Page_3; Start shows only the first.
            mCurHelpPage = 1;
            
            for (int i = 1; i <= 3; i++){
                GameObject Obj = this.gameObject.transform.Find("Page_" + i).gameObject;
                if (1 == i){
                    Obj.SetActive(true);
                }else{
                    Obj.SetActive(false);
                }
            }
        }
        
        void Update () {
            
        }
        
        // 显示游戏帮助
        void ShowHelpPage(int Inc)
        {
            // mCurHelpPage must stay between 1 and 3, because any other value names a child that
            // does not exist. Disabling Prev on page 1 and Next on page 3 keeps it in range.
            GameObject Obj = this.gameObject.transform.FindChild("Page_" + mCurHelpPage).gameObject;
            Obj.SetActive(false);
            
            mCurHelpPage += Inc;
            Obj = this.gameObject.transform.FindChild("Page_" + mCurHelpPage).gameObject;
            Obj.SetActive(true);
            
            // Inc 0, as used by ShowHelp, skips the button updates and only refreshes which page
            // is visible.
            if (0 > Inc){
                if (1 == mCurHelpPage){
                    UIBtn_PrePage.isEnabled = false;
                }
                if (false == UIBtn_NextPage.isEnabled){
                    UIBtn_NextPage.isEnabled = true;
                }
            }else if (0 < Inc){
                if (3 == mCurHelpPage){
                    UIBtn_NextPage.isEnabled = false;
                }
                if (false == UIBtn_PrePage.isEnabled){
                    UIBtn_PrePage.isEnabled = true;
                }
            }

            // Re-syncs all three pages so that only the current one stays active, whatever was
            // visible before.
            for (int i = 1; i <= 3; i++){
                GameObject Obj2 = this.gameObject.transform.Find("Page_" + i).gameObject;
                if (i == mCurHelpPage){
                    Obj2.SetActive(true);
                }else{
                    Obj2.SetActive(false);
                }
            }
        }
        
        public void ShowHelp(bool bShow = true)
        {
            gameObject.SetActive(bShow);
            if (bShow){
                // Goes back to page 1 if no page has been chosen yet. The Next button is only
                // enabled on pages before the last page.
                if (0 == mCurHelpPage){
                    mCurHelpPage = 1;
                }
                if (1 == mCurHelpPage){
                    UIBtn_PrePage.isEnabled = false;
                    UIBtn_NextPage.isEnabled = true;
                }else{
                    UIBtn_PrePage.isEnabled = true;
                    UIBtn_NextPage.isEnabled = (3 != mCurHelpPage);
                }
                
                // Shows the remembered page again, so reopening the panel returns to where the
                // player left off.
                ShowHelpPage(0);
            }
        }
        
        void OnBtnBackMainPage(){
            gameObject.SetActive(false);
        }

        //关闭帮助（GameMainView_12200100 开奖时调用）
        public void OnBtnCancelPress(){
            ShowHelp(false);
        }
        
        void OnBtnNextPage(){ 
            ShowHelpPage(1);
        }    

        void OnBtnPrePage(){
            ShowHelpPage(-1);
        } 
        
        void ShowPrizePointItem(byte AniIndex, byte PointIndex, bool bShow = true)
        {
            // Eleven label prefixes are indexed by AniIndex; entries 0 to 2 and entries 3 and 4
            // share a prefix, so those indices switch the same objects.
            string[] strData = new string[11] {"Label_JQ", "Label_JQ", "Label_JQ", 
                "Label_AK", "Label_AK", "Label_Ruyi", "Label_GW", "Label_Xi", "Label_King", "Label_Dragon", "Label_Coin"};
            
            if (AniIndex >= strData.Length)
            {
                return;
            }
            
            // Only point indices 2 to 5 have labels. Child "<prefix>_0_<n>" is shown when bShow is
            // false and "<prefix>_1_<n>" when it is true. The method returns early if the _0_
            // child is missing.
            if (PointIndex < 2 || PointIndex > 5)
            {
                Debug.Log("PointIndex == 0 && PointIndex > 4  PointIndex=" + PointIndex);
                return;
            }
            
            GameObject Obj = this.gameObject.transform.FindChild("Page_1").gameObject;
            
            Transform TransTemp = Obj.transform.FindChild(strData[AniIndex] + "_0_" + PointIndex);
            if (null != TransTemp)
            {
                TransTemp.gameObject.SetActive(!bShow);
            }else{
                return;
            }
            
            TransTemp = Obj.transform.FindChild(strData[AniIndex] + "_1_" + PointIndex);
            if (null != TransTemp)
            {
                TransTemp.gameObject.SetActive(bShow);
            }
        }
        
        /// <summary>
        /// Each byte packs the label index in its low nibble and the point index in its high
        /// nibble. Example: byte 53 gives AniIndex 5 ("Label_Ruyi") and Index 3, which turns on
        /// Label_Ruyi_1_3. iCount must not exceed PointData.Length.
        /// </summary>
        public void ShowPrizePoint(byte[] PointData, int iCount)
        {
            HidePrizePoint(); 
            for (int i = 0; i < iCount; i++)
            {
                byte AniIndex = (byte)(PointData[i] % 16);
                byte Index = (byte)(PointData[i] / 16);
                
                ShowPrizePointItem(AniIndex, Index, true);
            }
        }
        
        void HidePrizePoint()
        {
            // Resets all 11×4 combinations to their off state before the new points are applied.
            for (byte i = 0; i < 11; i++)
            {
                for (byte j = 2; j <= 5; j++)
                {
                    ShowPrizePointItem(i, j, false);
                }
            }
        }
    }
}
