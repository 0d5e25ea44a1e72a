/*
 * Manages a fixed row of card slot objects, either showing a whole list at once or dealing cards
 * one at a time. Start adds a UICardItem to every slot, and SetCardList and AddCardValue fetch
 * that component, so they need Start to have run first. mCardCount tracks how many slots are
 * filled.
 */
using UnityEngine;

public class UICardList : MonoBehaviour 
{
    public GameObject[] mCardList;

    [HideInInspector]
    public int mCardCount = 0;
	byte mFirstCardValue;

	// Use this for initialization
	void Start () 
    {
         
        for (int i = 0; i < mCardList.Length;i++ )
        {
            mCardList[i].AddComponent<UICardItem>();
        }
	}
	
    public void Init()
    {
        mCardCount = 0;
        HideCardList();
    }

   /// <summary>
   /// 显示卡牌
   /// </summary>
   /// <param name="bCardList">牌列表</param>
    public void SetCardList(byte[] bCardList)
    {
        int listNum = mCardList.Length;//玩家手牌数量
        int nCarNum = bCardList.Length;//有牌显示数量
        for (int i = 0; i < listNum; ++i)
        {
            if (i < nCarNum)
            {
                mCardList[i].GetComponent<UICardItem>().SetCardValue(bCardList[i]);
                mCardList[i].SetActive(true);
            }
            else
            {
                mCardList[i].SetActive(false);
            }
        }

        // The count takes the input length even when it exceeds the number of slots; AddCardValue
        // then adds nothing until Init resets the count.
        mCardCount = nCarNum;
    }

    //继续发一张牌 
    public void AddCardValue(byte bCardValue)
    {
        if (mCardCount < mCardList.Length)
        {
            //第一张用暗牌
            if (mCardCount == 0)
            {
                // Only the first dealt card is hidden: its real value goes to mFirstCardValue, and
                // the slot gets 0, which UICardItem draws as 0_0.
                mFirstCardValue = bCardValue; 
                bCardValue = 0;
            }

            mCardList[mCardCount].GetComponent<UICardItem>().SetCardValue(bCardValue);
            mCardList[mCardCount].SetActive(true);

            mCardCount++;
        }
    }

    //隐藏所有的牌
    public void HideCardList()
    {
        for (int i = 0; i < mCardList.Length; i++)
        {
            mCardList[i].SetActive(false);
        }
    }

    //返回牌的数量
    public int GetCardCount()
    {
        return mCardCount;
    }
    
}
