/*
 * Runs the admin control panel. When Confirm is pressed, it reads each toggle group into a
 * SupperTag: color and animal are packed into mPrize the same way as the prize index, one group
 * sets mRrp, and three groups set mDSY, mDSX and mCY to Cancel, Open_SJ or Open. The desk station
 * and mRet are also filled in. Independently, UpdateIterm shows one UIUserIterm row per bet entry,
 * creating rows lazily with GetUserIterm. It hides any surplus rows and then shows the panel.
 * UpdateUserBet later patches one bet label, finding the row by its desk station.
 */
#region 超级管理界面
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game_10905800
{
    public class UISuperManager : MonoBehaviour
    {
        public UIButton Btn_Confirm;
        public UIButton Btn_Close;

        public UIButton Btn_Down;
        public UIButton Btn_Up;

        public GameObject Obj_Iterm;
        public GameObject Obj_Grid;

        public UIToggle Toggle_R;
        public UIToggle Toggle_G;
        public UIToggle Toggle_Y;

        public UIToggle Toggle_Lion;
        public UIToggle Toggle_Panda;
        public UIToggle Toggle_Monkey;
        public UIToggle Toggle_Rabit;

        public UIToggle Toggle_Z;
        public UIToggle Toggle_H;
        public UIToggle Toggle_X;

        public UIToggle Toggle_DSY_Cancel;
        public UIToggle Toggle_DSY_SJ;
        public UIToggle Toggle_DSY_Kai;

        public UIToggle Toggle_DSX_Cancel;
        public UIToggle Toggle_DSX_SJ;
        public UIToggle Toggle_DSX_Kai;

        public UIToggle Toggle_CY_Cancel;
        public UIToggle Toggle_CY_SJ;
        public UIToggle Toggle_CY_Kai;
        [HideInInspector]
        public List<UIUserIterm> mListIterm = new List<UIUserIterm>();

        private void Start()
        {
            // Close only deactivates the panel and does not rebuild anything, so the rows created
            // earlier are kept for the next UpdateIterm.
            EventDelegate.Set(Btn_Confirm.onClick, OnConfirmBtnPress);
            EventDelegate.Set(Btn_Close.onClick, OnCloseBtnPress);
        }
        private void OnCloseBtnPress()
        {
            gameObject.SetActive(false);
        }
        private void OnConfirmBtnPress()
        {
            SupperTag Control = new SupperTag();
            // In each three-way group the first two toggles are checked in order and the last
            // choice is the fallback, so Yellow is chosen whenever neither Red nor Green is on.
            int nColor = 0;
            if (Toggle_R.value)
            {
                nColor = (int)ColorLayer.Red;
            }
            else if (Toggle_G.value)
            {
                nColor = (int)ColorLayer.Green;                
            }
            else 
            {
                nColor = (int)ColorLayer.Yellow; 
            }
             // Unlike color, the animal has no fallback toggle, so it stays 0 when none of the
             // four animal toggles is on.
             int nIndex = 0;
            if (Toggle_Lion.value)
            {
                nIndex =(int)AnimalIndex_SLWH.Lion;                
            }
            else if (Toggle_Panda.value)
            {
                nIndex = (int)AnimalIndex_SLWH.Panda;                 
            }
            else if (Toggle_Monkey.value)
            {
                nIndex = (int)AnimalIndex_SLWH.Monkey;                
            }
            else if (Toggle_Rabit.value)
            {
                nIndex = (int)AnimalIndex_SLWH.Rabit;
            }
            // This uses the same packing as the prize index: an animal value of 2 with a color
            // value of 1 gives 7.
            Control.Control.mPrize = nIndex*3 + nColor;


            if (Toggle_Z.value)
            {
                Control.Control.mRrp = (int)ZXHIndex.Jin;
            }
            else if (Toggle_H.value)
            {
                Control.Control.mRrp = (int)ZXHIndex.Huo;
            }
            else
            {
                Control.Control.mRrp = (int)ZXHIndex.Shui;
            }


            // The DSY, DSX and CY groups map to Manage_Cancel, Manage_Open_SJ or Manage_Open in
            // that priority, with Open as the fallback.
            if (Toggle_DSY_Cancel.value)
            {
                Control.Control.mDSY = (int)State.Manage_Cancel;
            }
            else if (Toggle_DSY_SJ.value)
            {
                Control.Control.mDSY = (int)State.Manage_Open_SJ;
            }
            else
            {
                Control.Control.mDSY = (int)State.Manage_Open;
            }
            if (Toggle_DSX_Cancel.value)
            {
                Control.Control.mDSX = (int)State.Manage_Cancel;
            }
            else if (Toggle_DSX_SJ.value)
            {
                Control.Control.mDSX = (int)State.Manage_Open_SJ;
            }
            else
            {
                Control.Control.mDSX = (int)State.Manage_Open;
            }


            if (Toggle_CY_Cancel.value)
            {
                Control.Control.mCY = (int)State.Manage_Cancel;
            }
            else if (Toggle_CY_SJ.value)
            {
                Control.Control.mCY = (int)State.Manage_Open_SJ;
            }
            else
            {
                Control.Control.mCY = (int)State.Manage_Open;
            }
            // The command is stamped with the current player's own desk station and a zero return
            // code.
            Control.mDeskStation = GameManager_10905800.Instance.MyUserInfo.iDeskStation;
            Control.mRet = 0;
        }
        /// <summary>
        /// Cached rows are returned directly. Otherwise Obj_Iterm is cloned into the grid, the grid
        /// is repositioned, and the clone is named "iterm" plus its index, so requests must come in
        /// increasing index order.
        /// </summary>
        private UIUserIterm GetUserIterm(int nIndex)
        {
            if (nIndex < mListIterm.Count)
            {
                return mListIterm[nIndex];
            }

            GameObject ObjIterm = Instantiate(Obj_Iterm) as GameObject;
            ObjIterm.transform.parent = Obj_Grid.transform;
            ObjIterm.transform.localPosition = Vector3.zero;
            ObjIterm.transform.localScale = Vector3.one;
            Obj_Grid.GetComponent<UIGrid>().Reposition();
            ObjIterm.name = "iterm" + nIndex;

            UIUserIterm uiIterm = ObjIterm.GetComponent<UIUserIterm>();
            mListIterm.Add(uiIterm);

            return uiIterm;
        }
        public void UpdateIterm(List<UserBetIterm> mListBetInfo)
        {
            // Row i shows bet entry i, so rows beyond the list length are created only as needed.
            for(int i =0; i<mListBetInfo.Count; i++)
            {
                GetUserIterm(i).UpdateIterm(mListBetInfo[i]);
            }

            // Rows left over from a longer earlier list are hidden, and their desk station is
            // cleared to 0.
            for(int i = mListBetInfo.Count; i<mListIterm.Count; i++)
            {
                GetUserIterm(i).UpdateIterm();
            }
            gameObject.SetActive(true);
        }
        public void UpdateUserBet(int nDeskStation,int nIndex,int nUserMoney)
        {
            // Only existing rows are scanned, so GetUserIterm never creates one here; just the
            // first row whose station matches is updated.
            for(int i =0;i < mListIterm.Count; i++)
            {
                UIUserIterm iterm = GetUserIterm(i);
                if ( iterm.nDeskStation == nDeskStation )
                {
                    iterm.UpdateBetMoney(nIndex,nUserMoney);
                    break;
                }
            }
        }
    }
}
#endregion
