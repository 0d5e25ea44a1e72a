/*
 * Card helpers where each card's face value is its low four bits (card & 15). The methods sort and
 * compare cards by that value, remove values that occur only once, and search a hand for
 * straights, consecutive pairs, a matching triple and a pair. Each search writes into an array the
 * caller supplies, sets a ref count, and returns 1 on success or 0 on failure.
 * find_of_pair_straight runs ClearUpSingleCard and then find_of_straight, so it rewrites the
 * caller's CardList in place.
 */
using System;
using System.Collections.Generic;
public class CardParse
{
    //牌的数值
    public static int GetCardValue(int card) { return card & 15; }
    //牌的排序规则--权值  ，数值大的靠右 //从小到大;
    public static bool sortrule(int a, int b)
    {
        // True only when a's value is strictly lower, so equal values give false.
        return CardParse.GetCardValue(a) < CardParse.GetCardValue(b);
    }
    //返回权值
    public static int GetEstimatedValue(byte[] CardList, int CardCount)
    {
        int Value = 0;
        for (int i = 0; i < CardCount; i++)
        {
            // A plain sum of face values with no weighting; for example, values 3, 5 and 1 give 9.
            Value += ((int)CardParse.GetCardValue(CardList[i]));
        }
        return Value;
    }
    //比较大小
    public static bool compareCard(byte Card1, byte Card2)
    {
        // The index in this table is the rank: 2 is lowest, 13 is at index 11, 1 ranks above 13,
        // and 14 and 15 are highest. A value missing from the table, such as 0, keeps rank 0 and
        // ties with 2.
        int[] real_value = { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 1, 14, 15 };
        int value1 = GetCardValue(Card1);
        int value2 = GetCardValue(Card2);
        int rank1 = 0;
        int rank2 = 0;
        for (int i = 0; i < real_value.Length; i++)
        {
            if (value1 == real_value[i])
            {
                rank1 = i;
            }
            if (value2 == real_value[i])
            {
                rank2 = i;
            }
        }
        // For example, a value of 1 (rank 12) beats 13 (rank 11); equal ranks give false.
        return rank1 > rank2;
    }

    //清理单牌
    public static void ClearUpSingleCard(byte[] CardList, ref int CardCount)
    {
        int temp = 0;
		// Each card is counted against the whole list, itself included, so a count of 1 means its
		// value is unique and the card is set to 0.
		for (int i = 0; i < CardCount; i++)
		{
			for (int j = 0; j < CardCount; j++)
			{
				if (GetCardValue(CardList[i]) == GetCardValue(CardList[j]))
				{
					temp++;
				}
			}
			if (temp == 1)
			{
				CardList[i] = 0;
			}
			temp = 0;
		}
		// A second pass keeps the nonzero bytes in their original order, so zero works as the
		// removal marker.
		List<byte> CardOutList = new List<byte>();
		for (int i = 0; i < CardCount; i++)
		{
			if (CardList[i] != 0)
			{
				CardOutList.Add(CardList[i]);
			}
		}
		// Only the first CardCount slots are cleared before the kept cards are packed to the
		// front. For example, values 3,3,5,7,7 become 3,3,7,7 with a count of 4.
		System.Array.Clear(CardList,0,CardCount);
		CardCount = CardOutList.Count;
		for (int i = 0; i < CardCount; i++)
		{
			CardList[i] = CardOutList[i];
		}
    }
    //寻找顺子
    //参数:
    //CardList:牌列表
    //iCardCount:牌数量
    //OutCardResult:储存寻找到的牌列表
    //OutCardCount:储存寻找到的牌的数量
    //lessCardCount:顺子至少牌的数量
    public static int find_of_straight(byte[] CardList, int iCardCount, byte[] OutCardResult, ref int OutCardCount, int lessCardCount)
    {
        bool bHaveSame = false;
        List<int> CardListTemp = new List<int>();

        // Builds one card per distinct value, skipping values 1, 14 and 15; the first card seen
        // for each value is the one kept.
        for (int i = 0; i < iCardCount; i++)
        {
            if (GetCardValue(CardList[i]) == 1 || GetCardValue(CardList[i]) >= 14)	//过滤掉1和大小王
            {
                continue;
            }
            foreach (int card in CardListTemp)
            {
                if (GetCardValue(card) == GetCardValue(CardList[i]))
                {
                    bHaveSame = true;
                    break;
                }
            }
            if (!bHaveSame)
            {
                CardListTemp.Add(CardList[i]);
            }
            bHaveSame = false;
        }
        //最后再排一次序
        CardListTemp.Sort(delegate (int a, int b) { return GetCardValue(a).CompareTo(GetCardValue(b)); });
        //尾部附加0
        CardListTemp.Add(0);
        //开始查找
        int Count = 0;
        int OutCount = 0;	//顺子结果的下标迭代
        // The loop stops before the appended 0, so the last real value always reaches the else
        // branch and closes its run.
        for (int i = 0; i < CardListTemp.Count - 1; i++)
        {
            // A gap of exactly 1 extends the current run. For example, values 3,4,5,7 with
            // lessCardCount 3: 3→4 and 4→5 extend, then 5→7 closes a run of 3, which is returned.
            if (GetCardValue(CardListTemp[i + 1]) - GetCardValue(CardListTemp[i]) == 1)
            {
                //如果是平连续的
                Count++;
                OutCardResult[OutCount++] = (byte)CardListTemp[i];
            }
            else
            {
                Count++;	//最后一个数没算
                OutCardResult[OutCount++] = (byte)CardListTemp[i];
                // The first run long enough wins at its full length, so the lowest qualifying
                // straight is returned.
                if (Count >= lessCardCount)	//找到顺子
                {
                    break;
                }
                //否则清除查找记录
                Count = 0;
                OutCount = 0;
            }

        }
        OutCardCount = Count;
        if (Count >= lessCardCount)
        {
            return 1;
        }
        else
        {
            // On failure the first iCardCount output slots are cleared and the count is reset.
            System.Array.Clear(OutCardResult, 0, iCardCount);
            OutCardCount = 0;
            return 0;
        }
    }
    
    
    //寻找三带几
    public static int find_of_three_sequence(byte[] CardList, int iCardCount, byte UpCard, byte[] myCardList, int iMyCardCount, byte[] OutCardResult, ref int OutCardCount,bool bCanOutCard)
    {
        // Returns 0 for groups outside 3 to 5 cards, for a hand smaller than the group, or when
        // bCanOutCard is false.
        if (iCardCount < 3 || iCardCount > 5 || iMyCardCount < iCardCount || !bCanOutCard) { return 0; }
        int iTempCardCount = 0;
        List<int> CardListTemp = new List<int>();
        List<int> CardListTempOther = new List<int>();	//其它牌值(如果是单牌,不是三同牌型)
        //获取所给牌里面的数量为3的牌列表
        for (int i = 0; i < iCardCount; i++)
        {
            // Splits the given cards into those matching the first card's value and the rest, so
            // the triple can be found whether it comes first or not.
            if (GetCardValue(CardList[0]) == GetCardValue(CardList[i]))
            {
                CardListTemp.Add(CardList[i]);
            }
            else
            {
                CardListTempOther.Add(CardList[i]);
            }
        }
        // When either part holds exactly three cards, a triple of value 1 is rejected, and so is
        // an UpCard whose value is lower than the triple's, unless UpCard is 1.
        if (CardListTemp.Count == 3)
        {
            //不存在三个A
            if (GetCardValue(CardListTemp[0]) == 1)
            {
                return 0;
            }
            //比较两副三同牌型大小
            if (GetCardValue(UpCard) < GetCardValue(CardListTemp[0]) && GetCardValue(UpCard) != 1)
            {
                return 0;
            }
        }
        else if (CardListTempOther.Count == 3)
        {
            //不存在三个A
            if (GetCardValue(CardListTempOther[0]) == 1)
            {
                return 0;
            }
            //比较两副三同牌型大小
            if (GetCardValue(UpCard) < GetCardValue(CardListTempOther[0]) && GetCardValue(UpCard) != 1)
            {
                return 0;
            }
        }

        //在我的牌中查找大于该牌的牌型
        for (int i = 0; i < iMyCardCount; i++)
        {
            // Collects the first three hand cards whose value equals UpCard's; a value higher than
            // UpCard's does not match.
            if (GetCardValue(UpCard) == GetCardValue(myCardList[i]))
            {
                OutCardResult[iTempCardCount++] = myCardList[i];
                if (iTempCardCount == 3) break;
            }
        }
        OutCardCount = iTempCardCount;
        if (iTempCardCount == 3)
        {
            return 1;
        }
        //否则就是没找到
        OutCardCount = 0;
        System.Array.Clear(OutCardResult, 0, iCardCount);
        return 0;

    }
    //寻找连对
    public static int find_of_pair_straight(byte[] CardList, int iCardCount, byte[] OutCardResult, ref int OutCardCount, int lessCardCount)
    {
        // This compacts the caller's CardList in place; the ref updates only this method's own
        // copy of iCardCount.
        ClearUpSingleCard(CardList, ref iCardCount);	//清理单牌
        // Runs the straight search on values that appear at least twice, so each value found can
        // supply a pair.
        int iRet = find_of_straight(CardList, iCardCount, OutCardResult, ref OutCardCount, lessCardCount);
        if (iRet == 0)	//没有找到顺子
        {
            return 0;
        }
        List<byte> CardListTemp = new List<byte>();
        int temp_counter = 0;
        // For each straight value, takes the first two matching hand cards. For example,
        // 4,4,4,5,5,6,6 with lessCardCount 3 gives 4,4,5,5,6,6 and a count of 6.
        for(int j=0;j<OutCardCount;j++)
        {
            for (int i = 0; i < iCardCount; i++)
            {
                if (GetCardValue(OutCardResult[j]) == GetCardValue(CardList[i]))
                {
                    temp_counter++;
                    if (temp_counter <= 2)
                    {
                        CardListTemp.Add(CardList[i]);
                    }
                }
            }
            temp_counter = 0;
        }
        // The output is rewritten with twice the straight's length, so the array must hold that
        // many.
        System.Array.Clear(OutCardResult, 0, OutCardCount);

        for (int i = 0; i < CardListTemp.Count; i++)
        {
            OutCardResult[i] = CardListTemp[i];
        }
        OutCardCount = CardListTemp.Count;
        return 1;
    }
    //寻找一个对子
    public static int find_of_pairs(byte[] myCardList, int iMyCardCount, byte UpCard, byte[] OutCardResult, ref int OutCardCount)
    {
        int iTempCardCount = 0;
        for (int i = 0; i < iMyCardCount; i++)
        {
            // For an ordinary value, the first two hand cards with UpCard's value form the pair.
            if (GetCardValue(UpCard) == GetCardValue(myCardList[i]) && GetCardValue(UpCard) != 14 && GetCardValue(UpCard) != 15)
            {
                OutCardResult[iTempCardCount++] = myCardList[i];
                if (iTempCardCount == 2)
                {
                    break;
                }
            }
            else if (GetCardValue(UpCard) == 14)
            {
                // When UpCard is 14 or 15, any two cards of value 14 or 15 form the pair.
                if (GetCardValue(myCardList[i]) == 14 || GetCardValue(myCardList[i]) == 15)
                {
                    OutCardResult[iTempCardCount++] = myCardList[i];
                    if (iTempCardCount == 2)
                    {
                        break;
                    }
                    else continue;
                }
            }
            else if (GetCardValue(UpCard) == 15)
            {
                if (GetCardValue(myCardList[i]) == 14 || GetCardValue(myCardList[i]) == 15)
                {
                    OutCardResult[iTempCardCount++] = myCardList[i];
                    if (iTempCardCount == 2)
                    {
                        break;
                    }
                }
            }
        }
        if (iTempCardCount == 2)
        {
            OutCardCount = iTempCardCount;
        }
        else
        {
            // On failure the two output slots are zeroed and the count is reset.
            System.Array.Clear(OutCardResult, 0, 2);
            OutCardCount = 0;
        }
        return iTempCardCount == 2 ? 1 : 0;
    }
} 
