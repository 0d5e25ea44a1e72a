/*
 * Implements static card-game rules for cards packed into one byte: the low nibble plus one is the
 * face number, the high nibble is the suit, and 0x4E and 0x4F are treated as the two jokers. Most
 * checks first turn a hand into per-rank counts from GetCardBulk in an 18-slot array and then test
 * the pattern of those counts. GetCardShape maps a play to a numeric shape code, and CanOutCard
 * compares two plays by those codes and then by rank. AutoOutCard picks a reply by calling
 * TackOutCardMoreThanLast, whose extractors copy candidate cards into caller-supplied buffers
 * while working on 54-slot scratch copies of the hand, and it keeps the pick only if CanOutCard
 * accepts it. The one piece of shared state is the static sort style, which SetSortCardStyle
 * writes and which SortCard reads on every sort that is not a system sort.
 */
using System;
using UnityEngine;

public class CUpGradeGameLogic
{
    /// <summary>
    /// Shared sort style read by SortCard after its rank sort: 1 regroups cards by how many share a
    /// rank, 2 hands the list to SortCardByKind, and any other value keeps the plain descending
    /// order. Because it is static, one setting applies to every caller until it is changed again.
    /// </summary>
    public static byte m_bSortCardStyle = 0;
    public static byte GetCardNum(byte iCard)
    {
        // The face number is the low nibble plus one, so 0x1C gives 13 and a byte whose low nibble
        // is 0 gives 1. The suit bits play no part in the result.
        return (byte)((iCard & 0x0F) + 1);
    }   /// <summary>
    /// 获得花色
    /// </summary>
    /// <param name="iCard"></param>
    /// <returns></returns>
    public static byte GetCardHuaKind(byte iCard)
    {
        // Only the high nibble is kept, so suits come back as multiples of 16 (0x00, 0x10, 0x20,
        // 0x30 are the values TackOutStraightFlush walks), and both jokers come back as 0x40.
        return (byte)(iCard & 0xf0);
    }   /// <summary>
         /// 设置排序方式
         /// </summary>
         /// <param name="SortCardStyle"></param>
    public static void SetSortCardStyle(byte SortCardStyle)
    {
        // Takes effect on the next SortCard call that is not a system sort; sorts already done are
        // not redone.
        m_bSortCardStyle = SortCardStyle;
    }   /// <summary>
        /// 获得排序方式
        /// </summary>
    public static byte GetSortCardStyle()
    {
        return m_bSortCardStyle;
    }   /// <summary>
        /// 获得牌的属性
        /// </summary>
    public static byte GetCardBulk(byte iCard, bool bExtVal = false)
    {
        ////大小怪特殊处理
        if (iCard == 0x4E || iCard == 0x4F)
        {
            // Jokers get fixed values above every other card: 0x4E gives 78 - 62 = 16 and 0x4F
            // gives 17 in plain mode, and 64 and 65 in extended mode, so the two jokers never
            // share a rank.
            return (byte)(bExtVal ? (iCard - 14) : (iCard - 62));
        }

        byte iCardNum = GetCardNum(iCard);
        // In plain mode the result for an ordinary card is just its face number (3 to 14), with 2s
        // at 15 and jokers at 16 and 17, which is why every rank-count array in this class has 18
        // slots. Extended mode returns the suit index plus four times the face number so that each
        // card gets its own value: face 7 in suit 0x20 gives 2 + 28 = 30, and faces 3 to 14 fall
        // in 12..59.
        byte iCardPoint = GetCardHuaKind(iCard);

        //2是最大的牌
        if (iCardNum == 2)
        {
            // A 2 outranks every other face number: plain mode gives 15, and extended mode gives
            // 60 to 63, the suit index added to 60, so 2s sit above the ace values but below the
            // jokers' 64 and 65.
            return bExtVal ? (byte)((iCardPoint >> 4) + 60) : (byte)15;
        }

        //常规处理
        return (byte)(bExtVal ? ((iCardPoint >> 4) + iCardNum * 4) : iCardNum);
    }   /// <summary>
        /// 根据序号获得牌值
        /// </summary>
    public static byte GetCardByValue(int Value)
    {
        // Value indexes this 55-entry table directly, so a Value outside 0..54 throws
        // IndexOutOfRangeException; the array is rebuilt on every call.
        byte[] cardValues = new byte[] { 0, 1, 17, 33, 49, 2, 18, 34, 50, 3, 19, 35, 51, 4, 20, 36, 52, 5, 21, 37, 53, 6, 22, 38, 54, 7, 23, 39, 55, 8, 24, 40, 56, 9, 25, 41, 57, 10, 26, 42, 58, 11, 27, 43, 59, 12, 28, 44, 60, 13, 29, 45, 61, 78, 79 };
        return cardValues[Value];
    }   /// <summary>
        /// 排序
        /// </summary>
    public static bool SortCard(byte[] iCardList, byte[] bUp, byte iCardCount, bool bSysSort = false)
    {
        // Bubble-sorts the first iCardCount cards into descending extended value, which puts cards
        // of the same face number next to each other, ordered by suit. When bUp is given it is a
        // per-card flag array that is swapped in step with the cards and normalized to 0 or 1 as
        // it moves. The return value is false only for an empty list.
        bool isSorted = true;
        bool tmpUp;
        int temp;
        int castCardCount = 0;
        // Holds each card's extended value in the same order as iCardList; the two arrays are
        // swapped together so no comparison has to call GetCardBulk again. Its 45 slots are the
        // reason longer lists are cut to 45 below.
        int[] sortCardBulk = new int[45];
        Array.Clear(sortCardBulk, 0, 45);

        // iCardCount is a byte, so this only catches zero; an empty list returns false and nothing
        // is changed.
        if (iCardCount <= 0)
        {
            return false;
        }
        if (iCardCount > 45)
        {
            // Only the first 45 cards take part in the sort; any cards past that index keep their
            // places.
            iCardCount = 45;
        }

        // Each pass sinks the smallest remaining value to the end of the unsorted part, so the
        // next pass can stop one slot earlier; the decrement at the end of each pass does that.
        castCardCount = iCardCount - 1; //排序轮数 要比牌数少一次

        for (int i = 0; i < iCardCount; ++i)
        {
            sortCardBulk[i] = GetCardBulk(iCardList[i], true);//得到牌属性
        }
        do
        {
            // The loop repeats until a pass makes no swap. Example with values 12, 60, 40: the
            // first pass gives 60, 12, 40 and then 60, 40, 12; the second pass compares only the
            // first pair, swaps nothing and ends the loop.
            isSorted = true;
            for (int j = 0; j < castCardCount; ++j)
            {
                // Swapping when the left value is smaller moves larger values toward the front,
                // which makes the final order descending; equal values are never swapped, so equal
                // cards keep their relative order.
                if (sortCardBulk[j] < sortCardBulk[j + 1])
                {
                    temp = iCardList[j];
                    iCardList[j] = iCardList[j + 1];
                    iCardList[j + 1] = (byte)temp;  //交换位置
                    temp = sortCardBulk[j];
                    sortCardBulk[j] = sortCardBulk[j + 1];
                    sortCardBulk[j + 1] = temp;

                    // The flags have to travel with their cards so that index j still describes
                    // the card now at j; without this, a flag would stay at a position while its
                    // card moved away.
                    if (bUp != null)
                    {
                        tmpUp = (bUp[j] == 0) ? false : true;
                        bUp[j] = bUp[j + 1];
                        bUp[j + 1] = (byte)((tmpUp) ? 1 : 0);
                    }

                    isSorted = false;
                }
            }
            --castCardCount;
        } while (!isSorted);

        //系统排序(A 在最后)
        if (bSysSort)
        {
            // A system sort flips the descending result into ascending order and returns before
            // the style step, so m_bSortCardStyle never affects it. TackOutSequence and
            // TackOutStraightFlush depend on this ascending order when they collect runs from the
            // low end.
            ReverseCard(iCardList, bUp, iCardCount);
            return true;
        }
        //自定义排序
        byte sortCardStyle = GetSortCardStyle();
        //按个数递减 比如 3 3 3 4  如果是按个数排序 先重三 在单张
        if (sortCardStyle == 1)
        {
            // Style 1 regroups the rank-sorted list so that larger same-rank groups move to the
            // front.
            SortCardByStyle(iCardList, iCardCount);
        }
        //按花色排序
        if (sortCardStyle == 2)
        {
            SortCardByKind(iCardList, iCardCount);
        }
        return true;
    }//倒置牌
    public static bool ReverseCard(byte[] iCardList, byte[] bUp, byte iCardCount)
    {
        byte temp;
        // Swaps mirrored pairs up to the middle of the first iCardCount cards; with an odd count
        // the middle card stays where it is.
        for (int i = 0; i < iCardCount / 2; ++i)
        {
            temp = iCardList[i];
            iCardList[i] = iCardList[iCardCount - 1 - i];
            iCardList[iCardCount - 1 - i] = temp;
        }
        return true;
    }//根据牌型排序
    public static bool SortCardByStyle(byte[] iCardList, byte iCardCount)
    {
        //按大小排序
        if (m_bSortCardStyle == 0)
        {
            // With style 0 this falls back to a plain SortCard. SortCard itself only calls this
            // method when the style is 1, so this branch is reached only through direct calls.
            SortCard(iCardList, null, iCardCount);
            return true;
        }

        // Plain ranks are used here so grouping ignores suit. The list must already be sorted by
        // rank, as SortCard leaves it, for equal ranks to sit next to each other; CardBulk is
        // moved together with iCardList so the two stay aligned.
        int[] CardBulk = new int[45];

        for (int n = 0; n < iCardCount; ++n)
        {
            CardBulk[n] = GetCardBulk(iCardList[n]);
        }

        int i = 0;
        int j;
        // bCard and bBulk hold the group being lifted out; eight slots cover the largest group
        // size tried.
        byte[] bCard = new byte[8];
        int[] bBulk = new int[8];

        //按个数把牌重排
        // 8  4  4  4  2  2  2  -  - 
        // 15 15 15 15 14 14 14 14 13 

        for (int kValue = 8; kValue > 1; --kValue)
        {
            // Group sizes are tried from 8 down to 2, and i marks the end of the groups already
            // moved to the front, so larger groups land left of smaller ones and single cards are
            // left at the end in rank order. Example with ranks 15 14 14 13 13 13: size 3 lifts
            // the three 13s to give 13 13 13 15 14 14, then size 2 lifts the 14s to give 13 13 13
            // 14 14 15.
            for (j = i; j < iCardCount; ++j)
            {
                bCard[0] = iCardList[j];
                bBulk[0] = CardBulk[j];
                int k = 1;

                //寻找与第一张大小相同的排序
                while (k < kValue && j + k < iCardCount)
                {
                    // k counts the consecutive cards from j that share j's rank, stopping at
                    // kValue; a run that stops short of kValue is left for a smaller size in a
                    // later round.
                    if (CardBulk[j] == CardBulk[j + k])
                    {
                        bCard[k] = iCardList[j + k];
                        bBulk[k] = CardBulk[j + k];
                        ++k;
                    }
                    else
                    {
                        break;
                    }
                }

                //提出重牌
                if (k >= kValue)
                {
                    //把张数大于等于kValue的牌放到左边(如果与左边的牌相连的话)
                    if (j != i)
                    {
                        // Shifts the cards between i and j-1 right by kValue, working from the
                        // right end so that no card is overwritten before it has moved. The
                        // group's old slots can be overwritten because its cards are already saved
                        // in bCard and bBulk.
                        for (; j > i; --j)
                        {
                            iCardList[j + (kValue - 1)] = iCardList[j - 1];
                            CardBulk[j + (kValue - 1)] = CardBulk[j - 1];
                        }

                        //提出的重牌放到左边
                        for (int m = 0; m < kValue; ++m)
                        {
                            // The saved group fills the slots starting at i, right after the
                            // groups lifted earlier.
                            iCardList[i + m] = bCard[m];
                            CardBulk[i + m] = bBulk[m];
                        }
                    }
                    i += kValue;
                }
                // After a move j has come back down to i, and when nothing moved it is still the
                // group's start, so j + k - 1 followed by the loop's ++j resumes right after the
                // group in both cases.
                j = j + k - 1;
            }
        }
        return true;
    }//按照花色排序
    public static bool SortCardByKind(byte[] iCardList, byte iCardCount)
    {
        // Returns true without reordering, so style 2 leaves the list in the order SortCard
        // produced.
        return true;
    }   /// <summary>
        /// 移除数组中的牌
        /// </summary>
        /// <param name="iRemoveCard">移牌列表</param>
        /// <param name="iRemoveCount">移牌数量</param>
        /// <param name="iCardList">被移牌数组</param>
        /// <param name="iCardCount">被移除牌数组容量</param>
        /// <returns>移除的牌数量</returns>
    public static int RemoveCard(byte[] iRemoveCard, int iRemoveCount, byte[] iCardList, int iCardCount)
    {
        // Asking to remove more cards than the list holds is refused before anything is changed.
        // Each card to remove zeroes the first matching slot, so a card listed twice in
        // iRemoveCard needs two copies in iCardList; cards that are not found are skipped.
        if (iRemoveCount > iCardCount)
        {
            return 0;
        }
        int nDelCount = 0;

        for (int i = 0; i < iRemoveCount; ++i)
        {
            for (int j = 0; j < iCardCount; ++j)
            {
                if (iRemoveCard[i] == iCardList[j])
                {
                    ++nDelCount;
                    iCardList[j] = 0;
                    break;
                }
            }
        }
        // The zeroed slots are squeezed out afterwards. If the number of zeros found differs from
        // the number of matches, for example when the list already held a 0 byte, the result is 0
        // even though the list has already been compacted by then.
        int nRemoveNumCount = RemoveNummCard(iCardList, iCardCount);
        if (nDelCount != nRemoveNumCount)
        {
            return 0;
        }
        return nDelCount;
    }   /// <summary>
        /// 移除数组中值为零的单位
        /// </summary>
        /// <param name="iCardList">被移数组</param>
        /// <param name="iCardCount">数组元素数</param>
        /// <returns>值为零的单位个数</returns>
    public static int RemoveNummCard(byte[] iCardList, int iCardCount)
    {
        // Moves each nonzero card left by the number of zeros seen so far and leaves the tail as
        // it was. Example: 5, 0, 7 becomes 5, 7, 7 and returns 1, so callers must lower their own
        // count by the number removed, as TackOutThreeX does.
        int nNumCount = 0;
        for (int i = 0; i < iCardCount; ++i)
        {
            if (iCardList[i] != 0)
            {
                iCardList[i - nNumCount] = iCardList[i];
            }
            else
            {
                ++nNumCount;
            }
        }
        return nNumCount;
    }   /// <summary>
        /// 大小比较(前一张比后者小的牌)
        /// </summary>
        /// <param name="iFirstCard">前一张牌</param>
        /// <param name="iNextCard">后一张牌</param>
        /// <returns></returns>
    public static bool CompareOnlyOne(byte iFirstCard, byte iNextCard)
    {
        // Plain ranks ignore suit, so two cards of the same face number are not smaller than each
        // other and the result is false; jokers (16, 17) beat 2s (15), which beat aces (14).
        return GetCardBulk(iFirstCard) < GetCardBulk(iNextCard);
    }   /// <summary>
        /// 找牌中的分数
        /// </summary>
        /// <param name="iCardList">牌数组列表</param>
        /// <param name="iCardCount">牌数目</param>
        /// <returns></returns>
    public static int FindPoint(byte[] iCardList, int iCardCount)
    {
        // Scores by face number only: a 5 adds 5, a 10 or a 13 adds 10, and everything else adds
        // nothing. Example: face numbers 5, 10, 13, 3 give 25.
        int score = 0;
        for (int i = 0; i < iCardCount; ++i)
        {
            int value = GetCardNum(iCardList[i]);
            //5 10 K 算分
            if (value == 5)
            {
                score += 5;
                continue;
            }
            if (value == 10 || value == 13)
            {
                score += 10;
                continue;
            }
        }
        return score;
    }   /// <summary>
        /// 判断牌点值是否相同
        /// </summary>
        ///<param name="bExtVal">K,A是扩展值</param>
    public static bool IsSameNumCard(byte[] iCardList, int iCardCount, bool bExtVal)
    {
        // Counts cards per plain rank and compares the count in the lowest nonempty slot with the
        // total, so the result is true only when that one rank holds every card. Because the two
        // jokers have ranks 16 and 17, a joker pair is not same-number. Every caller in this class
        // passes at least one card.
        byte[] iNumList = new byte[18];
        Array.Clear(iNumList, 0, 18);
        for (int i = 0; i < iCardCount; ++i)
        {
            ++iNumList[GetCardBulk(iCardList[i])];
        }
        int index = 0;
        for (index = 0; index < 18; ++index)
        {
            if (iNumList[index] != 0)
            {
                break;
            }
        }
        return iNumList[index] == iCardCount;
    }   /// <summary>
        /// 判断牌GetCardBulkExt值是否相同
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <returns></returns>
    public static bool IsSameHuaKind(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        // Empty input gives false; otherwise each card's high nibble must equal the first card's,
        // so the two jokers, both 0x40, count as one suit.
        if (iCardCount <= 0)
        {
            return false;
        }
        byte bkind = GetCardHuaKind(iCardList[0]);
        for (int i = 1; i < iCardCount; ++i)
        {
            if (GetCardHuaKind(iCardList[i]) != bkind)
            {
                return false;
            }
        }
        return true;
    }   /// <summary>
        /// 取得炸弹数目
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iNumCount"></param>
        /// <param name="bExtVal"></param>
        /// <returns></returns>
    public static byte GetBombCount(byte[] iCardList, int iCardCount, int iNumCount, bool bExtVal = false)
    {
        // Counts the ranks in slots 0..15 that hold at least iNumCount cards; joker ranks 16 and
        // 17 are never counted. Example: 7 7 7 7 9 9 gives 1 for iNumCount 4 and 2 for iNumCount
        // 2, which is how GetBkCardShape detects a pair.
        int nBomCount = 0;
        byte[] iNumCard = new byte[18];
        Array.Clear(iNumCard, 0, 18);
        for (int i = 0; i < iCardCount; ++i)
        {
            ++iNumCard[GetCardBulk(iCardList[i])];
        }
        for (int i = 0; i < 16; ++i)
        {
            if (iNumCard[i] >= iNumCount)
            {
                ++nBomCount;
            }
        }
        return (byte)nBomCount;
    }    /// <summary>
         /// 指定个数是否相同的数量统计
         /// </summary>
         /// <param name="iCardList">牌列表</param>
         /// <param name="iCardCount">牌数量</param>
         /// <param name="Num">指定个数</param>
         /// <returns>数量</returns>
    public static byte GetCountBySpecifyNumCount(byte[] iCardList, int iCardCount, int Num)
    {
        // Counts ranks holding exactly Num cards, not at least Num. Example: 3 3 3 4 4 5 gives 1
        // for Num 3, 1 for Num 2 and 1 for Num 1, while four 3s would count for Num 4 but not for
        // Num 3; IsThreeX and IsFourX rely on this exactness.
        byte[] iNumList = new byte[18];
        Array.Clear(iNumList, 0, 18);

        for (int i = 0; i < iCardCount; ++i)
        {
            ++iNumList[GetCardBulk(iCardList[i])];
        }
        int nNumCount = 0;
        for (int i = 0; i < 18; ++i)
        {
            if (iNumList[i] == Num)
            {
                ++nNumCount;
            }
        }
        return (byte)nNumCount;
    }    /// <summary>
         /// 指定牌数量统计
         /// </summary>
         /// <param name="iCardList">牌列表</param>
         /// <param name="iCardCount">牌数量</param>
         /// <param name="bCard">指定牌</param>
         /// <returns>数量</returns>
    public static byte GetCountBySpecifyCard(byte[] iCardList, int iCardCount, byte bCard)
    {
        // Compares whole bytes, so only a card with the same face number and the same suit
        // matches.
        int nNumCount = 0;
        for (int i = 0; i < iCardCount; ++i)
        {
            if (iCardList[i] == bCard)
            {
                ++nNumCount;
            }
        }
        return (byte)nNumCount;
    }    /// <summary>
         /// //找出指定牌型的最大值(只适合oo,tt......)
         /// </summary>
         /// <param name="iCardList"></param>
         /// <param name="iCardCount"></param>
         /// <param name="iCount"></param>
         /// <returns></returns>
    public static byte GetBulkBySpecifyCardCount(byte[] iCardList, int iCardCount, int iCount)
    {
        // Returns the highest rank whose count is exactly iCount, or 0 when none matches; slot 0
        // is never examined. Example: 9 9 9 5 5 5 4 with iCount 3 gives 9, which is how
        // TackOutThreeX and CanOutCard read the main rank of a three-with-kicker play.
        byte[] iNumList = new byte[18];
        Array.Clear(iNumList, 0, 18);
        for (int i = 0; i < iCardCount; ++i)
        {
            ++iNumList[GetCardBulk(iCardList[i])];
        }
        //找出相同个数的最大牌属性的值
        //牌属性值是从小到大排列故从大到小遍历
        for (byte i = 17; i > 0; --i)
        {
            //如果相同个数的牌的个数等于指定的牌数则符合要求
            if (iNumList[i] == iCount)
            {
                return i;
            }
        }
        return 0;
    }   /// <summary>
        /// 检查是否变相序列
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iCount"></param>
        /// <returns></returns>
    public static bool IsVariationSequence(byte[] iCardList, int iCardCount, int iCount)
    {
        // nSeqCount is the number of groups of iCount cards, and a card count that does not divide
        // evenly is refused; iCount must be nonzero, and callers here pass 1 to 4.
        int nSeqCount = iCardCount / iCount;
        if (iCardCount != iCount * nSeqCount)
        {
            return false;
        }
        byte bTemp = 0;
        byte bAdd = 0;
        byte bAdd2 = 0;
        byte bMin = (byte)18;
        byte[] iCardBuffer = new byte[18];
        Array.Clear(iCardBuffer, 0, 18);
        for (int i = 0; i < iCardCount; ++i)
        {
            ++iCardBuffer[GetCardBulk(iCardList[i])];
        }
        //最后的牌型是否扣的是相同个数的牌
        for (int i = 0; i < 18; ++i)
        {
            // Every present rank must hold exactly iCount cards, so each present rank stands for
            // exactly one group.
            if (iCardBuffer[i] != 0 && iCardBuffer[i] != iCount)
            {
                return false;
            }
        }
        // bMin becomes the lowest present rank; it stays 18 only when no card was counted.
        for (int i = 0; i < 18; ++i)
        {
            if (iCardBuffer[i] != 0)
            {
                bMin = (byte)i;
                break;
            }
        }
        //按照index大小遍历
        for (int i = 17; i > 0; --i)
        {
            // Walking down from slot 17, bTemp takes the highest present rank, bAdd the next lower
            // one and bAdd2 the one below that. The loops stop above slot 0, so a value of 0 means
            // no such rank was found.
            if (iCardBuffer[i] != 0)
            {
                bTemp = (byte)i;

                //逐个往前轮询
                for (int j = i - 1; j > 0; --j)
                {
                    //如果牌不为空则验证连续性
                    if (iCardBuffer[j] != 0)
                    {
                        bAdd = (byte)j;

                        //逐个往前轮询
                        for (int k = j - 1; k > 0; --k)
                        {
                            if (iCardBuffer[k] != 0)
                            {
                                bAdd2 = (byte)k;
                                break;
                            }
                        }
                        break;
                    }
                }
                break;
            }
        }

        //判断牌值的连续性
        if (bTemp < 15)
        {
            // Without a 2 or joker on top, the ranks form a run exactly when the span from bMin to
            // bTemp equals the group count, since each present rank is one group. Example: 5 5 6 6
            // 7 7 with iCount 2 gives 7 - 5 + 1 = 3 = nSeqCount, while 5 5 6 6 8 8 gives 4 and
            // fails.
            return (bTemp - bMin + 1) == nSeqCount;
        }
        if (bTemp == 15)
        {
            // When both a 2 and an ace are present they are set aside, and the ranks below the ace
            // must span nSeqCount - 2 groups. Example: A 2 3 4 5 with iCount 1 gives bAdd2 5 and
            // bMin 3, so 5 - 3 + 1 = 3 = 5 - 2. With only an ace and a 2 present, bAdd2 stays 0
            // and the two groups are accepted.
            if (bAdd == 14)
            {
                if (bAdd2 == 0)
                {
                    return true;
                }
                return (bAdd2 - bMin + 1) == (nSeqCount - 2);
            }
            // Rank 15 without 14 joins the low end alone, below 3, so the ranks below it must
            // start at 3 and cover nSeqCount - 1 groups.
            return bMin == 3 && (bAdd - bMin + 1) == (nSeqCount - 1);
        }
        // A joker rank (16 or 17) as the highest present rank always ends here with false.
        return false;
    }   /// <summary>
        /// 检查是否序列
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iCount"></param>
        /// <returns></returns>
    public static bool IsSequence(byte[] iCardList, int iCardCount, int iCount)
    {
        byte[] iCardBuffer = new byte[18];
        Array.Clear(iCardBuffer, 0, 18);
        for (int i = 0; i < iCardCount; ++i)
        {
            ++iCardBuffer[GetCardBulk(iCardList[i])];
        }
        //最后的牌型是否扣的是相同个数的牌
        for (int i = 0; i < 15; ++i)
        {
            // Slots 0..14 must be empty or hold exactly iCount cards. Slots 15 to 17 are not
            // checked here, but they can never join the run, because the run check below returns
            // false on reaching 15.
            if (iCardBuffer[i] != 0 && iCardBuffer[i] != iCount)
            {
                return false;
            }
        }
        int nSeqCount = iCardCount / iCount;
        //按照index大小遍历
        for (int i = 0; i < 15; ++i)
        {
            if (iCardBuffer[i] != 0)
            {
                // Starting from the lowest rank under 15, the next nSeqCount ranks must each hold
                // exactly iCount cards. The slot is read before the j >= 15 test, which stays in
                // range because the loop returns at j = 15 at the latest. Example: 3 3 4 4 5 5
                // with iCount 2 gives nSeqCount 3 and checks ranks 3, 4 and 5.
                for (int j = i; j < i + nSeqCount; ++j)
                {
                    if (iCardBuffer[j] != iCount || j >= 15)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        // A list with no card below rank 15, only 2s and jokers, gives false.
        return false;
    }   /// <summary>
        /// 提出指定牌
        /// </summary>
        /// <param name="iCardList">牌列表</param>
        /// <param name="iCardCount">牌数量</param>
        /// <param name="bCardBuffer">得到的牌列表</param>
        /// <param name="iResultCardCount">得到的牌数量</param>
        /// <param name="bCard">指定的牌</param>
        /// <returns>得到的牌数量</returns>
    public static byte TackOutBySpecifyCard(byte[] iCardList, int iCardCount, byte[] bCardBuffer, ref int iResultCardCount, byte bCard)
    {
        // Copies exact byte matches in list order; iResultCardCount and the return value both give
        // the number copied, and bCardBuffer must have room for every match.
        iResultCardCount = 0;
        for (int i = 0; i < iCardCount; ++i)
        {
            if (iCardList[i] == bCard)
            {
                bCardBuffer[iResultCardCount++] = iCardList[i];
            }
        }
        return (byte)iResultCardCount;
    }    /// <summary>
         /// 指定个数的牌统计
         /// </summary>
         /// <param name="iDoubleBuffer"></param>
         /// <param name="bCardNum"></param>
         /// <param name="bExtVal">暂时未实现</param>
         /// <returns>得到的牌数量</returns>
    public static int TackOutBySepcifyCardNumCount(byte[] iCardList, int iCardCount, byte[] iDoubleBuffer, byte bCardNum, bool bExtVal = false)
    {
        // Works in two passes: it counts cards per plain rank, then for each rank in ascending
        // order with exactly bCardNum cards it copies those cards in list order. The output is
        // therefore grouped by rank from low to high, which GetSerialByMoreThanSpecifyCard and
        // TackOutMuchToFew rely on. Example: 3 3 5 5 5 7 gives 3 3 for bCardNum 2, 5 5 5 for 3 and
        // 7 for 1.
        int nDoubleValueBuff = 0;
        //指定个数有几张
        int[] iPaiZhuangShu = new int[18];
        Array.Clear(iPaiZhuangShu, 0, 18);
        
        //统计每始牌值出现的个数
        for (int i = 0; i < iCardCount; ++i)
        {
            ++iPaiZhuangShu[GetCardBulk(iCardList[i])];
        }

        //按照牌属性轮询
        for (int i = 0; i < 18; ++i)
        {
            //对套牌进行提取
            if (iPaiZhuangShu[i] == bCardNum)
            {
                //对牌进行轮询
                for (int j = 0; j < iCardCount; ++j)
                {
                    //如果这张牌属性值于预统计的相同个数的值相同
                    if (i == GetCardBulk(iCardList[j]))
                    {
                        //将这些牌放入缓冲器
                        iDoubleBuffer[nDoubleValueBuff++] = iCardList[j];
                    }
                }
            }
        }
        return nDoubleValueBuff;
    }   /// <summary>
        /// 按照指定花色统计牌
        /// </summary>
        /// <param name="iDoubleBuffer"></param>
        /// <param name="iCardKind"></param>
        /// <returns>牌的张数</returns>
    public static int TackOutByCardKind(byte[] iCardList, int iCardCount, byte[] iDoubleBuffer, byte iCardKind)
    {
        // iCardKind has to be a high-nibble value such as 0x10, since a plain suit index like 1
        // never equals a GetCardHuaKind result.
        int nDoubleValueBuff = 0;
        //对牌进行轮询
        for (int i = 0; i < iCardCount; ++i)
        {
            //如果这张牌的花色与指定花色相同
            if (GetCardHuaKind(iCardList[i]) == iCardKind)
            {
                //将这些牌放入缓冲器
                iDoubleBuffer[nDoubleValueBuff++] = iCardList[i];
            }
        }
        return nDoubleValueBuff;
    }   /// <summary>
        /// 提出大牌提出小牌
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iDoubleBuffer"></param>
        /// <param name="iBufferCardCount"></param>
        /// <param name="iCardMuch">大个数</param>
        /// <param name="iCardFew">小个数</param>
        /// <returns></returns>
    public static int TackOutMuchToFew(byte[] iCardList, int iCardCount, byte[] iDoubleBuffer, ref int iBufferCardCount, byte iCardMuch, byte iCardFew)
    {
        // Takes every rank holding exactly iCardMuch cards and copies the first iCardFew cards of
        // each such group, back to back, into iDoubleBuffer. The return value is the number of
        // groups used and iBufferCardCount is the number of cards written. Example: 5 5 5 7 7 7 9
        // with much 3 and few 2 writes 5 5 7 7, sets the count to 4 and returns 2.
        iBufferCardCount = 0;
        //重复次数
        int repeatCount = 0;
        byte[] iMuchBuffer = new byte[54];
        int nMuchCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iMuchBuffer, iCardMuch);
        if (nMuchCount <= 0)
        {
            return repeatCount;
        }

        //重复算法
        for (int i = 0; i < nMuchCount; i += iCardMuch)
        {
            //重复小牌并且个数递增
            DataParse.MemCpy(iDoubleBuffer, iMuchBuffer, iBufferCardCount, i, iCardFew);
            // Stepping i by iCardMuch lands on the start of each group because every extracted
            // group is exactly iCardMuch cards long; the write offset moves by iCardFew so the
            // groups sit back to back.
            iBufferCardCount += iCardFew;
            ++repeatCount; //一次重复完毕
        }
        return repeatCount;
    }    /// <summary>
         /// 对指定点数统计点数
         /// 找出对应点数的牌
         /// </summary>
         /// <param name="iCardList"></param>
         /// <param name="iCardCount"></param>
         /// <param name="iBuffer"></param> 
         /// <param name="iBufferCardCount"></param>
         /// <param name="iCard"></param>
         /// <returns></returns>
    public static bool TackOutCardBySpecifyCardNum(byte[] iCardList, int iCardCount, byte[] iBuffer, ref int iBufferCardCount, byte iCard, bool bExtVal = false)
    {
        // Collects every card with the same plain rank as iCard regardless of suit and returns
        // whether any was found; AutoOutCard uses it to lead all copies of one rank.
        iBufferCardCount = 0;
        byte iBulk = GetCardBulk(iCard);
        for (int i = 0; i < iCardCount; ++i)
        {
            if (GetCardBulk(iCardList[i]) == iBulk)
            {
                iBuffer[iBufferCardCount++] = iCardList[i];
            }
        }
        return (0 == iBufferCardCount) ? false : true;
    }    /// <summary>
         /// //获得指定顺子中相对指定牌要大指定牌个数的值首地址
         /// iCardCount
         /// iBaseCardCount 单个牌型牌数
         /// iCard 比较牌
         /// GetCardBulk(iCard) 比较牌属性
         /// </summary>
    public static byte GetSerialByMoreThanSpecifyCard(byte[] iCardList, int iCardCount, byte iCard, byte iBaseCardCount, bool bExtValue)
    {
        // Walks iCardList group by group with stride iBaseCardCount, looking at each group's first
        // card, and returns the offset of the first group whose rank beats iCard's rank. iStart
        // begins at 255, above any plain rank, so the first such group wins at once; with
        // ascending input from TackOutBySepcifyCardNumCount that is the lowest group that wins.
        // When nothing beats iCard the result is 0, the same as a hit on the first group, so
        // callers check the copied rank again. Example: ranks 4 4 7 7 9 9, stride 2 and target 6
        // give 2.
        byte index = 0;
        byte iStart = 255;
        int nDestBulk = GetCardBulk(iCard);
        for (byte from = 0; from < iCardCount; from += iBaseCardCount)
        {
            int value = GetCardBulk(iCardList[from]);
            if (value < iStart && value > nDestBulk)
            {
                iStart = (byte)value;
                index = from;
                break;
            }
        }
        return index;
    }    // <summary>
         /// 获得指定牌在序列中的位置
         /// </summary>
    public static int GetSerialBySpecifyCard(byte[] iCardList, int iStart, int iCardCount, byte iCard)
    {
        // Searches for an exact byte from iStart up; -1 means the card is not there.
        for (int i = iStart; i < iCardCount; ++i)
        {
            if (iCardList[i] == iCard)
            {
                return i;
            }
        }
        return -1;
    }    // <summary>
         /// 拆牌 变相序列(aaabbb)
         /// </summary>
         /// <param name="iCardList"></param>
         /// <param name="iCardCount"></param>
         /// <param name="iSequence"></param>
         /// <returns></returns>
    public static byte GetBulkBySpecifyVariationSequence(byte[] iCardList, int iCardCount, int iSequence)
    {
        // Finds the highest rank holding exactly iSequence cards (iEnd) and then the next two such
        // ranks below it. A result is given only when the highest such rank is a 2 (15); any other
        // top rank returns 0.
        byte iEnd = 0;
        byte iStart = 0;
        byte iSecondStart = 0;
        byte[] iCardBulk = new byte[18];
        Array.Clear(iCardBulk, 0, 18);
        for (int i = 0; i < iCardCount; ++i)
        {
            ++iCardBulk[GetCardBulk(iCardList[i])];
        }
        for (int i = 17; i > 0; --i)
        {
            if (iCardBulk[i] == iSequence)
            {
                iEnd = (byte)i;
                for (int j = i - 1; j > 0; --j)
                {
                    if (iCardBulk[j] == iSequence)
                    {
                        iStart = (byte)j;
                        for (int k = j - 1; k > 0; --k)
                        {
                            if (iCardBulk[k] == iSequence)
                            {
                                iSecondStart = (byte)k;
                                break;
                            }
                        }
                        break;
                    }
                }
                break;
            }
        }
        // With an ace next to the 2 the answer is the next rank below the ace, or 2 when there is
        // none; without an ace it is the rank just below the 2. Example: A 2 3 4 5 with iSequence
        // 1 gives iEnd 15, iStart 14 and iSecondStart 5, and returns 5.
        if (iEnd == 15)
        {
            if (iStart == 14)
            {
                if (iSecondStart == 0)
                {
                    return 2;
                }
                return iSecondStart;
            }
            return iStart;
        }
        return 0;
    }   /// <summary>
        /// 拆牌 顺子AAAABBBBCCCC
        /// </summary>
    public static byte GetBulkBySpecifySequence(byte[] iCardList, int iCardCount, int iSequence)
    {
        // Returns the lowest rank below 15 holding exactly iSequence cards, or 0 if none. Example:
        // 6 6 6 7 7 7 4 9 with iSequence 3 gives 6, the start of the triples, while the kickers 4
        // and 9 are skipped because their counts differ.
        byte[] iCardBulk = new byte[18];
        Array.Clear(iCardBulk, 0, 18);

        for (int i = 0; i < iCardCount; ++i)
        {
            ++iCardBulk[GetCardBulk(iCardList[i])];
        }
        for (byte i = 0; i < 15; ++i)
        {
            if (iCardBulk[i] == iSequence)
            {
                return i;
            }
        }
        return 0;
    }    /// <summary>
         /// 获得指定最大最小
         /// </summary>
         /// <param name="MinOrMax">1为最小</param>
    public static int GetBulkBySepcifyMinOrMax(byte[] iCardList, int iCardCount, int MinOrMax, bool bExtVal = false)
    {
        // The first card seeds the result, so at least one card is required. MinOrMax 1 scans for
        // the lowest plain rank and 255 for the highest; any other value returns the first card's
        // rank. Example: ranks 9, 4, 12 give 4 for 1 and 12 for 255.
        int value = GetCardBulk(iCardList[0]);
        if (MinOrMax == 1)
        {
            for (int i = 1; i < iCardCount; ++i)
            {
                if (GetCardBulk(iCardList[i]) < value)
                {
                    value = GetCardBulk(iCardList[i]);
                }
            }
        }
        else if (MinOrMax == 255)
        {
            for (int i = 1; i < iCardCount; ++i)
            {
                if (GetCardBulk(iCardList[i]) > value)
                {
                    value = GetCardBulk(iCardList[i]);
                }
            }
        }
        return value;
    }   /// <summary>
        /// 是否为单牌
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
    public static bool IsOnlyOne(byte[] iCardList, int iCardCount)
    {
        // Only the count is looked at; a single card of any kind, joker included, qualifies.
        return iCardCount == 1;
    }    /// <summary>
         /// 获取牌型
         /// </summary>
    public static byte GetCardShape(byte[] iCardList, int iCardCount, bool bExlVol = false)
    {
        // The tests run in a fixed order and the first match wins, so the order decides the result
        // wherever two patterns could both fit.
        if (IsOnlyOne(iCardList, iCardCount))
        {
            return 1;    //单牌
        }

        if (IsDouble(iCardList, iCardCount))
        {
            return 2;    //对子
        }

        // The bare triple is tested before the bomb, and four of a rank is not taken for a triple
        // because IsThreeX needs a rank with exactly three cards.
        if (IsThreeX(iCardList, iCardCount, 0))
        {
            return 7;     //三张不带
        }

        // Two jokers reach this test because their ranks 16 and 17 differ, which makes IsDouble
        // false for them.
        if (IsKingBomb(iCardList, iCardCount))
        {
            return 41; //王炸
        }

        // Four or more cards of one rank give 39. CanOutCard lets only codes of 39 or more beat a
        // lower shape code, so any new shape code has to keep that ordering.
        if (IsBomb(iCardList, iCardCount))
        {
            return 39; //四牌相同点
        }

        // Three-with-pair is tried before three-with-single; a four-card play with one triple has
        // no pair rank, so it falls through to 8.
        if (IsThreeX(iCardList, iCardCount, 3))
        {
            return 10; //三张带对
        }

        if (IsThreeX(iCardList, iCardCount, 1))
        {
            return 8; //三张带单
        }

        // Eight cards with one rank of four and two pair ranks give 26 before the six-card test;
        // six cards with exactly one rank of four give 24 whatever the other two cards are.
        if (IsFourX(iCardList, iCardCount, 4))
        {
            return 26;  //四张带两对
        }

        if (IsFourX(iCardList, iCardCount, 2))
        {
            return 24;  //四张带二张
        }

        // A straight is five or more single cards whose ranks run on below 15; a run of pairs
        // further down needs at least three pairs.
        if (IsStraight(iCardList, iCardCount))
        {
            return 4;  //五张顺子
        }

        if (IsDoubleSequence(iCardList, iCardCount))
        {
            return 12;  //连对
        }

        // Plane tests go from pair kickers to single kickers to bare triples, each needing a card
        // total that fits the number of triples held exactly three times.
        if (IsThreeXSequence(iCardList, iCardCount, 3))
        {
            return 20;//飞机带两对
        }

        if (IsThreeXSequence(iCardList, iCardCount, 1))
        {
            return 16;  //飞机带单
        }

        if (IsThreeXSequence(iCardList, iCardCount, 0))
        {
            return 14;  //飞机不带
        }

        // 0 means the cards fit none of the shapes; CanOutCard refuses any play with this code.
        return 0; //无牌
    }   /// <summary>
        /// 底牌牌型
        /// </summary>
    public static byte GetBkCardShape(byte[] iCardList, byte iCardCount)
    {
        // The numbers are BACK_CARD_TYPE: 1 two jokers, 2 one joker, 3 pair, 4 three of a kind,
        // 5 flush, 6 straight, 7 straight flush, 0 none.
        int iKingCount = 0;
        // Jokers are counted first and decide the result on their own: two or more give 1 and
        // exactly one gives 2, whatever the other cards are.
        for (int i = 0; i < iCardCount; ++i)
        {
            if (iCardList[i] == 0x4E || iCardList[i] == 0x4F)
            {
                ++iKingCount;
            }
        }
        if (iKingCount >= 2)
        {
            return 1;
        }
        if (iKingCount == 1)
        {
            return 2;
        }
        // Flush and straight need at least two cards; the straight here is IsSequence with single
        // cards, so ranks of 15 and above never form one. Example: three cards of one suit with
        // ranks 3, 4 and 5 give 7.
        bool bFlush = iCardCount > 1 && IsSameHuaKind(iCardList, iCardCount);
        bool bStraight = iCardCount > 1 && IsSequence(iCardList, iCardCount, 1);
        if (bFlush && bStraight)
        {
            return 7;
        }
        // All cards of one rank needs more than two cards and is tested before flush, so it wins
        // when both apply.
        if (iCardCount > 2 && IsSameNumCard(iCardList, iCardCount, false))
        {
            return 4;
        }
        if (bFlush)
        {
            return 5;
        }
        if (bStraight)
        {
            return 6;
        }
        // A pair here is any rank below 16 holding two or more cards.
        if (GetBombCount(iCardList, iCardCount, 2) > 0)
        {
            return 3;
        }
        return 0;
    }   /// <summary>
        /// 比例
        /// </summary>
    public static byte GetBkCardMul(byte cbBkCardType)
    {
        // Types 1 to 7 index the table directly; 0 and anything above 7 return 1 without reading
        // it.
        byte[] bkTypeMutil = new byte[] { 1, 4, 2, 2, 3, 3, 3, 4 };
        if (0 < cbBkCardType && cbBkCardType <= 7)
        {
            return bkTypeMutil[cbBkCardType];
        }
        return 1;
    }    /// <summary>
         /// 判断是否为相同牌值的两张牌(后两张为大小王的时候为特殊处理)
         /// </summary>
         /// <param name="iCardList"></param>
         /// <param name="iCardCount"></param>
         /// <param name="bExtVal"></param>
    public static bool IsDouble(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        //判断是否为两张牌
        if (iCardCount != 2)
        {
            // Any count other than two is refused before ranks are compared; for two cards the
            // joker pair fails the rank test because its ranks are 16 and 17.
            return false;
        }
        //判断是否为相同牌值
        return IsSameNumCard(iCardList, iCardCount, bExtVal);
    }   /// <summary>
        /// 判断是否为同类型的三张牌(AAA333不支持)
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iX">0, 1, 2, 3</param>
        /// <param name="bExtVal"></param>
    public static bool IsThreeX(byte[] iCardList, int iCardCount, int iX, bool bExtVal = false)
    {
        // Needs three to five cards with exactly one rank holding exactly three; four of a rank
        // does not count, so 3 3 3 3 is never a triple here.
        if (iCardCount > 5 || iCardCount < 3)
        {
            return false;
        }

        //统计三张已经重复的牌
        if (GetCountBySpecifyNumCount(iCardList, iCardCount, 3) != 1)
        {
            return false;
        }

        // iX picks the size: 0 is the bare triple, 1 adds one card, which cannot share the
        // triple's rank or that rank would hold four, 2 allows any two extra cards, and 3 needs
        // one rank holding exactly two. Example: 8 8 8 5 5 passes iX 2 and 3, while 8 8 8 5 6
        // passes only iX 2.
        switch (iX)
        {
            case 0: return iCardCount == 3;                                                  //三张
            case 1: return iCardCount == 4;                                                  //三张带单
            case 2: return iCardCount == 5;                                                  //三张带两张
            case 3: return GetCountBySpecifyNumCount(iCardList, iCardCount, 2) == 1;         //三张带对
        }
        return false;
    }    /// <summary>
         /// 获取是否是四张
         /// </summary>
         /// <param name="iCardList"></param>
         /// <param name="iCardCount"></param>
         /// <param name="iX"></param>
         /// <returns></returns>
    public static bool IsFourX(byte[] iCardList, int iCardCount, int iX)
    {
        // Needs four to eight cards with exactly one rank holding exactly four.
        if (iCardCount > 8 || iCardCount < 4)
        {
            return false;
        }

        if (GetCountBySpecifyNumCount(iCardList, iCardCount, 4) != 1)
        {
            return false;
        }
        // Example: 9 9 9 9 3 3 4 4 passes iX 4, and 9 9 9 9 3 4 passes iX 2 but not iX 3, which
        // needs the two extra cards to be a pair.
        switch (iX)
        {
            case 0: return iCardCount == 4;                                                 //四张
            case 1: return iCardCount == 5;                                                 //四张带指定单牌
            case 2: return iCardCount == 6;                                                 //四张带两张
            case 3: return iCardCount == 6 && 1 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2);    //四张带对
            case 4: return iCardCount == 8 && 2 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2);    //四张带两对
        }
        return false;
    }    // <summary>
         /// 判断是否为王炸
         /// </summary>
         /// <param name="iCardList"></param>
         /// <param name="iCardCount"></param>
         /// <returns></returns>
    public static bool IsKingBomb(byte[] iCardList, int iCardCount)
    {
        //判断王炸的个数，如果不为2？返回false
        if (iCardCount != 2)
        {
            return false;
        }
        // Each of exactly two cards must be one of the joker bytes 0x4E or 0x4F.
        for (int i = 0; i < iCardCount; ++i)
        {
            if (iCardList[i] != 0x4E && iCardList[i] != 0x4F)
            {
                return false;
            }
        }
        return true;
    }   /// <summary>
        /// 判定是否为炸弹(2为最大不能参与炸  a0a1-AAAAa0a1a2)
        /// </summary>
        /// <param name="iCardCount"></param>
        /// <param name="iCardList"></param>
    public static bool IsBomb(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        // Four or more cards of one plain rank; CanOutCard ranks a bomb with more cards above one
        // with fewer.
        if (iCardCount < 4)
        {
            return false;
        }
        return IsSameNumCard(iCardList, iCardCount, bExtVal);
    }    /// <summary>
         /// 是否是串炸弹
         /// </summary>
         /// <param name="iCardList"></param>
         /// <param name="iCardCount"></param>
         /// <returns></returns>
    public static bool IsBombSameHua(byte[] iCardList, int iCardCount)
    {
        // A bomb whose cards all share one suit nibble; since they also share a face number, every
        // card in it is the same byte value.
        if (!IsBomb(iCardList, iCardCount))
        {
            return false;
        }

        if (!IsSameHuaKind(iCardList, iCardCount))
        {
            return false;
        }

        return true;
    }    /// <summary>
         /// 判断相同花色
         /// </summary>
    public static bool IsFlush(byte[] iCardList, int iCardCount)
    {
        return IsSameHuaKind(iCardList, iCardCount);
    }    /// <summary>
         /// 判定是否为同花顺
         /// </summary>
    public static bool IsStraightFlush(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        // Checks the suit first, then a run of five or more single ranks below 15.
        if (!IsSameHuaKind(iCardList, iCardCount, bExtVal))
        {
            return false;
        }
        if (!IsStraight(iCardList, iCardCount, bExtVal))
        {
            return false;
        }
        return true;
    }    /// <summary>
         /// 变相顺子(aaabbbcccdddeee)
         /// </summary>
    public static bool IsVariationStraight(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        // Five or more single cards whose ranks run on under the 2 rules of IsVariationSequence.
        if (iCardCount < 5)
        {
            return false;
        }
        return IsVariationSequence(iCardList, iCardCount, 1);
    }   /// <summary>
        /// 判定是否为五连张
        /// </summary>
    public static bool IsStraight(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        //判断是否顺子重牌
        if (iCardCount < 5)
        {
            return false;
        }
        //判定是否为顺子(aabbccddee不支持)
        return IsSequence(iCardList, iCardCount, 1);
    }    /// <summary>
         /// 判定是否为变相连对(aabbccdd)
         /// </summary>
    public static bool IsVariationDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        //判断组牌数量
        if (iCardCount % 2 != 0)
        {
            return false;
        }
        //组牌数量是否连队起码2对
        if (iCardCount < 4)
        {
            // An even count of at least four, so two pairs in a row already qualify here, while
            // IsDoubleSequence needs three.
            return false;
        }
        return IsVariationSequence(iCardList, iCardCount, 2);
    }   /// <summary>
        /// 判定是否为连对(aabbccdd)
        /// </summary>
    public static bool IsDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        //判断组牌数量
        if (iCardCount % 2 != 0)
        {
            return false;
        }
        //组牌数量是否连队起码3对
        if (iCardCount < 6)
        {
            return false;
        }
        return IsSequence(iCardList, iCardCount, 2);
    }   /// <summary>
        /// 是否是变相(aaabbbccdd)
        /// </summary>
    public static bool IsVariationThreeSequenceDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        // Ten or more cards, split into ranks held exactly three times and ranks held exactly two
        // times.
        if (iCardCount < 10)
        {
            return false;
        }

        byte[] iThreeBuffer = new byte[54];
        byte[] iTwoBuffer = new byte[54];
        bool bThreeSequence = false;
        bool bDoubleSequence = false;

        int iThreeCount = 0;
        int iDoubleCount = 0;

        iThreeCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iThreeBuffer, 3);
        iDoubleCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iTwoBuffer, 2);

        // Every card must sit in one of those groups, and there must be as many triples as pairs.
        // Example: 3 3 3 4 4 4 5 5 6 6 gives 6 triple cards and 4 pair cards, 6 + 4 = 10, and 2
        // triples match 2 pairs.
        if (iThreeCount <= 0 || iDoubleCount <= 0 || (iThreeCount + iDoubleCount) != iCardCount || (iThreeCount / 3) != (iDoubleCount / 2))
        {
            return false;
        }

        bThreeSequence = IsVariationSequence(iThreeBuffer, iThreeCount, 3);
        // The triples must run under the 2 rules of IsVariationSequence; the pairs may pass either
        // that test or the plain sequence test.
        bDoubleSequence = IsVariationSequence(iTwoBuffer, iDoubleCount, 2) || IsSequence(iTwoBuffer, iDoubleCount, 2);

        return bThreeSequence && bDoubleSequence;
    }//是否是连(aaabbbccdd)
    public static bool IsThreeSequenceDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        if (iCardCount < 10)
        {
            return false;
        }

        byte[] iThreeBuffer = new byte[54];
        byte[] iTwoBuffer = new byte[54];
        bool bThreeSequence = false;
        bool bDoubleSequence = false;

        int iThreeCount = 0;
        int iDoubleCount = 0;

        iThreeCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iThreeBuffer, 3);
        iDoubleCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iTwoBuffer, 2);

        if (iThreeCount <= 0 || iDoubleCount <= 0 || (iThreeCount + iDoubleCount) != iCardCount || (iThreeCount / 3) != (iDoubleCount / 2))
        {
            return false;
        }

        // Same checks as the variation form, except the triples must pass the plain IsSequence, so
        // every triple rank lies below 15 in an unbroken run.
        bThreeSequence = IsSequence(iThreeBuffer, iThreeCount, 3);
        bDoubleSequence = IsVariationSequence(iTwoBuffer, iDoubleCount, 2) || IsSequence(iTwoBuffer, iDoubleCount, 2);

        return bThreeSequence && bDoubleSequence;
    }   /// <summary>
        /// 判断是不是变相飞机
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iSeqX">0，只提出飞机，1，带单，2，带对，3，带混合牌</param>
        /// <param name="bExtVal"></param>
        /// <returns></returns>
    public static bool IsVariationThreeXSequence(byte[] iCardList, int iCardCount, int iSeqX, bool bExtVal = false)
    {

        // Six or more cards; iSeqX picks the kicker rule, and every rule with kickers works out
        // the number of triples from the cards held exactly three times.
        if (iCardCount < 6)
        {
            return false;
        }
        byte[] iThreeBuffer = new byte[54];
        int iThreeCount = 0;
        switch (iSeqX)
        {
            // Bare plane: a multiple of three cards, every rank holding exactly three, in a run
            // under the 2 rules of IsVariationSequence.
            case 0://不带
                //为三的倍数
                if (iCardCount % 3 != 0)
                {
                    return false;
                }
                //判断是否是连队
                return IsVariationSequence(iCardList, iCardCount, 3);
            // One kicker per triple: the card total must be four per triple. Example: 3 3 3 4 4 4
            // 7 9 gives 6 triple cards and 6 / 3 * 4 = 8.
            case 1://带单
                //提出所有牌张数为3的牌
                iThreeCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iThreeBuffer, 3);
                //提取的牌为3的倍数
                if (iThreeCount > 0 && iThreeCount / 3 * 4 == iCardCount)
                {
                    //判断提取的三张牌是否是飞机
                    return IsVariationSequence(iThreeBuffer, iThreeCount, 3);
                }
                break;
            // Two kicker cards per triple, of any ranks, so the total must be five per triple.
            case 2://带对
                //提出所有牌张数为3的牌
                iThreeCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iThreeBuffer, 3);
                //提取的牌为3的倍数
                if (iThreeCount > 0 && iThreeCount / 3 * 5 == iCardCount)
                {
                    //判断提取的三张牌是否是飞机
                    return IsVariationSequence(iThreeBuffer, iThreeCount, 3);

                }
                break;
            // Also five cards per triple, but at least one rank must hold exactly two cards; the
            // number of pairs is not compared with the number of triples here.
            case 3://带对、带单
                //提出所有牌张数为3的牌
                iThreeCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iThreeBuffer, 3);
                //提取的牌为3的倍数,且组合为全部（iCardCount%5）==0或（iThreeCount/3）*2==iCardCount||（iThreeCount/3）*3==iCardCount
                if (iThreeCount > 0 &&
                    iThreeCount / 3 * 5 == iCardCount &&
                    GetCountBySpecifyNumCount(iCardList, iCardCount, 2) != 0)
                {
                    //判断提取的三张牌是否是飞机
                    return IsVariationSequence(iThreeBuffer, iThreeCount, 3);

                }
                break;
        }
        return false;
    }    /// <summary>
         /// 三带X牌型(AAAABBBB)
         /// iSeqX
         /// 0，只提出飞机
         /// 1，带单
         /// 2，带对
         /// 3，带牌
         /// </summary>
    public static bool IsThreeXSequence(byte[] iCardList, int iCardCount, int iSeqX, bool bExtVal = false)
    {
        // Same kicker rules as IsVariationThreeXSequence, but the triples must pass the plain
        // IsSequence, running upward from their lowest rank below 15.
        if (iCardCount < 6)
        {
            return false;
        }
        byte[] cbThreeBuffer = new byte[54];
        int iThreeCount = 0;
        switch (iSeqX)
        {
            // Bare plane: every card in consecutive ranks of exactly three, below 15.
            case 0://不带
                //为三的倍数
                if (iCardCount % 3 != 0)
                {
                    return false;
                }
                //判断是否是连队
                return IsSequence(iCardList, iCardCount, 3);
            case 1://带单
                //提出所有牌张数为3的牌
                iThreeCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, cbThreeBuffer, 3);
                //提取的牌为3的倍数
                if (iThreeCount > 0 && iThreeCount / 3 * 4 == iCardCount)
                {
                    //判断提取的三张牌是否是飞机
                    return IsSequence(cbThreeBuffer, iThreeCount, 3);
                }
                break;
            case 2://带对
                //提出所有牌张数为3的牌
                iThreeCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, cbThreeBuffer, 3);
                //提取的牌为3的倍数
                if (iThreeCount > 0 && iThreeCount / 3 * 5 == iCardCount)
                {
                    //判断提取的三张牌是否是飞机
                    return IsSequence(cbThreeBuffer, iThreeCount, 3);
                }
                break;
            // One pair per triple: five cards per triple and exactly as many pair ranks as
            // triples. Example: 6 6 6 7 7 7 3 3 9 9 gives 6 triple cards, 10 cards in all and 2
            // pair ranks for 2 triples.
            case 3://带对
                //提出所有牌张数为3的牌
                iThreeCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, cbThreeBuffer, 3);
                //提取的牌为3的倍数,且组合为全部（（（iCardCount-iThreeCount）/3*2==（iCardCount-iThreeCount）||
                if ((iThreeCount > 0) &&
                    (iThreeCount / 3 * 5 == iCardCount) &&
                    (GetCountBySpecifyNumCount(iCardList, iCardCount, 2) == iThreeCount / 3)
                    )
                {
                    //判断提取的三张牌是否是飞机
                    return IsSequence(cbThreeBuffer, iThreeCount, 3);
                }
                break;
        }
        return false;
    }   /// <summary>
        /// 是否是变相(aaaabbbbccccddddeeeeffff)
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iSeqX"></param>
        /// <returns></returns>
    public static bool IsVariationFourXSequence(byte[] iCardList, int iCardCount, int iSeqX)
    {
        // Eight or more cards; the groups of four come from ranks held exactly four times, and
        // iSeqX sets what each group carries: 0 nothing, 1 one card, 2 two cards, 3 one pair, 4
        // two pairs.
        if (iCardCount < 8)
        {
            return false;
        }
        byte[] iFourBuffer = new byte[54];
        int iFourCount = 0;
        switch (iSeqX)
        {
            case 0://不带纯飞机
                //为四的倍数
                if (iCardCount % 4 != 0)
                {
                    return false;
                }
                //判断是否连续
                return IsVariationSequence(iCardList, iCardCount, 4);
            case 1://带单
                //提出所有牌张数为4的牌
                iFourCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iFourBuffer, 4);
                //提取的牌为4的倍数
                if (iFourCount > 0 && iFourCount / 4 * 5 == iCardCount)
                {
                    //判断提取的四张牌是否连续
                    return IsVariationSequence(iFourBuffer, iFourCount, 4);
                }
                break;
            case 2://带2单
                //提出所有牌张数为4的牌
                iFourCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iFourBuffer, 4);
                //提取的牌为4的倍数
                if (iFourCount > 0 && iFourCount / 4 * 6 == iCardCount)
                {
                    //判断提取的四张牌是否连续
                    return IsVariationSequence(iFourBuffer, iFourCount, 4);

                }
                break;
            case 3://带对
                //提出所有牌张数为4的牌
                iFourCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iFourBuffer, 4);
                //提取的牌为4的倍数
                if (iFourCount > 0 &&
                    (iFourCount / 4 * 6) == iCardCount &&
                    (iFourCount / 4 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2))
                    )
                {
                    //判断提取的四张牌是否连续
                    return IsVariationSequence(iFourBuffer, iFourCount, 4);
                }
                break;
            // Two pairs per group of four: eight cards per group and twice as many pair ranks as
            // groups. Example: 3333 4444 plus pairs of 5, 6, 7 and 8 gives 8 four-cards, 16 cards
            // in all and 4 pair ranks = 8 / 2.
            case 4://带对
                //提出所有牌张数为4的牌
                iFourCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iFourBuffer, 4);
                //提取的牌为4的倍数
                if ((iFourCount > 0) &&
                    (iFourCount / 4 * 8) == iCardCount &&
                    (iFourCount / 2 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2))
                    )
                {
                    //判断提取的四张牌是否连续
                    return IsVariationSequence(iFourBuffer, iFourCount, 4);
                }
                break;
        }
        return false;
    }   /// <summary>
        /// 是否是偶数序列(a0a1-AAAAa0a1a2a3)
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iSeqX"></param>
        /// <returns></returns>
    public static bool IsFourXSequence(byte[] iCardList, int iCardCount, int iSeqX)
    {
        //判断是否有4组牌
        if (iCardCount < 8)
        {
            // Same kicker rules as IsVariationFourXSequence, but the groups of four must pass the
            // plain IsSequence, so they run upward from their lowest rank and stay below 15.
            return false;
        }
        byte[] iFourBuffer = new byte[54];
        int iFourCount = 0;
        switch (iSeqX)
        {
            case 0://不带纯飞机
                //判定是否为炸弹所用牌数的倍数
                if (iCardCount % 4 != 0)
                {
                    return false;
                }
                //判定是否是顺子(aaabbbcccddd不支持)
                return IsSequence(iCardList, iCardCount, 4);
            case 1://带单张
                //提出四张重复的牌
                iFourCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iFourBuffer, 4);
                //判断出的牌是否为4的倍数，且是否顺子
                if (iFourCount > 0 && iFourCount / 4 * 5 == iCardCount)
                {
                    return IsSequence(iFourBuffer, iFourCount, 4);
                }
                break;
            case 2://带2张
                //提出四张重复的牌
                iFourCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iFourBuffer, 4);
                //判断出的牌是否为4的倍数，且是否顺子
                if (iFourCount > 0 && iFourCount / 4 * 6 == iCardCount)
                {
                    return IsSequence(iFourBuffer, iFourCount, 4);
                }
                break;
            case 3://带对
                //提出四张重复的牌
                iFourCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iFourBuffer, 4);
                //判断出的牌是否为4的倍数，且是否顺子
                if (iFourCount > 0 &&
                    iFourCount / 4 * 6 == iCardCount &&
                    iFourCount / 4 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2))
                {
                    return IsSequence(iFourBuffer, iFourCount, 4);
                }
                break;
            case 4://带2对
                //提出四张重复的牌
                iFourCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iFourBuffer, 4);
                //判断出的牌是否为4的倍数，且是否顺子，含2对
                if (iFourCount > 0 &&
                    iFourCount / 4 * 8 == iCardCount &&
                    iFourCount / 2 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2))
                {
                    return IsSequence(iFourBuffer, iFourCount, 4);
                }
                break;
        }
        return false;
    }   /// <summary>
        /// 拖的牌为N3N2N3N2N3N3
        /// </summary>
    public static bool IsSlave510K(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        //这种情况已经经过预处理，我方请求510K的时候主牌已经N3N2N3N2
        return true;
    }

    #region --无效
    public static bool IsMaster510K(byte[] iCardList, int iCardCount, bool bExtVal)
    {
        //N3N2N3N2N3
        //N3N2A3N2A3
        //判断组牌数量
        if (iCardCount != 3)
        {
            // Needs exactly three cards of one suit; the IsSlave510K step that follows returns
            // true for any input.
            return false;
        }

        //判定是否是同花
        if (!IsSameHuaKind(iCardList, iCardCount, bExtVal))
        {
            return false;
        }
        //判断是否是拖
        if (!IsSlave510K(iCardList, iCardCount, bExtVal))
        {
            return false;
        }
        return true;
    }   /// <summary>
        /// 自动出牌
        /// </summary>
        /// <param name="iHandCard"></param>
        /// <param name="iHandCardCount"></param>
        /// <param name="iBaseCard"></param>
        /// <param name="iBaseCardCount"></param>
        /// <param name="iResultCard"></param>
        /// <param name="iResultCardCount"></param>
        /// <param name="bFirstOut">true代表首出</param>
        /// <returns></returns>
        //不扣牌，出最后一张牌
    public static bool AutoOutCard(byte[] iHandCard, int iHandCardCount, byte[] iBaseCard, int iBaseCardCount, byte[] iResultCard, ref int iResultCardCount, bool bFirstOut)
    {
        // When leading it plays every card sharing the rank of the hand's last card. When
        // following it asks TackOutCardMoreThanLast for a reply and keeps it only if CanOutCard
        // accepts it against the base; a count of 0 then means pass.
        iResultCardCount = 0;
        if (bFirstOut)
        {
            //出最后一张牌
            if (iHandCardCount >= iHandCard.Length || iHandCardCount < 1)
            {
                Debuger.LogError("index is out of rang iHandCardCount" + iHandCardCount + " iHandCard.Length=" + iHandCard.Length);
                return false;
            }
            // Which rank gets led depends on how the caller ordered the hand; after a default
            // SortCard the last card has the lowest extended value.
            TackOutCardBySpecifyCardNum(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iHandCard[iHandCardCount - 1]);
        }
        else
        {
            //试图从手牌提取大于上家的牌
            TackOutCardMoreThanLast(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount);

            //校验第二步从手牌中提取的牌the secendresult
            if (!CanOutCard(iResultCard, iResultCardCount, iBaseCard, iBaseCardCount, iHandCard, iHandCardCount))
            {
                // A rejected pick becomes a pass rather than an error, so this branch still
                // returns true.
                iResultCardCount = 0;
            }
        }

        return true;
    }   /// <summary>
        /// 大于上家的牌
        /// </summary>
        /// <param name="iHandCard"></param>
        /// <param name="iHandCardCount"></param>
        /// <param name="iBaseCard"></param>
        /// <param name="iBaseCardCount"></param>
        /// <param name="iResultCard"></param>
        /// <param name="iResultCardCount"></param>
        /// <param name="bExtVal">无用</param>
        /// <returns></returns>
    public static bool TackOutCardMoreThanLast(byte[] iHandCard, int iHandCardCount, byte[] iBaseCard, int iBaseCardCount, byte[] iResultCard, ref int iResultCardCount, bool bExtVal = false)
    {
        // Works in up to three steps, each run only while nothing has been found: a same-shape
        // reply chosen by the base's shape code, then a fallback for singles, pairs and bombs,
        // then any bomb. The result may still fail to beat the base; AutoOutCard checks it with
        // CanOutCard.
        byte[] iCardList = new byte[54];

        iResultCardCount = 0;
        int iDstShape = GetCardShape(iBaseCard, iBaseCardCount);

        switch (iDstShape)
        {
            case 1:     //单牌
            case 2:    //对子
            case 7:     //三张不带
            case 39://四牌相同点

                //提牌张数等于上家牌数的牌
                byte iNewCardCount = (byte)TackOutBySepcifyCardNumCount(iHandCard, iHandCardCount, iCardList, (byte)iBaseCardCount);

                if (iNewCardCount > 0)
                {
                    //从大取该张牌
                    byte iCardStart = GetSerialByMoreThanSpecifyCard(iCardList, iNewCardCount, iBaseCard[0], (byte)iBaseCardCount, false);

                    //将牌放入结果buff中
                    DataParse.MemCpy(iResultCard, iCardList, 0, iCardStart, iBaseCardCount);

                    //比较牌是否小于出牌
                    if (CompareOnlyOne(iBaseCard[0], iResultCard[0]))
                    {
                        // GetSerialByMoreThanSpecifyCard returns 0 when nothing beats the base, so
                        // the copied cards are compared against the base again before the count is
                        // set.
                        iResultCardCount = iBaseCardCount;
                    }
                }
                break;
            // Three-with-kicker shapes go to TackOutThreeX with kicker mode 3 for a pair and 1 for
            // a single.
            case 10://三张带对
                if (TackOutThreeX(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 3) != 0)
                {
                    return true;
                }
                break;
            case 8://三张带单
                if (TackOutThreeX(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 1) != 0)
                {
                    return true;
                }
                break;
            // Runs of singles, pairs and triples go to TackOutSequence with their group size.
            case 4://五张顺子
                if (TackOutSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 1))
                {
                    return true;
                }
                break;
            case 12://连对
                if (TackOutSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 2))
                {
                    return true;
                }
                break;
            case 14://三顺
                if (TackOutSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 3))
                {
                    return true;
                }
                break;
            // Plane with single kickers: both outcomes break, so success continues to the later
            // steps, which are skipped because the count is set, and failure reaches them with a
            // count of 0.
            case 16://三顺，单带
                //提取两张或一张最小的对牌
                if (TrackOut3XSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 1))
                {
                    break;
                }
                break;
            case 20://三顺，对带
                if (TrackOut3XSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 3))
                {
                    return true;
                }
                break;
            // Shapes with no case here, such as 24, 26, 41 and 0, get no same-shape reply and go
            // on to the bomb steps.
            default://错误类型
                iResultCardCount = 0;
                break;
        }

        //没提取到，被提取的牌比炸弹还小
        if (iResultCardCount == 0)
        {
            switch (iDstShape)
            {
                // A single or a pair can still be beaten by splitting a larger group of two or
                // three cards of a higher rank.
                case 1://单牌
                case 2://对子
                    //扣炸
                    if (TackOutCardByNoSameShape(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iBaseCard, iBaseCardCount))
                    {
                        return true;
                    }
                    break;
                // A bomb is answered by one with at least one more card; TackOutBomb falls back to
                // the joker pair when no such bomb exists.
                case 39://四牌相同点
                    //找张数更多的炸弹
                    if (TackOutBomb(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iBaseCardCount + 1))
                    {
                        return true;
                    }
                    break;
                default:
                    break;
            }
        }

        //第三步按照非同牌型选取
        if (iResultCardCount == 0)
        {
            // Last resort: any bomb of four or more cards, or else the joker pair, chosen from the
            // hand alone.
            TackOutMoreThanLastShape(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iBaseCard, iBaseCardCount);
        }
        return true;
    }   /// <summary>
        /// 循环提牌 4张牌
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iResultCard"></param>
        /// <param name="iResultCardCount"></param>
        /// <param name="iBaseCard"></param>
        /// <param name="iBaseCardCount"></param>
        /// <returns></returns>
    public static bool TackOutMoreThanLastShape(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount, byte[] iBaseCard, int iBaseCardCount)
    {
        // The answer depends only on the hand: whatever TackOutBomb finds with its default size of
        // four.
        iResultCardCount = 0;
        TackOutBomb(iCardList, iCardCount, iResultCard, ref iResultCardCount);
        return true;
    }    /// <summary>
         /// iValue=1
         /// 取得大于等于“AAAbbb“中三连张张数的“AAAbc”，如果有两张或一张三连张，三连张带对
         /// iValue=2
         /// 取得大于“AAAbc”至少大于一个张数的“AAAbb”，如果（c==2）三连张带对
         /// iValue=3
         /// 取得大于三张“AAAbb“中张数“AAAbb”，如果张数等于b带牌
         /// </summary>
         /// <param name="iCardList"></param>
         /// <param name="iCardCount"></param>
         /// <param name="iBaseCard"></param>
         /// <param name="iBaseCount"></param>
         /// <param name="iResultCard"></param>
         /// <param name="iResultCount"></param>
         /// <param name="iValue">1带1组等量，2带2组，3带2，飞机带对</param>
         /// <returns>大于等于“AAAbbb“中三连张张数的“AAAbc”，如果有两张或一张三连张，三连张带对</returns>
    public static byte TackOutThreeX(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCount, int iValue)
    {
        // Builds a triple plus kickers in iResultCard: first the lowest triple in the hand that
        // beats the base triple, then kickers from the other cards. It returns 1 only when the
        // total equals the base count; on any failure iResultCount is 0.
        iResultCount = 0;
        if (iCardCount < iBaseCount)
        {
            return 0;
        }
        byte[] iThreeCard = new byte[54];

        //取得基准三带一中三张牌的属性
        int iDesCardCount = GetBulkBySpecifyCardCount(iBaseCard, iBaseCount, 3);
        // iDesCardCount is the highest rank the base holds exactly three times; the hand's triples
        // come out grouped from low to high.
        byte iThreeCount = (byte)TackOutBySepcifyCardNumCount(iCardList, iCardCount, iThreeCard, 3);
        //取得三张比基准牌属性大的牌属性的起始地址
        if (iThreeCount > 0)
        {
            byte bCard = 0;
            for (int i = 0; i < iBaseCount; ++i)
            {
                if (iDesCardCount == GetCardBulk(iBaseCard[i]))
                {
                    bCard = iBaseCard[i];
                    break;
                }
            }
            // No base card matches when the base has no rank held exactly three times, since a
            // card's plain rank is never 0.
            if (bCard == 0)
            {
                return 0;
            }
            byte iStart = GetSerialByMoreThanSpecifyCard(iThreeCard, iThreeCount, bCard, 3, true);
            DataParse.MemCpy(iResultCard, iThreeCard, 0, iStart, 3);
            //如果大于，取得大于的牌
            if (iDesCardCount >= GetBulkBySpecifyCardCount(iResultCard, 3, 3))
            {
                // GetSerialByMoreThanSpecifyCard gives 0 both for a hit on the first triple and
                // for no hit at all, so the copied triple is checked against the base rank here.
                return 0;
            }
        }
        else
        {
            return 0;
        }

        //取得多余牌中的牌
        byte[] iOtherCard = new byte[54];
        // Kickers are taken from a copy of the hand without the chosen triple; the count is cut by
        // 3 here because RemoveCard compacts the list but leaves its tail and length as they were.
        int iOtherCount = iCardCount;
        DataParse.MemCpy(iOtherCard, iCardList, 0, 0, iCardCount);
        RemoveCard(iResultCard, 3, iOtherCard, iOtherCount);
        iOtherCount -= 3;
        // iLastCount is the number of kicker cards the base carries.
        int iLastCount = iBaseCount - 3;
        //按照要求大者，该提那种牌

        switch (iValue)
        {
            // Singles are tried first, then cards taken from pairs, then cards taken from a spare
            // triple, always lowest ranks first. Example: base 5 5 5 8 with hand 3 3 3 7 7 7 9 J
            // picks 7 7 7 and then the single 9.
            case 1:
            case 2://三带X，带X为“222333456”有对取对牌
                //找一张牌
                iThreeCount = (byte)TackOutBySepcifyCardNumCount(iOtherCard, iOtherCount, iThreeCard, 1);
                if (iThreeCount >= iLastCount)
                {
                    DataParse.MemCpy(iResultCard, iThreeCard, 3, 0, iLastCount);
                    iResultCount = iBaseCount;
                    break;
                }
                //找一对牌
                iThreeCount = (byte)TackOutBySepcifyCardNumCount(iOtherCard, iOtherCount, iThreeCard, 2);
                if (iThreeCount >= iLastCount)
                {
                    DataParse.MemCpy(iResultCard, iThreeCard, 3, 0, iLastCount);
                    iResultCount = iBaseCount;
                    break;
                }
                //找一个三张
                iThreeCount = (byte)TackOutBySepcifyCardNumCount(iOtherCard, iOtherCount, iThreeCard, 3);
                if (iThreeCount >= 3)
                {
                    DataParse.MemCpy(iResultCard, iThreeCard, 3, 0, iLastCount);
                    iResultCount = iBaseCount;
                    break;
                }
                break;
            // Pair kicker: the first two cards of the lowest pair, or else two cards split from
            // the lowest spare triple.
            case 3://三带X，带X为“222333456”无对取单张
                //找一对牌
                iThreeCount = (byte)TackOutBySepcifyCardNumCount(iOtherCard, iOtherCount, iThreeCard, 2);
                if (iThreeCount > 0)
                {
                    DataParse.MemCpy(iResultCard, iThreeCard, 3, 0, iLastCount);
                    iResultCount = iBaseCount;
                    break;
                }
                //找一个三张
                iThreeCount = (byte)TackOutBySepcifyCardNumCount(iOtherCard, iOtherCount, iThreeCard, 3);
                if (iThreeCount >= 3)
                {
                    //如果刚好三带一
                    DataParse.MemCpy(iResultCard, iThreeCard, 3, 0, iLastCount);
                    iResultCount = iBaseCount;
                    break;
                }
                break;
            default:
                iResultCount = 0;
                break;

        }
        //找到的牌数和目标牌相等
        if (iResultCount == iBaseCount)
        {
            return 1;
        }
        iResultCount = 0;
        return 0;
    }   /// <summary>
        /// 取得大于三连张的三连张带对
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iBaseCard"></param>
        /// <param name="iBaseCount"></param>
        /// <param name="iResultCard"></param>
        /// <param name="iResultCardCount"></param>
        /// <returns></returns>
    public static bool TrackOut3Sequence2Sequence(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCardCount)
    {
        // Builds a run of triples followed by a run of pairs: the triples must beat the base's
        // triple run, and the pairs only need to match the base's pair count.
        iResultCardCount = 0;
        if (iCardCount < iBaseCount)
        {
            return false;
        }
        byte[] iTempBuffer = new byte[54];
        int iBaseThreeCount = 0, iLastCount = 0;
        int iResultCount = 0;

        //计算3连张所用张数
        iBaseThreeCount = TackOutBySepcifyCardNumCount(iBaseCard, iBaseCount, iTempBuffer, 3);

        // Fewer than six triple cards means the base has no run of at least two triples.
        if (iBaseThreeCount < 6)
        {
            //出错
            return false;
        }
        //找3连张
        if (!TackOutSequence(iCardList, iCardCount, iTempBuffer, iBaseThreeCount, iResultCard, ref iResultCardCount, 3))
        {
            //没找到3连张，返回
            return false;
        }

        //去掉3连张
        iLastCount = iCardCount;
        // The pairs are searched for in a copy of the hand with the chosen triples removed.
        byte[] iOtherCard = new byte[54];
        int iOtherCount = iLastCount;
        DataParse.MemCpy(iOtherCard, iCardList, 0, 0, iCardCount);
        RemoveCard(iResultCard, iResultCardCount, iOtherCard, iOtherCount);
        //去掉3连张后剩余牌的数量
        iLastCount -= iResultCardCount;

        //取得非3连张需要的牌数
        iResultCount = iBaseCount - iResultCardCount;

        //取得非3连张需要的牌
        byte[] iLastBuffer = new byte[54];
        int iLastBufferCardCount = 0;

        // iTempBuffer now holds the base's pair cards, used only for their count, since bNoComp
        // skips the rank comparison.
        iBaseThreeCount = TackOutBySepcifyCardNumCount(iBaseCard, iBaseCount, iTempBuffer, 2);

        if (!TackOutSequence(iOtherCard, iLastCount, iTempBuffer, iBaseThreeCount, iLastBuffer, ref iLastBufferCardCount, 2, true))
        {
            //无法找到非3连张需要的牌
            return false;
        }
        //成功将3连张牌取得，并且将非3连张需要的牌取得
        DataParse.MemCpy(iResultCard, iLastBuffer, iResultCardCount, 0, iLastBufferCardCount);
        // On success iResultCard holds the triples followed by the pairs, and the count is the sum
        // of both.
        iResultCardCount = iResultCardCount + iLastBufferCardCount;
        return true;
    }   /// <summary>
        /// 提取飞机
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount">手牌数量</param>
        /// <param name="iBaseCard">箱底牌</param>
        /// <param name="iBaseCount">箱底牌数量</param>
        /// <param name="iResultCard">结果牌</param>
        /// <param name="iResultCardCount">结果牌数量</param>
        /// <param name="xValue">默认为0</param>
        /// <returns></returns>
    public static bool TrackOut3XSequence(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCardCount, int xValue)
    {
        // Finds a plane that beats the base's plane, then fills kickers from the cards left over;
        // it succeeds only when the result has exactly the base's card count, and otherwise resets
        // the count to 0.
        iResultCardCount = 0;
        if (iCardCount < iBaseCount)
        {
            return false;
        }
        byte[] iTempBuffer = new byte[54];
        int iBaseThreeCount = 0, iLastCount = 0;
        int iResultCount = 0;

        //计算飞机的牌数
        iBaseThreeCount = TackOutBySepcifyCardNumCount(iBaseCard, iBaseCount, iTempBuffer, 3);

        // The base has to hold at least six cards in ranks of exactly three, that is, a run of at
        // least two triples.
        if (iBaseThreeCount < 6)
        {
            //出错
            return false;
        }
        //找飞机
        if (!TackOutSequence(iCardList, iCardCount, iTempBuffer, iBaseThreeCount, iResultCard, ref iResultCardCount, 3))
        {
            //没找到飞机，返回
            return false;
        }

        //去掉飞机
        iLastCount = iCardCount;
        byte[] iOtherCard = new byte[54];
        int iOtherCount = iLastCount;
        DataParse.MemCpy(iOtherCard, iCardList, 0, 0, iCardCount);
        RemoveCard(iResultCard, iResultCardCount, iOtherCard, iOtherCount);
        //去掉飞机后剩余牌的数量
        iLastCount -= iResultCardCount;

        //取得非飞机需要的牌数
        iResultCount = iBaseCount - iResultCardCount;
        // iResultCount is now the number of kicker cards still needed.
        switch (xValue)
        {
            // Single-kicker mode takes singles first, then cards from pairs, then cards from
            // triples, each step taking what it can and lowering the need. Example: base 3 3 3 4 4
            // 4 5 6 and hand 6 6 6 7 7 7 8 9 9 give the plane 6 6 6 7 7 7, the single 8 and one
            // card of the 9 pair.
            case 1:
            case 2:
                //找单张
                iBaseThreeCount = (byte)TackOutBySepcifyCardNumCount(iOtherCard, iLastCount, iTempBuffer, 1);
                if (iBaseThreeCount >= iResultCount)
                {
                    DataParse.MemCpy(iResultCard, iTempBuffer, iResultCardCount, 0, iResultCount);
                    iResultCardCount = iResultCardCount + iResultCount;
                }
                else
                {
                    DataParse.MemCpy(iResultCard, iTempBuffer, iResultCardCount, 0, iBaseThreeCount);
                    iResultCardCount = iResultCardCount + iBaseThreeCount;
                    iResultCount -= iBaseThreeCount;
                    //找对牌
                    iBaseThreeCount = (byte)TackOutBySepcifyCardNumCount(iOtherCard, iLastCount, iTempBuffer, 2);
                    if (iBaseThreeCount >= iResultCount)
                    {
                        DataParse.MemCpy(iResultCard, iTempBuffer, iResultCardCount, 0, iResultCount);
                        iResultCardCount = iResultCardCount + iResultCount;
                    }
                    else
                    {
                        DataParse.MemCpy(iResultCard, iTempBuffer, iResultCardCount, 0, iBaseThreeCount);
                        iResultCardCount = iResultCardCount + iBaseThreeCount;
                        iResultCount -= iBaseThreeCount;
                        //找三张
                        iBaseThreeCount = (byte)TackOutBySepcifyCardNumCount(iOtherCard, iLastCount, iTempBuffer, 3);
                        if (iBaseThreeCount >= iResultCount)
                        {
                            DataParse.MemCpy(iResultCard, iTempBuffer, iResultCardCount, 0, iResultCount);
                            iResultCardCount = iResultCardCount + iResultCount;
                        }
                    }
                }
                break;
            // Pair-kicker mode takes whole pairs first, then pairs split from triples through
            // TackOutMuchToFew; that second step copies only when it covers all the remaining
            // need.
            case 3:
                //找对牌
                iBaseThreeCount = (byte)TackOutBySepcifyCardNumCount(iOtherCard, iLastCount, iTempBuffer, 2);
                if (iBaseThreeCount >= iResultCount)
                {
                    DataParse.MemCpy(iResultCard, iTempBuffer, iResultCardCount, 0, iResultCount);
                    iResultCardCount = iResultCardCount + iResultCount;
                }
                else
                {
                    DataParse.MemCpy(iResultCard, iTempBuffer, iResultCardCount, 0, iBaseThreeCount);
                    iResultCardCount = iResultCardCount + iBaseThreeCount;
                    iResultCount -= iBaseThreeCount;
                    //找三张和对牌
                    TackOutMuchToFew(iOtherCard, iLastCount, iTempBuffer, ref iBaseThreeCount, 3, 2);
                    if (iBaseThreeCount >= iResultCount)
                    {
                        DataParse.MemCpy(iResultCard, iTempBuffer, iResultCardCount, 0, iResultCount);
                        iResultCardCount = iResultCardCount + iResultCount;
                    }

                }
                break;
            default:
                break;

        }
        //找到的牌数和目标牌相等
        if (iResultCardCount == iBaseCount)
        {
            return true;
        }
        iResultCardCount = 0;
        return false;
    }  /// <summary>
       /// 大于该牌的牌型，提取同类型牌型
       /// </summary>
       /// <param name="iCardList"></param>
       /// <param name="iCardCount"></param>
       /// <param name="iBaseCard"></param>
       /// <param name="iBaseCount"></param>
       /// <param name="iResultCard"></param>
       /// <param name="iResultCount"></param>
       /// <param name="xSequence"></param>
       /// <param name="bNoComp"></param>
       /// <returns></returns>
    public static bool TackOutSequence(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCount, int xSequence, bool bNoComp = false)
    {
        // Searches a copy of the hand, so iCardList itself is left unchanged.
        iResultCount = 0;
        byte[] bCardListTemp = new byte[54];
        int iCardCountTemp = iCardCount;
        DataParse.MemCpy(bCardListTemp, iCardList, 0, 0, iCardCount);
        byte[] bBufferOne = new byte[54];
        int iBufferCardCount = 0;

        int iStart = 0;
        int iBulk = 0;
        int iCount = 0;
        int iTargetCount = iBaseCount;
        int[] iNumList = new int[18];
        Array.Clear(iNumList, 0, 18);

        int K = 0;

        //找出炸弹后，将牌放回牌列表，排序，统计牌的属性
        TackOutAllBomb(bCardListTemp, iCardCountTemp, bBufferOne, ref iBufferCardCount);
        // TackOutAllBomb sets aside only the cards of the smallest bomb size present; those ranks
        // then drop out of the counts, so runs are not built from them.
        RemoveCard(bBufferOne, iBufferCardCount, bCardListTemp, iCardCountTemp);
        iCardCountTemp -= iBufferCardCount;

        // The system sort leaves the copy in ascending order, which the collecting loops need to
        // take the cards of each rank in turn.
        SortCard(bCardListTemp, null, (byte)iCardCountTemp, true);
        for (int i = 0; i < iCardCountTemp; ++i)
        {
            ++iNumList[GetCardBulk(bCardListTemp[i])];
        }

        switch (xSequence)
        {
            // The run must start above the base's lowest single rank, or above 3 when bNoComp is
            // set, and stay below 15. The scan resets at any missing rank and stops at the first
            // run long enough. Example: base 3 4 5 6 7 and hand 4 5 6 7 8 9 give ranks 4 to 8.
            case 1://顺子，各一张  3,456,A  QKAKK
                iTargetCount = iBaseCount;
                if (!bNoComp)
                {
                    iStart = GetSequenceStartPostion(iBaseCard, iBaseCount, xSequence);//上家大小
                }
                else
                {
                    iStart = 3;
                }


                for (int i = iStart + 1; i < 15; ++i)
                {
                    if (iNumList[i] >= 1)
                    {
                        if (iBulk == 0)
                        {
                            iBulk = i;
                        }
                        ++iCount;
                        if (iCount == iTargetCount)
                        {
                            break;
                        }
                    }
                    else
                    {
                        iBulk = 0;
                        iCount = 0;
                    }
                }
                //如果找到顺子，顺子2345，则从遍历开始可以循环一次，如果从3，则遍历完剩余没拿到牌
                if (iCount != iTargetCount)
                {
                    return false;
                }
                // Walking the ascending copy, one card of the wanted rank is taken and the wanted
                // rank moves up by one, until the run is complete.
                for (K = 0; K < iCardCountTemp; ++K)
                {
                    if (GetCardBulk(bCardListTemp[K]) == iBulk)
                    {
                        iResultCard[iResultCount++] = bCardListTemp[K];
                        ++iBulk;
                        --iCount;
                    }
                    //finded success
                    if (iCount == 0)
                    {
                        return true;
                    }
                }
                break;
            case 2://连对, 660055xx

                // Pairs: the target is the number of pairs in the base, and each rank in the run
                // needs at least two cards.
                iTargetCount = iBaseCount / 2;
                if (!bNoComp)
                {
                    iStart = GetSequenceStartPostion(iBaseCard, iBaseCount, xSequence);//上家大小
                }
                else
                {
                    iStart = 3;
                }
                for (K = iStart + 1; K < 15; ++K)
                {
                    if (iNumList[K] >= 2)
                    {
                        if (iBulk == 0)
                        {
                            iBulk = K;
                        }
                        ++iCount;
                        if (iCount == iTargetCount)
                        {
                            break;
                        }
                    }
                    else
                    {
                        iBulk = 0;
                        iCount = 0;
                    }
                }
                if (iCount != iTargetCount)
                {
                    return false;
                }
                int nTempCount = 0;
                //从小牌开始检索
                for (K = 0; K < iCardCountTemp; ++K)
                {
                    if (GetCardBulk(bCardListTemp[K]) == iBulk)
                    {
                        iResultCard[iResultCount++] = bCardListTemp[K];
                        ++nTempCount;
                    }
                    // nTempCount counts the cards taken for the current rank; after two, the next
                    // rank is wanted.
                    if (nTempCount == 2)
                    {
                        nTempCount = 0;
                        ++iBulk;
                        --iCount;
                        if (iCount == 0)
                        {
                            return true;
                        }
                    }
                }
                break;
            // Triples work the same way, with the target being the number of triples and three
            // cards taken per rank.
            case 3://三连, 666555xxx
                iTargetCount = iBaseCount / 3;
                if (!bNoComp)
                {
                    iStart = GetSequenceStartPostion(iBaseCard, iBaseCount, xSequence);//上家大小
                }
                else
                {
                    iStart = 3;
                }
                for (K = iStart + 1; K < 15; ++K)
                {
                    if (iNumList[K] >= 3)
                    {
                        if (iBulk == 0)
                        {
                            iBulk = K;
                        }
                        ++iCount;
                        if (iCount == iTargetCount)
                        {
                            break;
                        }
                    }
                    else
                    {
                        iBulk = 0;
                        iCount = 0;
                    }
                }
                if (iCount != iTargetCount)
                {
                    return false;
                }
                nTempCount = 0;
                //从3开始检索
                for (K = 0; K < iCardCountTemp; ++K)
                {
                    if (GetCardBulk(bCardListTemp[K]) == iBulk)
                    {
                        iResultCard[iResultCount++] = bCardListTemp[K];
                        if (++nTempCount == 3)
                        {
                            nTempCount = 0;
                            ++iBulk;
                            --iCount;
                            if (iCount == 0)
                            {
                                return true;
                            }
                        }
                    }
                }
                break;
        }
        return false;
    }   /// <summary>
        /// 提取比指定牌大的顺子
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iBaseCard"></param>
        /// <param name="iBaseCount"></param>
        /// <returns>是否提取成功</returns>
    public static bool TackOutStraightFlush(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCardCount)
    {
        // Looks suit by suit for a run of single ranks as long as the base, starting above the
        // base's lowest rank and below 15; the first suit that has one wins.
        iResultCardCount = 0;
        //如果数量小于注对牌数量，无比大的对牌
        if (iCardCount < iBaseCount)
        {
            return false;
        }
        //取得被提取牌中最小的牌
        byte iMinCard = (byte)GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1);
        //将数组中的牌复制出
        byte[] iCardListTemp = new byte[54];
        // Works on a copy of the hand with the smallest bomb size removed and sorted ascending, as
        // TackOutSequence does.
        int iCardCountTemp = iCardCount;
        DataParse.MemCpy(iCardListTemp, iCardList, 0, 0, iCardCount);
        //找出炸弹
        byte[] iBufferOne = new byte[54];
        int iBufferCardCount = 0;

        int iStart = 0;
        int iBulk = 0;
        int iCount = 0;
        int iTargetCount = iBaseCount;
        int[] iNumList = new int[18];
        Array.Clear(iNumList, 0, 18);

        int K = 0;

        //找出炸弹后，将牌放回牌列表，排序
        TackOutAllBomb(iCardListTemp, iCardCountTemp, iBufferOne, ref iBufferCardCount);
        RemoveCard(iBufferOne, iBufferCardCount, iCardListTemp, iCardCountTemp);
        iCardCountTemp -= iBufferCardCount;

        //排序
        SortCard(iCardListTemp, null, (byte)iCardCountTemp, true);

        //找出各类的牌，至少有五张牌，如果同种花色牌已经超过基准牌组，则遍历
        byte[] iBufferTwo = new byte[54];

        int iBufferTwoCount = 0;
        // i steps through 0x00, 0x10, 0x20 and 0x30, the high-nibble suit values.
        for (int i = 0; i <= 48; i += 16)
        {
            //清零
            iResultCardCount = 0;
            // Counts and the result are reset for each suit, so a partial run from one suit never
            // carries into the next.
            Array.Clear(iNumList, 0, 18);
            iBulk = 0;
            iCount = 0;
            iBufferTwoCount = TackOutByCardKind(iCardListTemp, iCardCountTemp, iBufferTwo, (byte)i);
            if (iBufferTwoCount >= iBaseCount)
            {
                for (K = 0; K < iBufferTwoCount; ++K)
                {
                    ++iNumList[GetCardBulk(iBufferTwo[K])];
                }
                // Example: base ranks 5 to 9 and a suit holding 7 8 9 10 J Q give the run 7 to J.
                for (int j = iMinCard + 1; j < 15; ++j)
                {
                    if (iNumList[j] >= 1)
                    {
                        if (iBulk == 0)
                        {
                            iBulk = j;
                        }
                        ++iCount;
                        if (iCount == iTargetCount)
                        {
                            break;
                        }
                    }
                    else
                    {
                        iBulk = 0;
                        iCount = 0;
                    }
                }
                if (iCount != iBaseCount)
                {
                    continue;
                }
                for (K = 0; K < iBufferTwoCount; ++K)
                {
                    if (GetCardBulk(iBufferTwo[K]) == iBulk)
                    {
                        iResultCard[iResultCardCount++] = iBufferTwo[K];
                        ++iBulk;
                        --iCount;
                    }
                    //finded success
                    if (iCount == 0)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }   /// <summary>
        /// 检测是否在牌型中包含制定顺序的牌
        /// </summary>
    public static int GetSequenceStartPostion(byte[] iCardList, int iCardCount, int xSequence)
    {
        // Returns the lowest rank holding exactly xSequence cards, or 0 when none does;
        // TackOutSequence starts its search just above this rank. Example: 5 5 6 6 7 7 with 2
        // gives 5.
        byte[] iNumList = new byte[18];
        Array.Clear(iNumList, 0, 18);

        int iReturnValue = 0;
        //取得a,3 2的数目
        for (int i = 0; i < iCardCount; ++i)
        {
            ++iNumList[GetCardBulk(iCardList[i])];
        }

        for (int i = 0; i < 18; ++i)
        {
            if (iNumList[i] == xSequence)
            {
                return i;
            }
        }
        return iReturnValue;
    }    /// <summary>
         /// 复制510k牌
         /// </summary>
    public static bool Copy510K(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount)
    {
        // Keeps the last 5 and the last 10 seen and puts the last card that is neither into the
        // third slot; a missing 5 or 10 leaves a 0 byte in its slot, and the count is 3 in every
        // case.
        iResultCardCount = 0;
        byte bFive = 0;
        byte bTen = 0;
        byte bK = 0;
        for (int i = 0; i < iCardCount; ++i)
        {
            if (GetCardNum(iCardList[i]) == 5)
            {
                bFive = iCardList[i];
            }
            else if (GetCardNum(iCardList[i]) == 10)
            {
                bTen = iCardList[i];
            }
            else
            {
                bK = iCardList[i];
            }
        }
        iResultCard[0] = bFive;
        iResultCard[1] = bTen;
        iResultCard[2] = bK;
        iResultCardCount = 3;
        return true;
    }    /// <summary>
         /// 测试是否是510K
         /// </summary>
    public static bool Test510K(byte[] iCardList, int iCardCount, bool bExtVal = false)
    {
        // True when the cards include a 5, a 10 and at least one card that is neither; any such
        // card sets the third flag.
        bool bFive = false;
        bool bTen = false;
        bool bK = false;

        for (int i = 0; i < iCardCount; ++i)
        {
            if (GetCardNum(iCardList[i]) == 5)
            {
                bFive = true;
            }
            else if (GetCardNum(iCardList[i]) == 10)
            {
                bTen = true;
            }
            else
            {
                bK = true;
            }
        }
        if (bFive && bTen && bK)
        {
            return true;
        }
        return false;
    }   /// <summary>
        /// 扣炸弹
        /// </summary>
        /// <param name="iCardList"></param>
        /// <param name="iCardCount"></param>
        /// <param name="iResultCard"></param>
        /// <param name="iResultCardCount"></param>
        /// <param name="iBaseCard"></param>
        /// <param name="iBaseCardCount"></param>
        /// <returns></returns>
    public static bool TackOutCardByNoSameShape(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount,
         byte[] iBaseCard, int iBaseCardCount)
    {
        // Splits a group to answer a single or a pair: it looks from the lowest rank up for a rank
        // above the base's rank with more cards than the base but fewer than four, and copies
        // base-count cards from it. Example: base single 7 with hand 9 9 and Q Q Q returns one 9.
        iResultCardCount = 0;
        byte[] iNumList = new byte[18];
        int iBaseCardBulk = GetCardBulk(iBaseCard[0]);

        for (int i = 0; i < iCardCount; ++i)
        {
            ++iNumList[GetCardBulk(iCardList[i])];
        }

        for (int i = 0; i < 18; ++i)
        {
            if (iNumList[i] < 4 && iNumList[i] > iBaseCardCount && i > iBaseCardBulk)
            {
                for (int j = 0; j < iCardCount; ++j)
                {
                    if (GetCardBulk(iCardList[j]) == i)
                    {
                        iResultCard[iResultCardCount++] = iCardList[j];
                        if (iResultCardCount == iBaseCardCount)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }    /// <summary>
         /// 判断是否是牌型，判断是否出牌前和以后都有牌
         /// </summary>
    public static bool CanOutCard(byte[] iOutCard, int iOutCount, byte[] iBaseCard, int iBaseCount, byte[] iHandCard, int iHandCount, bool bFirstOut = false)
    {
        //出牌是否符合牌型
        byte iDstShape = GetCardShape(iOutCard, iOutCount);
        if (iDstShape == 0)
        {
            return false;
        }

        //是否为首出
        if (bFirstOut)
        {
            // A lead only needs a valid shape; the base is not looked at.
            return true;
        }

        //取牌型
        byte iSrcShape = GetCardShape(iBaseCard, iBaseCount);

        //比较牌型
        if (iSrcShape > iDstShape)
        {
            //出牌牌型比基准牌小
            return false;
        }
        // Different shapes are compared by code: a base with a higher code is never beaten, and a
        // higher code wins only when it is 39 or more, so a bomb beats any lower shape and the
        // joker pair (41) beats a bomb (39).
        if (iSrcShape < iDstShape)
        {
            //大于炸弹
            if (iDstShape >= 39)
            {
                return true;
            }
            return false;
        }

        //比较同类牌型
        switch (iSrcShape)
        {
            // Singles, pairs and bare triples compare their lowest plain rank, and a tie does not
            // win.
            case 1:    //单牌
            case 2:    //对子
            case 7:     //三张不带
                return (GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1) < GetBulkBySepcifyMinOrMax(iOutCard, iOutCount, 1));

            case 39: //四牌相同点
                // Between bombs, more cards win, and with the same count the higher rank wins.
                // Example: 5 5 5 5 5 beats K K K K, and 9 9 9 9 beats 8 8 8 8.
                if (iBaseCount > iOutCount)
                {
                    return false;
                }
                if (iBaseCount == iOutCount)
                {
                    return (GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1) < GetBulkBySepcifyMinOrMax(iOutCard, iOutCount, 1));
                }
                return true;
            case 4:
            case 12:
            case 14:
                // Runs must have the same length and win by their lowest rank.
                if (iOutCount != iBaseCount)
                {
                    return false;
                }
                return (GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1) < GetBulkBySepcifyMinOrMax(iOutCard, iOutCount, 1));

            case 10://三张带对
            case 8://三张带单
                // Three-with-kicker plays compare the rank held three times, so the kickers never
                // decide.
                return (GetBulkBySpecifyCardCount(iBaseCard, iBaseCount, 3) < GetBulkBySpecifyCardCount(iOutCard, iOutCount, 3));

            case 26://四张带两对
            case 24:  //四张带二张
                // Four-with-kicker plays compare the rank held four times; equal shape codes
                // already mean the same number of extra cards.
                return (GetBulkBySpecifyCardCount(iBaseCard, iBaseCount, 4) < GetBulkBySpecifyCardCount(iOutCard, iOutCount, 4));

            case 16:
            case 20://飞机带对
                // Planes must have the same card count, which for one kicker shape also fixes the
                // number of triples.
                if (iOutCount != iBaseCount)
                {
                    return false;
                }
                // Both sides use the lowest rank held three times.
                return (GetBulkBySpecifySequence(iBaseCard, iBaseCount, 3) < GetBulkBySpecifySequence(iOutCard, iOutCount, 3));

            default:
                // Two joker pairs, and any shape code without a case here, cannot beat each other.
                return false;
        }
    }   /// <summary>
        /// 拆牌 炸弹
        /// </summary>
    public static bool TackOutAllBomb(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount, int iNumCount = 4)
    {
        // Finds the smallest size from iNumCount up to 8 that some rank holds exactly and copies
        // the cards of every rank holding that size; bombs of other sizes are left out, and the
        // result is true in every case.
        iResultCardCount = 0;
        byte[] nBombCard = new byte[54];
        byte iBombCount = GetBombCount(iCardList, iCardCount, iNumCount);
        if (iBombCount < 0)
        {
            return false;
        }
        for (int j = iNumCount; j < 9; ++j)
        {
            int nTakeOutCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, nBombCard, (byte)j);
            if (nTakeOutCount > 0)
            {
                DataParse.MemCpy(iResultCard, nBombCard, iResultCardCount, 0, nTakeOutCount);
                iResultCardCount = iResultCardCount + nTakeOutCount;
                break;
            }
        }
        return true;
    }    /// <summary>
         /// 拆牌 炸弹
         /// </summary>
    public static bool TackOutBomb(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount, int iNumCount = 4)
    {
        // Copies the first j cards for the smallest size j from iNumCount to 8 that some rank
        // holds exactly, which is the lowest rank of that size since the extracted groups run from
        // low to high. With no such group it tries the joker pair. Example: 8 8 8 8 and J J J J
        // give 8 8 8 8 for iNumCount 4.
        iResultCardCount = 0;

        byte[] nBombCard = new byte[54];
        byte iBombCount = GetBombCount(iCardList, iCardCount, iNumCount);
        //获得炸弹数量
        if (iBombCount < 0)
        {
            return false;
        }
        //判断是否产生炸弹
        for (int j = iNumCount; j < 9; ++j)
        {
            int nTakeOutCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, nBombCard, (byte)j);
            //判断是否有牌
            if (nTakeOutCount > 0)
            {
                DataParse.MemCpy(iResultCard, nBombCard, 0, 0, j);
                iResultCardCount = j;
                break;
            }
        }

        //寻找王炸
        if (iResultCardCount == 0)
        {
            TackOutKingBomb(iCardList, iCardCount, iResultCard, ref iResultCardCount);
        }
        return true;
    }    /// <summary>
         /// 王炸
         /// </summary>
    public static bool TackOutKingBomb(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount)
    {
        // Needs exactly one 0x4E and exactly one 0x4F in the hand; the result is those two in that
        // order with a count of 2, and on failure the count stays 0.
        iResultCardCount = 0;
        byte[] iKingBuffer = new byte[8];
        int iKingBufferCount = 0;
        int iCount = 1;
        int nTakeOutCount = TackOutBySpecifyCard(iCardList, iCardCount, iKingBuffer, ref iKingBufferCount, 0x4E);
        if (nTakeOutCount != iCount)
        {
            return false;
        }
        DataParse.MemCpy(iResultCard, iKingBuffer, 0, 0, nTakeOutCount);
        nTakeOutCount = TackOutBySpecifyCard(iCardList, iCardCount, iKingBuffer, ref iKingBufferCount, 0x4F);
        if (nTakeOutCount != iCount)
        {
            return false;
        }
        DataParse.MemCpy(iResultCard, iKingBuffer, iCount, 0, nTakeOutCount);
        iResultCardCount = 2;

        return 0 == iResultCardCount ? false : true;
    }
    #endregion
}
