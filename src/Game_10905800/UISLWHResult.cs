/*
 * Builds the settlement panel from a result message. It makes one multiplier string for the extra
 * result slot (12 + chZXHIndex) and a second one for the winning slots. The second string covers
 * every slot in the winning animal group when nAnimalLight is non-negative, and every slot of the
 * winning color when nColorLight is non-negative. When neither light is set, it is a single prize
 * multiplier scaled by nChunYuBase. Any multiplier whose slot in CurMyBet holds no bet is wrapped
 * in a blue NGUI color tag. GetResultIterm creates the two rows on demand, and DestroyGameObj
 * removes them along with the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

#region 生禽五行结算界面
namespace Game_10905800
{
    public class UISLWHResult : MonoBehaviour
    {
        public UILabel UILbl_Score;
		public UITable UITbl_Result;

		public GameObject Obj_iterm;
        private List<UIResultIterm> listIterm = new List<UIResultIterm>();

		public void Init(GameAccounts Accounts,ref byte[] Base, ref long[] CurMyBet,int nScore)
		{
			// The prize index packs animal and color as animal*3 + color, so index 7 gives animal
			// 2 and color 1.
			int nPriseIndex = Accounts.chPriseIndex;
			int nAnimal = nPriseIndex / 3;
			int nColor = nPriseIndex % 3;

			string sMoney = string.Empty;
			if ( 0 <= Accounts.nAnimalLight )
			{
				// Slots 0 to 11 form four groups of three, so i/3 picks the animal group.
				for(int i =0; i<12; i++)
				{
					if ( i/3 == nAnimal )
					{
						if ( 0 < CurMyBet[i] )
						{
							sMoney += "*"+Base[i]+" ";
						}
						else
						{
							// The [009cff]...[-] tag is NGUI color markup, used here for slots the
							// player did not bet on.
							sMoney += "[009cff]*"+Base[i]+"[-] ";
						}
					}
				}
			}
			if ( 0 <= Accounts.nColorLight )
			{
				for(int i =0; i<12; i++)
				{
					// i%3 selects the same color position within every animal group, for example
					// color 1 gives slots 1, 4, 7 and 10.
					if ( i%3 == nColor )
					{
						if ( 0 < CurMyBet[i] )
						{
							sMoney += "*"+Base[i]+" ";
						}
						else
						{
							sMoney += "[009cff]*"+Base[i]+"[-] ";
						}
					}
				}
			}
			// With no animal or color light, the accumulated string is replaced rather than
			// appended to.
			if ( Accounts.nAnimalLight < 0
			    && Accounts.nColorLight < 0 )
			{
				if ( 0 < CurMyBet[nPriseIndex] )
				{
					sMoney = "*"+(Base[nPriseIndex] * Accounts.nChunYuBase);
				}
				else
				{
					sMoney = "[009cff]*"+(Base[nPriseIndex] * Accounts.nChunYuBase)+"[-]";
				}
			}
			int nResult = Accounts.chZXHIndex;
			string szResult = string.Empty;
			// The result entries sit after the 12 animal-color slots, so result 2 reads Base[14]
			// and CurMyBet[14].
			if ( 0 < CurMyBet[12+nResult] )
			{
				szResult = "*"+Base[12+nResult];
			}
			else
			{
				szResult = "[009cff]*"+Base[12+nResult]+"[-]";
			}
			SLWHResultIterm iterm = new SLWHResultIterm(szResult,nResult,-1,4,-1,-1);
			GetResultIterm(0).Init(iterm);

			// The same item object is re-initialised for the second row after the first row has
			// been given it.
			iterm.Init(sMoney,-1,nAnimal,nColor,Accounts.nAnimalLight,Accounts.nColorLight);
			GetResultIterm(1).Init(iterm);
			UILbl_Score.text = nScore.ToString();
		}

        /// <summary>
        /// Returns the cached row, or clones Obj_iterm under the table with its local transform
        /// reset and adds it; callers ask for index 0 before index 1.
        /// </summary>
        private UIResultIterm GetResultIterm(int nIndex)
        {
            if (nIndex < listIterm.Count)
            {
                return listIterm[nIndex];
            }

            GameObject ObjIterm = Instantiate(Obj_iterm) as GameObject;
            ObjIterm.transform.parent = UITbl_Result.transform;
            ObjIterm.transform.localPosition = Vector3.zero;
            ObjIterm.transform.localScale = Vector3.one;
            ObjIterm.SetActive(true);
            UITbl_Result.repositionNow = true;


            UIResultIterm uiIterm = ObjIterm.GetComponent<UIResultIterm>();
            listIterm.Add(uiIterm);

            UITbl_Result.Reposition();


            return uiIterm;
        }
        public void DestroyGameObj()
        {
            for (int i = 0; i < listIterm.Count; i++)
            {
                GameManager_10905800.Instance.DestroyGameObject(listIterm[i].gameObject);
                listIterm.RemoveAt(i);
            }
            listIterm.Clear();
            // The panel itself is destroyed through the game manager after its rows.
            GameManager_10905800.Instance.DestroyGameObject(this.gameObject);
        }
    }
}
#endregion
