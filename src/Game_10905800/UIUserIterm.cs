/*
 * Shows one user row on the admin panel: user ID, display name, money, winnings and one label per
 * bet slot. nDeskStation identifies the row for later single-slot bet updates. The parameterless
 * UpdateIterm hides the row and sets its station to 0.
 */
#region 超级管理界面用户信息
using System.Collections.Generic;
using UnityEngine;

namespace Game_10905800
{
    public class UIUserIterm : MonoBehaviour
    {
        public UILabel[] Labl_UserInfo;
        public UILabel[] Labl_BetInfo;
        public int nDeskStation;
        public void UpdateIterm(UserBetIterm iterm)
        {
            nDeskStation = iterm.mDeskStation;

            List<GameUser> listUser = new List<GameUser>();
            // The list searched here is newly created and empty, so the name label falls back to
            // the user ID.
            GameUser obj = listUser.Find(delegate(GameUser item) { return (long)item.uiUserID== iterm.mUserID; });
            Labl_UserInfo[0].text = iterm.mUserID.ToString();
	        Labl_UserInfo[1].text = null != obj?obj.szNickName:iterm.mUserID.ToString();
	        Labl_UserInfo[2].text = iterm.mUserMoney.ToString();
            Labl_UserInfo[3].text = iterm.mWinMoney.ToString();

            // Labl_BetInfo must have at least as many labels as mUserBet has entries.
            for (int i = 0; i<iterm.mUserBet.Length;i++)
            {
                Labl_BetInfo[i].text = iterm.mUserBet[i].ToString();
            }
            gameObject.SetActive(true);
        }
        public void UpdateIterm()
        {
            nDeskStation = 0;
            gameObject.SetActive(false); 
        }
        public void UpdateBetMoney(int nIndex,int nMoney)
        {
            // nIndex must be a valid label index, since it is not range-checked.
            Labl_BetInfo[nIndex].text = nMoney.ToString();
        }
    }    
}
#endregion
