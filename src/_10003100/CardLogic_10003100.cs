/*
 * Encodes cards as bytes and provides the rules for classifying, comparing and choosing plays in a
 * card game. A card's number comes from its low nibble and its suit from its high nibble, and the
 * codes 78 and 79 are handled apart. GetCardBulk is the hub: most counting methods tally cards
 * into an 18-slot array indexed by its plain rank, while SortCard orders cards by its extended
 * value, which also folds in the suit. GetCardShape turns a set of cards into a numeric shape
 * code. CanOutCard uses those codes to compare a candidate with the previous play, and
 * TackOutCardMoreThanLast uses them to search a hand in stages for a beating play; AutoOutCard
 * chains that search with CanOutCard. The only shared state is the static m_bSortCardStyle, which
 * SortCard reads to decide whether to run a grouping pass; results go into caller-supplied
 * buffers, with counts returned or passed back through ref parameters.
 */
using System;

namespace _10003100
{
    /// <summary>
    /// Every member is static, and the instance constructor creates an object with no fields of its
    /// own. The behavior of each method therefore depends only on its arguments and on
    /// m_bSortCardStyle.
    /// </summary>
    public class CardLogic_10003100
    {
        // *****************************************************************************************************

        public CardLogic_10003100()
        {
        }

        /// <summary>
        /// Sort mode read by SortCard after it has sorted by value: 1 regroups equal ranks through
        /// SortCardByStyle, 2 calls SortCardByKind, and any other value, including the initial 0,
        /// keeps the descending order. Because the field is static, a value set through
        /// SetSortCardStyle applies to every later SortCard call in the process.
        /// </summary>
        public static byte m_bSortCardStyle = 0;

        // *****************************************************************************************************
        //比较牌值大小
        public static bool CompareOnlyOne(byte iFirstCard, byte iNextCard)
        {
            // True only when the second card has the strictly higher plain rank. Equal ranks give
            // false, so suits never break a tie here. Example: first 0x03 (number 4, rank 4) and
            // next 0x01 (number 2, rank 15) give 4 < 15, true.
            return (GetCardBulk(iFirstCard) < GetCardBulk(iNextCard));
        }

        public static byte GetCardNum(byte iCard)
        {
            // The low nibble plus one, so low nibbles 1 to 13 give numbers 2 to 14. The modulo
            // leaves the masked value unchanged because it is already below 16. Example: card 0x2C
            // gives 12 + 1 = 13, and card 0 gives 1.
            return (byte)((iCard & 0x0F) % 0x10 + 1);
        }

        public static byte GetCardHuaKind(byte iCard)
        {
            // Keeps the high nibble in place without shifting it. Callers such as
            // TackOutByCardKind and TackOutStraightFlush therefore compare against 0x00, 0x10,
            // 0x20 or 0x30, and 78 or 79 give 0x40.
            return (byte)(iCard & 0xF0);
        }

        /// <summary>
        /// Scores a set of cards: each card numbered 5 adds 5, each card numbered 10 or 13 adds 10,
        /// and every other number adds nothing. This includes 78 and 79, whose numbers come out as
        /// 15 and 16. Example: numbers 5, 10, 13 and 7 give 25.
        /// </summary>
        public static int FindPoint(byte[] iCardList, int iCardCount)
        {
            int iCard = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                int iCardNum = CardLogic_10003100.GetCardNum(iCardList[i]);
                switch (iCardNum)
                {
                    case 5:
                        {
                            iCard += 5;
                            break;
                        }
                    case 10:
                    case 13:
                        {
                            iCard += 10;
                            break;
                        }
                    default:
                        break;
                }
            }
            return iCard;
        }

        /// <summary>
        /// Returns one of two rank scales. On the plain scale (the default), numbers 3 to 14 keep
        /// their value, number 2 is lifted to 15, and 78 and 79 become 16 and 17, so every value
        /// fits the 18-slot tally arrays. On the extended scale a card is its number times 4 plus
        /// its suit index (the high nibble shifted down), number 2 becomes 60 to 63, and 78 and 79
        /// become 64 and 65. Every distinct code therefore gets its own value. Example: 0x23
        /// (number 4, suit index 2) is 4 plain and 18 extended.
        /// </summary>
        public static byte GetCardBulk(byte iCard, bool bExtVal = false)
        {
            // 78 and 79 are tested first because their low nibbles would otherwise give numbers 15
            // and 16, with a suit index of 4.
            if (iCard == 78 || iCard == 79)
            {
                return (byte)((bExtVal) ? (iCard - 14) : (iCard - 62));
            }

            byte iCardNum = GetCardNum(iCard);
            byte iCardHua = GetCardHuaKind(iCard);
            // Number 2 has to outrank every other number. Plain 15 sits above the top number 14,
            // and extended 60 plus the suit index sits above the top ordinary value 14 × 4 + 3 =
            // 59.
            if (iCardNum == 2)
            {
                if (bExtVal)
                {
                    return ((byte)((iCardHua >> 4) + 60));
                }
                else
                {
                    return 15;
                }
            }
            else
            {
                // Every remaining card falls here, including a 0 left behind by RemoveCard. A 0
                // has number 1, so its plain rank is 1, below every real card.
                return (byte)((bExtVal) ? ((iCardHua >> 4) + (iCardNum) * 4) : iCardNum);
            }
        }

        public static byte GetSortCardStyle()
        {
            return CardLogic_10003100.m_bSortCardStyle;
        }

        // *****************************************************************************************************

        public static void SetSortCardStyle(byte SortCardStyle)
        {
            // The new mode takes effect on the next SortCard call anywhere, since the field is
            // shared by all callers.
            CardLogic_10003100.m_bSortCardStyle = SortCardStyle;
        }

        //根据值来生产牌面  
        public static byte GetCardByValue(int Value)
        {
            // Value indexes a 55-entry table, so only 0 to 54 are accepted and any other value
            // throws IndexOutOfRangeException on the read below. The last two entries are 78 and
            // 79.
            byte[] iCardList =
            {
                0,
                1, 17, 33, 49,
                2, 18, 34, 50,
                3, 19, 35, 51,
                4, 20, 36, 52,
                5, 21, 37, 53,
                6, 22, 38, 54,
                7, 23, 39, 55,
                8, 24, 40, 56,
                9, 25, 41, 57,
                10, 26, 42, 58,
                11, 27, 43, 59,
                12, 28, 44, 60,
                13, 29, 45, 61,
                78,
                79,
            };
            return iCardList[Value];
        }

        //排列扑克
        public static bool SortCard(byte[] iCardList, byte[] bUp, byte iCardCount, bool bSysSort = false)
        {
            bool bSorted = true;
            bool bTempUp;
            int iTempData;
            int iLast = 0;

            // The extended values are computed once and cached here, so each comparison in the
            // passes below is a plain integer test. The 45 slots bound how many cards can be
            // sorted.
            int[] iValue = new int[45];
            System.Array.Clear(iValue, 0, 45);
            //属性提取计算
            if (iCardCount <= 0)
            {
                return false;
            }
            // Cards beyond index 44 stay where they are, because iValue has room for only 45
            // values.
            if (iCardCount > 45)
            {
                iCardCount = 45;
            }
            // iLast is the last index still compared. Each pass carries the smallest remaining
            // value to the end of its range, so the range shrinks by one per pass.
            iLast = iCardCount - 1;
            for (int i = 0; i < iCardCount; i++)
            {
                iValue[i] = GetCardBulk(iCardList[i], true);

            }
            //排序操作(从高到低)
            do
            {
                bSorted = true;
                for (int i = 0; i < iLast; i++)
                {
                    // Strict less-than leaves equal values in place, so repeated identical codes
                    // keep their relative order.
                    if ((iValue[i] < iValue[i + 1]))
                    {
                        //交换位置
                        iTempData = iCardList[i];
                        iCardList[i] = iCardList[i + 1];
                        iCardList[i + 1] = (byte)iTempData;

                        iTempData = iValue[i];
                        iValue[i] = iValue[i + 1];
                        iValue[i + 1] = iTempData;

                        // The flag moving to the later position is rewritten as 0 or 1, while the
                        // one moving forward is copied as is.
                        if (bUp != null)
                        {
                            bTempUp = (bUp[i] == 0) ? false : true;
                            bUp[i] = bUp[i + 1];
                            bUp[i + 1] = (byte)((bTempUp) ? 1 : 0);
                        }
                        // Any swap forces another pass; the loop ends after the first pass that
                        // makes no swap.
                        bSorted = false;
                    }
                }
                iLast--;
            } while (!bSorted);

            // Reversing the descending list gives rising order. TackOutSequence and
            // TackOutStraightFlush depend on this when they walk the cards rank by rank.
            if (bSysSort)
            {
                ReverseCard(iCardList, bUp, iCardCount);
                return true;
            }

            // The style is read only after the value sort, so SortCardByStyle always receives
            // descending input when reached from here.
            byte bySortStyle = CardLogic_10003100.GetSortCardStyle();

            if (bySortStyle == 1)
            {
                // SortCardByStyle calls back into SortCard only when the style is 0, so style 1
                // cannot recurse.
                CardLogic_10003100.SortCardByStyle(iCardList, iCardCount);
            }
            if (bySortStyle == 2)
            {
                CardLogic_10003100.SortCardByKind(iCardList, iCardCount);
            }

            return true;
        }

        //颠倒特定扑克顺序.
        public static bool ReverseCard(byte[] iCardList, byte[] bUp, byte iCardCount)
        {
            // Swaps pairs of cards from both ends inward over the first iCardCount entries; with
            // an odd count the middle card stays put. The method returns true in every case.
            byte iCardTemp = 0;

            for (int i = 0; i < iCardCount / 2; i++)
            {
                iCardTemp = iCardList[i];
                iCardList[i] = iCardList[iCardCount - 1 - i];
                iCardList[iCardCount - 1 - i] = iCardTemp;
            }

            return true;
        }

        //用牌m_bSortCardStyle进行排序.
        public static bool SortCardByStyle(byte[] iCardList, byte iCardCount)
        {
            // With style 0 this defers to SortCard. SortCard then does not come back here, because
            // it calls this method only for style 1.
            if (m_bSortCardStyle == 0)
            {
                SortCard(iCardList, null, iCardCount, false);
                return true;
            }

            // Plain ranks are used, so cards of the same number but different suits form one
            // group. The cards are expected in descending order so that equal ranks already sit
            // next to each other.
            int[] iCardBulkList = new int[45];

            for (int i = 0; i < iCardCount; i++)
            {
                iCardBulkList[i] = GetCardBulk(iCardList[i]);
            }

            int iIndex = 0;

            // Groups are lifted to the front largest first: runs of 8 equal ranks, then 7, and so
            // on down to pairs, each placed right after the groups already moved (iIndex marks
            // that point). Single cards stay at the tail in their previous order. Example: ranks
            // 14,13,13,13,9,9,5 become 13,13,13,9,9,14,5.
            for (int k = 8; k > 1; k--)
            {
                for (int i = iIndex; i < iCardCount; i++)
                {
                    byte[] iSameBulk = new byte[8];
                    int[] iSameBulkValue = new int[8];

                    iSameBulk[0] = iCardList[i];
                    iSameBulkValue[0] = iCardBulkList[i];

                    int iJ = 1;
                    // Gathers up to k equal cards starting at i. A longer run is split, and its
                    // first k cards are taken in this pass.
                    while (iJ < k && i + iJ < iCardCount)
                    {
                        if (iCardBulkList[i] == iCardBulkList[i + iJ])
                        {
                            iSameBulk[iJ] = iCardList[i + iJ];
                            iSameBulkValue[iJ] = iCardBulkList[i + iJ];
                            iJ++;
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (iJ >= k)
                    {
                        // When the group already starts at iIndex nothing moves. Otherwise the
                        // cards from iIndex to i - 1 shift k places right and the saved group
                        // fills the gap. This rotation keeps the order of both parts.
                        if (i != iIndex)
                        {
                            // This loop also walks i back down to iIndex. The advance below relies
                            // on that to step past the group just placed.
                            for (; i > iIndex; i--)
                            {
                                iCardList[i + k - 1] = iCardList[i - 1];
                                iCardBulkList[i + k - 1] = iCardBulkList[i - 1];
                            }

                            for (int j = 0; j < k; j++)
                            {
                                iCardList[iIndex + j] = iSameBulk[j];
                                iCardBulkList[iIndex + j] = iSameBulkValue[j];
                            }
                        }

                        iIndex += k;

                    }
                    // Skips the rest of the run just examined. Together with the loop's i++, this
                    // lands on the first card after the run, or after the moved group.
                    i = i + iJ - 1;
                }

            }

            return true;
        }

        //根据花色大小来对扑克排序.
        public static bool SortCardByKind(byte[] iCardList, byte iCardCount)
        {
            return true;
        }

        //从特定扑克列表里移除另一个特定扑克列表
        public static int RemoveCard(byte[] iRemoveCard, int iRemoveCount, byte[] iCardList, int iCardCount)
        {
            // Removes each card in iRemoveCard once from the first iCardCount entries of
            // iCardList, then packs the survivors to the front. A request longer than the list
            // returns 0 at once and leaves the list untouched.
            if (iRemoveCount > iCardCount)
            {
                return 0;
            }

            int iDeleteCount = 0;

            for (int i = 0; i < iRemoveCount; i++)
            {
                // Only the first matching entry is zeroed for each requested card, so naming the
                // same code twice removes two copies if the list has them.
                for (int j = 0; j < iCardCount; j++)
                {
                    if (iRemoveCard[i] == iCardList[j])
                    {
                        iDeleteCount++;
                        iCardList[j] = 0;
                        break;
                    }
                }
            }

            // The packing pass counts every zero in the range, including any that were there
            // before this call.
            int iTempDelCount = RemoveNummCard(iCardList, iCardCount);

            // The result is 0 when some requested card was not found or the list already held
            // zeros. In both cases the list has already been packed by this point.
            if (iDeleteCount != iTempDelCount)
            {
                return 0;
            }

            return iDeleteCount;
        }


        //清空已经删除的扑克，即 iCardList中值为0的数据,这些都置于后面，
        //原理： iCardList[i - iColseCount] = iCardList[i]; i从0到iCardCount循环
        public static int RemoveNummCard(byte[] iCardList, int iCardCount)
        {
            // Moves each nonzero card left over the zeros before it, keeping the order, and
            // returns how many zeros it passed. The final slots of the range are not cleared and
            // keep their old contents. Example: 7,0,9,0,4 becomes 7,9,4,0,4 and the result is 2.
            int iColseCount = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                if (iCardList[i] != 0)
                {
                    iCardList[i - iColseCount] = iCardList[i];
                }
                else
                {
                    iColseCount++;
                }
            }

            return iColseCount;

        }

        // *****************************************************************************************************

        //是否同牌型
        public static bool IsSameNumCard(byte[] iCardList, int iCardCount, bool bExtVal)
        {

            // Tallies plain ranks, then finds the lowest rank present and checks whether it
            // accounts for every card, which holds only when all cards share one rank.
            byte[] iCardNum = new byte[18];
            System.Array.Clear(iCardNum, 0, 18);

            for (int i = 0; i < iCardCount; i++)
            {
                iCardNum[CardLogic_10003100.GetCardBulk(iCardList[i])]++;
            }

            int j = 0;
            for (; j < 18; j++)
            {
                if (iCardNum[j] != 0)
                {
                    break;
                }
            }
            //挨个查找有没有牌列表里有相同牌的记录，若某个牌相同的个数等于
            //牌列表列数，则可以判定牌列表是相同牌构成的.
            return (iCardNum[j] == iCardCount);
        }

        //是否同花色
        public static bool IsSameHuaKind(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            // An empty list is not treated as one suit. Otherwise every card's high nibble must
            // equal the first card's; 78 and 79 share the high nibble 0x40.
            if (iCardCount <= 0)
            {
                return false;
            }

            byte iCardHua = CardLogic_10003100.GetCardHuaKind(iCardList[0]);

            for (int i = 1; i < iCardCount; i++)
            {
                if (CardLogic_10003100.GetCardHuaKind(iCardList[i]) != iCardHua)
                {
                    return false;
                }
            }
            return true;
        }


        //牌值相同的牌数不少于某个值的牌值个数,生成炸弹牌时用。
        public static byte GetBombCount(byte[] iCardList, int iCardCount, int iNumCount, bool bExtVal = false)
        {
            // Counts the distinct plain ranks that hold at least iNumCount cards. Only ranks 0 to
            // 15 are scanned, so 78 and 79 (ranks 16 and 17) never count. Example: four 7s and
            // five 9s with iNumCount 4 give 2.
            byte[] iCardBulkList = new byte[18];
            System.Array.Clear(iCardBulkList, 0, 18);

            int iBoom = 0;

            for (int i = 0; i < iCardCount; i++)
            {
                iCardBulkList[CardLogic_10003100.GetCardBulk(iCardList[i])]++;
            }
            for (int i = 0; i < 16; i++)
            {
                if (iCardBulkList[i] >= iNumCount)
                {
                    iBoom++;
                }
            }
            return (byte)iBoom;

        }
        // *****************************************************************************************************

        public static byte GetCountBySpecifyNumCount(byte[] iCardList, int iCardCount, int Num)
        {
            // Counts the ranks whose card count is exactly Num, not at least Num, so a triple is
            // not counted as a pair. Example: 5,5,5,9,9 gives 1 for Num 3 and 1 for Num 2. The
            // shape tests use this to demand exactly one triple or one four.
            byte[] iCardBulkList = new byte[18];
            System.Array.Clear(iCardBulkList, 0, 18);

            int iGetCount = 0;

            for (int i = 0; i < iCardCount; i++)
            {
                iCardBulkList[CardLogic_10003100.GetCardBulk(iCardList[i])]++;
            }

            for (int i = 0; i < 18; i++)
            {
                if (iCardBulkList[i] == Num)
                {
                    iGetCount++;
                }
            }

            return (byte)iGetCount;
        }

        public static byte GetCountBySpecifyCard(byte[] iCardList, int iCardCount, byte bCard)
        {
            // Matches whole card codes, suit included, rather than ranks.
            int iCard = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                if (iCardList[i] == bCard)
                {
                    iCard++;
                }
            }

            return (byte)iCard;
        }

        //取出张数为iCount的最大牌值.
        public static byte GetBulkBySpecifyCardCount(byte[] iCardList, int iCardCount, int iCount)
        {
            // Scans plain ranks from 17 down to 1 and returns the highest rank held exactly iCount
            // times, or 0 when there is none. CanOutCard and TackOutThreeX compare three-with and
            // four-with plays by this value. Example: 9,9,9,4 gives 9 for iCount 3.
            byte[] iCardBulkList = new byte[18];
            System.Array.Clear(iCardBulkList, 0, 18);

            for (int i = 0; i < iCardCount; i++)
            {
                iCardBulkList[CardLogic_10003100.GetCardBulk(iCardList[i])]++;
            }

            for (byte i = 17; i > 0; i--)
            {
                if (iCardBulkList[i] == iCount)
                {
                    return i;
                }
            }

            return 0;
        }

        //变成顺子.
        public static bool IsVariationSequence(byte[] iCardList, int iCardCount, int iCount)
        {

            // Accepts cards that form iCount copies of each rank in one run, where the run may end
            // with ranks 14 and 15 joined to the lowest ranks. The card count must be an exact
            // multiple of iCount, and iNeedSequence is the number of distinct ranks such a run
            // needs.
            int iNeedSequence = iCardCount / iCount;

            if (iCardCount != iCount * iNeedSequence)
            {
                return false;
            }

            int iValue1 = 0;
            int iValue2 = 0;
            int iValue3 = 0;
            int iCardRange = 18;

            byte[] iCardBulkList = new byte[18];
            System.Array.Clear(iCardBulkList, 0, 18);

            for (int i = 0; i < iCardCount; i++)
            {
                iCardBulkList[CardLogic_10003100.GetCardBulk(iCardList[i])]++;
            }

            //特判.
            for (int i = 0; i < 18; i++)
            {
                // Every rank present must hold exactly iCount cards. Once this passes, the number
                // of distinct ranks equals iNeedSequence.
                if (iCardBulkList[i] != 0)
                {
                    if (iCardBulkList[i] != iCount)
                    {
                        return false;
                    }
                }
            }

            // Ends holding the lowest rank present, which the span checks below subtract from.
            for (int i = 0; i < 18; i++)
            {
                if (iCardBulkList[i] != 0)
                {
                    iCardRange = i;
                    break;
                }
            }
            // Finds the highest, second-highest and third-highest ranks present; any that do not
            // exist stay 0. Index 0 is never read.
            for (int i = 17; i > 0; i--)
            {
                if (iCardBulkList[i] != 0)
                {
                    iValue1 = i;
                    for (int j = (i - 1); j > 0; j--)
                    {
                        if (iCardBulkList[j] != 0)
                        {
                            iValue2 = j;
                            int k = j - 1;
                            for (; k > 0; k--)
                            {
                                if (iCardBulkList[k] != 0)
                                {
                                    iValue3 = k;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;
                }
            }
            // When the top rank is below 15, the span from the lowest to the highest rank must
            // equal the number of ranks, which rules out gaps. Example: singles 5 to 9 give 9 - 5
            // + 1 = 5, matching the need of 5.
            if (iValue1 < 15)
            {
                //A12
                return ((iValue1 - iCardRange + 1) == iNeedSequence);
            }
            else if (iValue1 == 15)
            {
                // When 15 and 14 are the two top ranks, they close the run, and the other ranks
                // must run unbroken from the lowest up to the third-highest. Example: singles
                // 3,4,5,14,15 give 5 - 3 + 1 = 3 = 5 - 2 and are accepted. With only ranks 14 and
                // 15 present the answer is true at once.
                if (iValue2 == 14)
                {
                    if (iValue3 == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return (((iValue3 - iCardRange + 1) == (iNeedSequence - 2)));
                    }
                }
                else
                {
                    // When 15 is on top without 14, the other ranks must start at rank 3 and run
                    // unbroken to the second-highest. Example: 3,4,5,6,15 gives 6 - 3 + 1 = 4 = 5
                    // - 1 and is accepted.
                    return iCardRange == 3 && (((iValue2 - iCardRange + 1) == (iNeedSequence - 1)));
                }
            }


            // A top rank of 16 or 17, that is 78 or 79, never forms a run.
            return false;
        }

        //是否顺子.
        public static bool IsSequence(byte[] iCardList, int iCardCount, int iCount)
        {

            // Accepts a plain run of iCount copies per rank, with no wrap-around. Ranks 15 and up
            // skip the per-rank check but still count toward iCardCount, so any such card
            // stretches the required run up to rank 15, where it fails.
            byte[] iCardBulkList = new byte[18];
            System.Array.Clear(iCardBulkList, 0, 18);

            for (int i = 0; i < iCardCount; i++)
            {
                iCardBulkList[CardLogic_10003100.GetCardBulk(iCardList[i])]++;
            }

            for (int i = 0; i < 15; i++)
            {
                if (iCardBulkList[i] != 0 && iCardBulkList[i] != iCount)
                {
                    return false;
                }
            }

            int iSeq = iCardCount / iCount;

            // Starting at the lowest rank present, the next iSeq ranks must each hold exactly
            // iCount cards and all stay below 15. Example: pairs of ranks 5, 6 and 7 pass, while
            // pairs of 5, 6 and 8 fail because rank 7 is empty.
            for (int i = 0; i < 15; i++)
            {
                if (iCardBulkList[i] != 0)
                {
                    for (int j = i; j < (i + iSeq); j++)
                    {
                        if ((iCardBulkList[j] != iCount) || (j >= 15))
                        {
                            return false;
                        }
                    }
                    return true;
                }
            }

            return false;
        }

        //取出牌为card的，存入 iResultCardCount 返回取到的个数
        public static byte TackOutBySpecifyCard(byte[] iCardList, int iCardCount, byte[] bCardBuffer, ref int iResultCardCount, byte bCard)
        {
            // Copies every card equal to bCard into bCardBuffer from index 0, then sets
            // iResultCardCount and returns the same count as a byte. The buffer must have room for
            // all the matches.
            iResultCardCount = 0;

            for (int i = 0; i < iCardCount; i++)
            {
                if (iCardList[i] == bCard)
                {
                    bCardBuffer[iResultCardCount++] = iCardList[i];
                }
            }

            return (byte)iResultCardCount;
        }

        //取出牌大小为bCardNum的牌，存入 iDoubleBuffer! 返回取到的牌个数
        public static int TackOutBySepcifyCardNumCount(byte[] iCardList, int iCardCount, byte[] iDoubleBuffer, byte bCardNum, bool bExtVal = false)
        {
            // Gathers every card whose plain rank occurs exactly bCardNum times, grouped rank by
            // rank from the lowest rank up, with each group in hand order. Many callers rely on
            // this layout and step through the result bCardNum cards at a time. Example: hand
            // 9,5,9,5,5 gives 9,9 for bCardNum 2 and 5,5,5 for bCardNum 3.
            int iBufferCardCount = 0;

            int[] iBulkList = new int[18];
            System.Array.Clear(iBulkList, 0, 18);

            for (int i = 0; i < iCardCount; i++)
            {
                iBulkList[CardLogic_10003100.GetCardBulk(iCardList[i])]++;
            }

            for (int i = 0; i < 18; i++)
            {
                if (iBulkList[i] == bCardNum)
                {
                    for (int j = 0; j < iCardCount; j++)
                    {
                        if (i == CardLogic_10003100.GetCardBulk(iCardList[j]))
                        {
                            iDoubleBuffer[iBufferCardCount++] = iCardList[j];
                        }
                    }
                }
            }

            return iBufferCardCount;
        }
        // *****************************************************************************************************

        //取出花色为iCardKind的牌，存入 iDoubleBuffer! 返回取到的牌个数
        public static int TackOutByCardKind(byte[] iCardList, int iCardCount, byte[] iDoubleBuffer, byte iCardKind)
        {
            // iCardKind is compared with the unshifted high nibble, so callers pass values such as
            // 0x00, 0x10, 0x20 or 0x30.
            int iBufferCardCount = 0;

            for (int i = 0; i < iCardCount; i++)
            {
                if (CardLogic_10003100.GetCardHuaKind(iCardList[i]) == iCardKind)
                {
                    iDoubleBuffer[iBufferCardCount++] = iCardList[i];
                }
            }

            return iBufferCardCount;
        }

        //从多张同值牌中各取出少量牌
        public static int TackOutMuchToFew(byte[] iCardList, int iCardCount, byte[] iDoubleBuffer, ref int iBufferCardCount, byte iCardMuch, byte iCardFew)
        {

            // Takes the first iCardFew cards from each rank that occurs exactly iCardMuch times,
            // for example splitting pairs out of triples. The return value is the number of such
            // ranks, and iBufferCardCount receives the number of cards copied. Example:
            // 7,7,7,9,9,9 with 3 and 2 fills 7,7,9,9, sets the count to 4 and returns 2.
            iBufferCardCount = 0;

            int iFindDouble = 0;

            byte[] bCardDouble = new byte[54];
            //查找同值牌
            int iDoubleCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCardDouble, iCardMuch);

            if (iDoubleCount <= 0)
            {
                return iFindDouble;
            }

            // Stepping by iCardMuch lands on the start of each rank group, which depends on the
            // grouped layout produced by the extraction above.
            for (int i = 0; i < iDoubleCount; i += iCardMuch)
            {
                CardLogic_10003100.MemCpy(iDoubleBuffer, bCardDouble, iBufferCardCount, i, iCardFew);
                iBufferCardCount = iBufferCardCount + iCardFew;
                iFindDouble++;
            }
            return iFindDouble;
        }

        //取出特定牌
        public static bool TackOutCardBySpecifyCardNum(byte[] iCardList, int iCardCount, byte[] iBuffer, ref int iBufferCardCount, byte iCard, bool bExtVal = false)
        {

            // Collects every card that shares iCard's plain rank, in any suit, and reports whether
            // at least one was found. AutoOutCard uses it on a lead to play the whole group of the
            // hand's last card.
            iBufferCardCount = 0;

            byte iCardValue = CardLogic_10003100.GetCardBulk(iCard);

            for (int i = 0; i < iCardCount; i++)
            {
                if (CardLogic_10003100.GetCardBulk(iCardList[i]) == iCardValue)
                {
                    // 将牌插入列表中
                    iBuffer[iBufferCardCount++] = iCardList[i];
                }
            }
            // 返回是否取到牌
            return (0 != iBufferCardCount);
        }

        //取第一组比指定牌大的牌的位置
        public static byte GetSerialByMoreThanSpecifyCard(byte[] iCardList, int iCardCount, byte iCard, byte iBaseCardCount, bool bExtValue)
        {

            // Walks iCardList in strides of iBaseCardCount, looking only at the first card of each
            // stride, and returns the index of the first one whose plain rank beats iCard's.
            // Because the loop breaks on that first hit, the minimum tracking records nothing
            // more. With no hit the result is 0, the same as a hit at index 0, so callers confirm
            // the pick afterward. Example: strides of 2 over ranks 5,5,8,8,12,12 against a 7 give
            // index 2.
            byte bySerialValue = 0;
            byte bySerialMin = 0xFF;

            int Index = GetCardBulk(iCard);

            for (byte i = 0; i < iCardCount; i += iBaseCardCount)
            {
                int val = CardLogic_10003100.GetCardBulk(iCardList[i]);
                if (val < bySerialMin && val > Index)
                {
                    bySerialMin = (byte)val;
                    bySerialValue = i;
                    break;
                }
            }
            return bySerialValue;
        }

        //取从指定位置开始取到的指定牌的索引。
        public static int GetSerialBySpecifyCard(byte[] iCardList, int iStart, int iCardCount, byte iCard)
        {

            // 取牌循环
            for (int i = iStart; i < iCardCount; i++)
            {
                // 取指定牌
                if (iCardList[i] == iCard)
                {
                    // Returns the first index at or after iStart holding exactly the code iCard.
                    // The result is -1 when there is no match, which includes the case where
                    // iStart is not below iCardCount.
                    return i;
                }
            }
            return (-1);
        }

        //取得特定变化顺子的牌值
        public static byte GetBulkBySpecifyVariationSequence(byte[] iCardList, int iCardCount, int iSequence)
        {

            // Uses the same top-three rank search as IsVariationSequence, but only ranks held
            // exactly iSequence times take part. A rank comes back only when the highest is 15:
            // the third-highest when 14 is second (or 2 when there is no third), otherwise the
            // second-highest. Any other layout gives 0. Example: 3,4,5,14,15 with iSequence 1
            // gives 5.
            int iValue1 = 0;
            int iValue2 = 0;
            int iValue3 = 0;

            byte[] iCardBulkList = new byte[18];
            System.Array.Clear(iCardBulkList, 0, 18);

            for (int i = 0; i < iCardCount; i++)
            {
                iCardBulkList[CardLogic_10003100.GetCardBulk(iCardList[i])]++;
            }
            for (int i = 17; i > 0; i--)
            {
                if (iCardBulkList[i] == iSequence)
                {
                    iValue1 = i;
                    for (int j = (i - 1); j > 0; j--)
                    {
                        if (iCardBulkList[j] == iSequence)
                        {
                            iValue2 = j;
                            int k = j - 1;
                            for (; k > 0; k--)
                            {
                                if (iCardBulkList[k] == iSequence)
                                {
                                    iValue3 = k;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;
                }
            }
            if (iValue1 == 15)
            {
                if (iValue2 == 14)
                {
                    if (iValue3 == 0)
                    {
                        return 2;
                    }
                    else
                    {
                        return (byte)iValue3;
                    }
                }
                else
                {
                    return (byte)iValue2;
                }
            }

            return 0;
        }

        //取从指定牌值顺子
        public static byte GetBulkBySpecifySequence(byte[] iCardList, int iCardCount, int iSequence)
        {
            // Returns the lowest plain rank below 15 that is held exactly iSequence times, or 0
            // when there is none. CanOutCard compares three-run plays by this value.
            byte[] iCardBulkList = new byte[18];
            System.Array.Clear(iCardBulkList, 0, 18);

            for (int i = 0; i < iCardCount; i++)
            {
                iCardBulkList[CardLogic_10003100.GetCardBulk(iCardList[i])]++;
            }

            for (byte i = 0; i < 15; i++)
            {
                if (iCardBulkList[i] == iSequence)
                {
                    return i;
                }
            }

            return 0;
        }

        // *****************************************************************************************************

        //取大小极值牌值
        public static int GetBulkBySepcifyMinOrMax(byte[] iCardList, int iCardCount, int MinOrMax, bool bExtVal = false)
        {
            // Starts from the first card's plain rank, so the list must hold at least one card.
            // MinOrMax 1 returns the lowest rank, 0xFF the highest, and any other value just the
            // first card's rank. Example: ranks 9, 4, 12 give 4 for 1 and 12 for 0xFF.
            int iResultVal = GetCardBulk(iCardList[0]);

            if (MinOrMax == 1)
            {
                for (int i = 1; i < iCardCount; i++)
                {
                    if (GetCardBulk(iCardList[i]) < iResultVal)
                    {
                        iResultVal = GetCardBulk(iCardList[i]);
                    }
                }
            }
            else if (MinOrMax == 0xFF)
            {
                for (int i = 1; i < iCardCount; i++)
                {
                    if (GetCardBulk(iCardList[i]) > iResultVal)
                    {
                        iResultVal = GetCardBulk(iCardList[i]);
                    }
                }
            }

            return iResultVal;
        }
        // *****************************************************************************************************

        //单牌.
        public static bool IsOnlyOne(byte[] iCardList, int iCardCount)
        {

            // Only the count is checked; the card itself is not inspected.
            return (iCardCount == 1);
        }

        //获得牌形
        public static byte GetCardShape(byte[] iCardList, int iCardCount, bool bExlVol = false)
        {
            //单牌
            if (IsOnlyOne(iCardList, iCardCount))
            {
                // Any single card is shape 1, including 78 or 79. The shape codes returned here
                // are the numbers CanOutCard compares, and 39 and 41 act as the bombs.
                return 1;
            }

            //对子
            if (IsDouble(iCardList, iCardCount))
            {
                // Two cards of the same plain rank. The pair 78 and 79 fails here because its
                // ranks are 16 and 17, so it reaches the king-bomb test below.
                return 2;
            }
            //三条
            if (IsThreeX(iCardList, iCardCount, 0))
            {
                // Exactly three cards of one rank. Four or more of one rank fall through to the
                // bomb test, since IsThreeX demands a rank held exactly three times.
                return 7;
            }
            //王炸
            if (IsKingBomb(iCardList, iCardCount))
            {
                // Returned ahead of the bomb test. The code 41 being above 39 is what lets
                // CanOutCard rank this pair above any bomb.
                return 41;
            }
            //炸弹
            if (IsBomb(iCardList, iCardCount))
            {
                // Four or more cards of one rank, with no upper limit, so even eight equal cards
                // count as a bomb rather than a four-with shape.
                return 39;
            }
            //三带一对
            if (IsThreeX(iCardList, iCardCount, 3))
            {
                // Tested before three-with-one so that five cards made of a triple and a true pair
                // are shape 10. GetCardShape never asks IsThreeX for form 2, so five cards of
                // 3+1+1 end as shape 0.
                return 10;
            }
            //三带一
            if (IsThreeX(iCardList, iCardCount, 1))
            {
                return 8;
            }
            //四带两对
            if (IsFourX(iCardList, iCardCount, 4))
            {
                // Eight cards made of one four and exactly two pair ranks. This is checked before
                // four-with-two-singles, which would not accept eight cards anyway.
                return 26;
            }
            //四带两单
            if (IsFourX(iCardList, iCardCount, 2))
            {
                // Six cards with exactly one rank held four times, whatever the other two are, so
                // a four plus a pair also lands here.
                return 24;
            }
            // 顺子
            if (IsStraight(iCardList, iCardCount))
            {
                // Five or more single ranks in an unbroken run below rank 15, so number 2, 78 and
                // 79 can never be part of a straight.
                return 4;
            }
            // 连对
            if (IsDoubleSequence(iCardList, iCardCount))
            {
                // At least three consecutive ranks held exactly twice each.
                return 12;
            }
            // 三顺带对
            if (IsThreeXSequence(iCardList, iCardCount, 3))
            {
                // The three-run tests go from the most demanding kickers to none: with pairs
                // first, then with one card per triple, then bare.
                return 20;
            }
            // 三顺带一
            if (IsThreeXSequence(iCardList, iCardCount, 1))
            {
                return 16;
            }
            //纯三顺
            if (IsThreeXSequence(iCardList, iCardCount, 0))
            {
                return 14;
            }

            // Nothing matched. CanOutCard refuses shape 0 as a play, and when 0 is the previous
            // play it lets only bombs through.
            return 0;
        }
        // *****************************************************************************************************

        //获取倍率
        public static byte GetBkCardMul(byte cbBkCardType)
        {
            // Eight-entry lookup indexed by type.
            byte[] CardMulti =
            {
                1,	//0
                4,	//1
                2,	//2
                2,	//3
                3,	//4
                3,	//5
                3,	//6
                4		//7
            };

            // Only types 1 to 7 read the table; 0 and anything above 7 give 1. Example: type 4
            // gives 3 and type 1 gives 4.
            if (((0 < cbBkCardType) && (cbBkCardType <= 7)))
            {
                return CardMulti[cbBkCardType];
            }
            return 1;
        }

        //对子类型
        public static bool IsDouble(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            //数据效验
            if (iCardCount != 2)
            {
                // Anything other than two cards is not a pair; IsSameNumCard makes the rank check.
                return false;
            }

            return IsSameNumCard(iCardList, iCardCount, bExtVal);
        }

        //三条类型
        public static bool IsThreeX(byte[] iCardList, int iCardCount, int iX, bool bExtVal = false)
        {
            //数据效验
            if ((iCardCount > 5) || (iCardCount < 3))
            {
                // A three-with shape can only have three to five cards.
                return false;
            }

            //只有一个三张
            if (GetCountBySpecifyNumCount(iCardList, iCardCount, 3) != 1)
            {
                // Exactly one rank must be held exactly three times, so a four of a kind, which
                // has no such rank, fails here.
                return false;
            }

            // iX selects the kicker form: 0 is bare, 1 adds one card, 2 adds two cards of any
            // kind, and 3 adds one pair.
            switch (iX)
            {
                //纯三张
                case 0:
                    {
                        return iCardCount == 3;
                    }

                //三带一张
                case 1:
                    {
                        return iCardCount == 4;
                    }

                //三带二张
                case 2:
                    {
                        return iCardCount == 5;
                    }

                //三带一对
                case 3:
                    {
                        // This form does not check the card count itself. Within three to five
                        // cards holding one triple, exactly one pair rank can only mean five cards
                        // made of a triple and a pair.
                        return GetCountBySpecifyNumCount(iCardList, iCardCount, 2) == 1;
                    }
            }

            return false;
        }

        //四带 iX张
        public static bool IsFourX(byte[] iCardList, int iCardCount, int iX)
        {
            //数据效验
            if ((iCardCount > 8) || (iCardCount < 4))
            {
                // Four to eight cards; exactly one rank held exactly four times is demanded next.
                return false;
            }

            //只有一个四张
            if (GetCountBySpecifyNumCount(iCardList, iCardCount, 4) != 1)
            {
                return false;
            }

            // iX forms: 0 is a bare four, 1 adds one card, 2 adds two cards of any kind, 3 adds
            // one pair (six cards), and 4 adds two pairs (eight cards). Any other value gives
            // false.
            switch (iX)
            {
                //纯四张
                case 0:
                    {
                        return iCardCount == 4;
                    }

                //带一单
                case 1:
                    {
                        return iCardCount == 5;
                    }

                //带两单
                case 2:
                    {
                        return iCardCount == 6;
                    }

                //带一对
                case 3:
                    {
                        if (iCardCount == 6)
                        {
                            if (1 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                //带两对
                case 4:
                    {
                        if (iCardCount == 8)
                        {
                            if (2 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                default:
                    return false;
            }

            return false;
        }

        //判断是否王炸,单王的，双王
        public static bool IsKingBomb(byte[] iCardList, int iCardCount)
        {
            //两张判断
            if (iCardCount != 2)
            {
                return false;
            }

            for (int i = 0; i < iCardCount; i++)
            {
                // Each of the two cards has to be 78 or 79.
                if ((iCardList[i] != 78) && (iCardList[i] != 79))
                {
                    return false;
                }
            }

            return true;
        }

        //炸弹
        public static bool IsBomb(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            //数目判断
            if (iCardCount < 4)
            {
                // Fewer than four cards is never a bomb. Otherwise all cards must share one plain
                // rank.
                return false;
            }

            return IsSameNumCard(iCardList, iCardCount, bExtVal);
        }

        /// <summary>
        /// A bomb whose cards also all share one high nibble.
        /// </summary>
        public static bool IsBombSameHua(byte[] iCardList, int iCardCount)
        {
            if (!IsBomb(iCardList, iCardCount))
            {
                return false;
            }

            if (!IsSameHuaKind(iCardList, iCardCount))
            {
                return false;
            }

            return true;
        }

        //同花
        public static bool IsFlush(byte[] iCardList, int iCardCount)
        {
            // Any non-empty list of cards sharing one high nibble qualifies, including a single
            // card.
            return IsSameHuaKind(iCardList, iCardCount);
        }

        /// <summary>
        /// The suit test runs first, then the straight test with its five-card minimum, and both
        /// must pass.
        /// </summary>
        public static bool IsStraightFlush(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            if (!IsSameHuaKind(iCardList, iCardCount, bExtVal))
            {
                return false;
            }

            if (!IsStraight(iCardList, iCardCount, bExtVal))
            {
                return false;
            }

            return true;
        }

        //单顺子，就是变化后的单顺子
        public static bool IsVariationStraight(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            //数目判断
            if (iCardCount < 5)
            {
                // Five or more single cards whose run may close with ranks 14 and 15, as
                // IsVariationSequence allows.
                return false;
            }

            return IsVariationSequence(iCardList, iCardCount, 1);
        }

        //单顺子
        public static bool IsStraight(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            //变化长度判断
            if (iCardCount < 5)
            {
                // Five cards is the minimum length.
                return false;
            }

            //顺序效验
            return IsSequence(iCardList, iCardCount, 1);

        }

        //变换的连对
        public static bool IsVariationDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            //数目判断
            if (iCardCount % 2 != 0 || iCardCount < 4)
            {
                // Any even count of four or more, that is two or more pairs, whereas
                // IsDoubleSequence starts at three pairs.
                return false;
            }

            //过滤类型
            return IsVariationSequence(iCardList, iCardCount, 2);
        }

        //连对
        public static bool IsDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            //数目判断,至少3连对 3*2=6.
            if (iCardCount % 2 != 0 || iCardCount < 6)
            {
                // IsSequence then requires exactly two cards per rank, so a triple inside the run
                // breaks it.
                return false;
            }

            //过滤类型
            return IsSequence(iCardList, iCardCount, 2);
        }

        //变化三条带二对
        public static bool IsVariationThreeSequenceDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            //数目判断
            if (iCardCount < 10)
            {
                // Ten cards is the smallest possible size: two triples plus two pairs.
                return false;
            }

            byte[] bCard = new byte[54];
            byte[] iDouble = new byte[54];

            bool bSuccess = false;
            bool bDuiSuccess = false;

            int iCardCount1 = 0;
            int iDubCount2 = 0;

            // Splits the hand into cards of ranks held exactly three times and ranks held exactly
            // twice. Every card must fall into one of the two groups, and the number of triple
            // ranks must equal the number of pair ranks. Example: 5,5,5,6,6,6,8,8,9,9 gives 6 and
            // 4 cards, which is 2 groups each.
            iCardCount1 = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 3);
            iDubCount2 = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iDouble, 2);

            //错误判断
            if (iCardCount1 <= 0 || iDubCount2 <= 0 || (iCardCount1 + iDubCount2) != iCardCount || iCardCount1 / 3 != iDubCount2 / 2)
            {
                return false;
            }

            //处理三张
            bSuccess = IsVariationSequence(bCard, iCardCount1, 3);

            //处理对牌
            bDuiSuccess = IsVariationSequence(iDouble, iDubCount2, 2) || IsSequence(iDouble, iDubCount2, 2);

            // The triples may wrap through 14 and 15, the pairs may form either kind of run, and
            // both parts must pass.
            return (bSuccess && bDuiSuccess);
        }

        //三顺二顺(555 666 88 99)
        public static bool IsThreeSequenceDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            //数目判断
            if (iCardCount < 10)
            {
                return false;
            }

            byte[] bCard = new byte[54];
            byte[] iDouble = new byte[54];

            bool bSuccess = false;
            bool bDuiSuccess = false;

            int iCardCount1 = 0;
            int iDubCount2 = 0;

            // Uses the same split, counts and pair rule as IsVariationThreeSequenceDoubleSequence;
            // only the triple run has to be a plain run below rank 15.
            iCardCount1 = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 3);
            iDubCount2 = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iDouble, 2);

            //错误判断
            if (iCardCount1 <= 0 || iDubCount2 <= 0 || (iCardCount1 + iDubCount2) != iCardCount || iCardCount1 / 3 != iDubCount2 / 2)
            {
                return false;
            }

            //处理三张
            bSuccess = IsSequence(bCard, iCardCount1, 3);

            //处理对牌
            bDuiSuccess = IsVariationSequence(iDouble, iDubCount2, 2) || IsSequence(iDouble, iDubCount2, 2);

            return (bSuccess && bDuiSuccess);
        }

        //变化的三顺带牌
        public static bool IsVariationThreeXSequence(byte[] iCardList, int iCardCount, int iSeqX, bool bExtVal = false)
        {
            //数目判断
            if (iCardCount < 6)
            {
                // Six cards is the smallest three-run, made of two triples.
                return false;
            }

            byte[] bCard = new byte[54];
            int iSetOut = 0;

            // iSeqX 1 needs one kicker per triple (4n cards), and 2 and 3 need two per triple (5n
            // cards). Form 3 only asks that some pair rank exists anywhere in the cards, not one
            // pair per triple.
            switch (iSeqX)
            {
                //纯三顺
                case 0:
                    {
                        //错误判断
                        if (iCardCount % 3 != 0)
                        {
                            return false;
                        }

                        return IsVariationSequence(iCardList, iCardCount, 3);
                    }

                //三顺一
                case 1:
                    {
                        // Only ranks held exactly three times count as triples, so a kicker that
                        // shares a triple's rank turns it into a four and drops it from the run.
                        iSetOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 3);

                        //错误判断
                        if ((iSetOut > 0) && (iSetOut / 3 * 4 == iCardCount))
                        {
                            return IsVariationSequence(bCard, iSetOut, 3);
                        }
                    }
                    break;

                //三顺二
                case 2:
                    {
                        iSetOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 3);

                        //错误判断
                        if ((iSetOut > 0) && (iSetOut / 3 * 5 == iCardCount))
                        {
                            return IsVariationSequence(bCard, iSetOut, 3);
                        }
                    }
                    break;

                //三顺带对
                case 3:
                    {
                        iSetOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 3);

                        //错误判断
                        if ((iSetOut > 0) && (iSetOut / 3 * 5 == iCardCount))
                        {
                            if (GetCountBySpecifyNumCount(iCardList, iCardCount, 2) != 0)
                            {
                                return IsVariationSequence(bCard, iSetOut, 3);
                            }
                        }
                    }
                    break;
            }

            return false;
        }

        //三顺(带牌)
        public static bool IsThreeXSequence(byte[] iCardList, int iCardCount, int iSeqX, bool bExtVal = false)
        {
            //数目判断
            if (iCardCount < 6)
            {
                return false;
            }
            byte[] bCards = new byte[54];
            int iCardOut = 0;
            // Works like the variation form but with plain runs, and form 3 here also requires the
            // number of pair ranks to equal the number of triples. Example: 3,3,3,4,4,4,7,7,9,9
            // has 6 triple cards, 10 = 6 / 3 × 5 and two pair ranks, so GetCardShape returns 20
            // for it.
            switch (iSeqX)
            {
                //纯三顺
                case 0:
                    {
                        //错误判断
                        if (iCardCount % 3 != 0)
                        {
                            return false;
                        }

                        return IsSequence(iCardList, iCardCount, 3);
                    }

                //三顺一
                case 1:
                    {
                        iCardOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCards, 3);

                        //错误判断
                        if ((iCardOut > 0) && (iCardOut / 3 * 4 == iCardCount))
                        {
                            return IsSequence(bCards, iCardOut, 3);
                        }
                    }
                    break;
                case 2:
                    {
                        iCardOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCards, 3);

                        //错误判断
                        if ((iCardOut > 0) && (iCardOut / 3 * 5 == iCardCount))
                        {
                            return IsSequence(bCards, iCardOut, 3);
                        }
                    }
                    break;
                case 3:
                    {
                        iCardOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCards, 3);

                        //错误判断
                        if ((iCardOut > 0) && (iCardOut / 3 * 5 == iCardCount) && (GetCountBySpecifyNumCount(iCardList, iCardCount, 2) == iCardOut / 3))
                        {
                            return IsSequence(bCards, iCardOut, 3);
                        }
                    }
                    break;
            }

            return false;


        }

        //变化的四顺带牌
        public static bool IsVariationFourXSequence(byte[] iCardList, int iCardCount, int iSeqX)
        {
            //数目判断
            if (iCardCount < 8)
            {
                // Eight cards is the smallest four-run, made of two fours.
                return false;
            }

            byte[] bCard = new byte[54];
            int iSetOut = 0;

            // Kicker rules by iSeqX: 1 adds one card per four (5n), 2 adds two (6n), 3 adds one
            // pair per four, and 4 adds two pairs per four (8n, with four-card count / 2 pair
            // ranks). Example for 4: two fours plus four pairs make 16 cards, and 8 / 2 = 4 pair
            // ranks.
            switch (iSeqX)
            {
                //纯四顺
                case 0:
                    {
                        //错误判断
                        if (iCardCount % 4 != 0)
                        {
                            return false;
                        }

                        return IsVariationSequence(iCardList, iCardCount, 4);
                    }

                //四顺一
                case 1:
                    {
                        iSetOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 4);

                        //错误判断
                        if ((iSetOut > 0) && (iSetOut / 4 * 5 == iCardCount))
                        {
                            return IsVariationSequence(bCard, iSetOut, 4);
                        }
                    }
                    break;

                //四顺二
                case 2:
                    {
                        iSetOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 4);

                        //错误判断
                        if ((iSetOut > 0) && (iSetOut / 4 * 6 == iCardCount))
                        {
                            return IsVariationSequence(bCard, iSetOut, 4);
                        }
                    }
                    break;

                //四顺二对
                case 3:
                    {
                        iSetOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 4);

                        //错误判断
                        if ((iSetOut > 0) && (iSetOut / 4 * 6 == iCardCount) && (iSetOut / 4 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2)))
                        {
                            return IsVariationSequence(bCard, iSetOut, 4);
                        }
                    }
                    break;


                //四顺四对
                case 4:
                    {
                        iSetOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 4);

                        //错误判断
                        if ((iSetOut > 0) && (iSetOut / 4 * 8 == iCardCount) && (iSetOut / 2 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2)))
                        {
                            return IsVariationSequence(bCard, iSetOut, 4);
                        }
                    }
                    break;
            }

            return false;
        }

        //四顺带牌
        public static bool IsFourXSequence(byte[] iCardList, int iCardCount, int iSeqX)
        {
            //数目判断
            if (iCardCount < 8)
            {
                return false;
            }

            byte[] bCard = new byte[54];
            int iSetOut = 0;

            // Uses the same kicker rules as IsVariationFourXSequence, but the fours must form a
            // plain run below rank 15.
            switch (iSeqX)
            {
                //纯四顺
                case 0:
                    {
                        //错误判断
                        if (iCardCount % 4 != 0)
                        {
                            return false;
                        }

                        return IsSequence(iCardList, iCardCount, 4);
                    }

                //四顺一
                case 1:
                    {
                        iSetOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 4);

                        //错误判断
                        if ((iSetOut > 0) && (iSetOut / 4 * 5 == iCardCount))
                        {
                            return IsSequence(bCard, iSetOut, 4);
                        }
                    }
                    break;

                //四顺二
                case 2:
                    {
                        iSetOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 4);

                        //错误判断
                        if ((iSetOut > 0) && (iSetOut / 4 * 6 == iCardCount))
                        {
                            return IsSequence(bCard, iSetOut, 4);
                        }
                    }
                    break;

                //四顺二对
                case 3:
                    {
                        iSetOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 4);

                        //错误判断
                        if ((iSetOut > 0) && (iSetOut / 4 * 6 == iCardCount) && (iSetOut / 4 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2)))
                        {
                            return IsSequence(bCard, iSetOut, 4);
                        }
                    }
                    break;

                //四顺四对
                case 4:
                    {
                        iSetOut = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCard, 4);

                        //错误判断
                        if ((iSetOut > 0) && (iSetOut / 4 * 8 == iCardCount) && (iSetOut / 2 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2)))
                        {
                            return IsSequence(bCard, iSetOut, 4);
                        }
                    }
                    break;
            }

            return false;
        }

        public static bool IsSlave510K(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            return true;
        }

        public static bool IsMaster510K(byte[] iCardList, int iCardCount, bool bExtVal)
        {
            //数目判断
            if (iCardCount != 3)
            {
                // Needs exactly three cards that all share one high nibble, and the final answer
                // is taken from IsSlave510K.
                return false;
            }

            //是否同花
            if (!IsSameHuaKind(iCardList, iCardCount, bExtVal))
            {
                return false;
            }

            return IsSlave510K(iCardList, iCardCount, bExtVal);

        }

        /// <summary>
        /// Puts a suggested play into iResultCard. It returns false only when a lead is asked for
        /// with an empty hand or a count beyond the array; every other path returns true, and an
        /// empty suggestion is signalled by iResultCardCount 0.
        /// </summary>
        public static bool AutoOutCard(byte[] iHandCard, int iHandCardCount, byte[] iBaseCard, int iBaseCardCount, byte[] iResultCard, ref int iResultCardCount, bool bFirstOut)
        {
            iResultCardCount = 0;
            if (bFirstOut)
            {
                // Guards the read of the hand's last card just below.
                if (iHandCardCount > iHandCard.Length || iHandCardCount < 1)
                {
                    UnityEngine.Debug.LogError("index is out of rang iHandCardCount" + iHandCardCount + " iHandCard.Length=" + iHandCard.Length);
                    return false;
                }
                // A lead plays every card that shares the plain rank of the last card in the
                // array, whatever its suit.
                CardLogic_10003100.TackOutCardBySpecifyCardNum(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iHandCard[iHandCardCount - 1], false);
            }
            else
            {
                // The search can propose cards that do not beat the previous play, such as a
                // smaller bomb, so CanOutCard checks the proposal and a rejected one becomes an
                // empty suggestion.
                CardLogic_10003100.TackOutCardMoreThanLast(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, false);

                if (!CanOutCard(iResultCard, iResultCardCount, iBaseCard, iBaseCardCount, iHandCard, iHandCardCount))
                {
                    iResultCardCount = 0;
                }
            }
            return true;
        }

        //取比上一手牌大的牌
        public static bool TackOutCardMoreThanLast(byte[] iHandCard, int iHandCardCount, byte[] iBaseCard, int iBaseCardCount, byte[] iResultCard, ref int iResultCardCount, bool bExtVal = false)
        {
            // Searches in three stages, each run only while iResultCardCount is still 0. The first
            // looks for a same-shape play that beats the base; the second splits a larger group
            // (for singles and pairs) or looks for a bigger bomb; the third takes any bomb or the
            // king bomb. The method returns true in every case, and the count tells whether
            // anything was found.
            byte[] iTempCard = new byte[54];
            iResultCardCount = 0;

            //分析上一个牌形。
            int iBaseCardShape = GetCardShape(iBaseCard, iBaseCardCount);

            // Shapes without a branch here, such as four-with plays, the king bomb and shape 0, go
            // to default and start with an empty result.
            switch (iBaseCardShape)
            {

                // Singles, pairs, triples and bombs look only at ranks held exactly as often as
                // the base has cards, so a bomb is first answered by one of the same size. The
                // lowest such group above the base is picked, and CompareOnlyOne then rejects the
                // index-0 fallback when no group was higher. Example: base single of rank 9 and
                // hand singles of ranks 5, 8 and 12 pick the 12; with nothing above 9, rank 5 is
                // copied but the count stays 0.
                case 1:			//单牌
                case 2:			//对牌
                case 7:			//三牌
                case 39:			//炸弹
                    {
                        //计算所有的牌中与上次牌相同的牌的个数。
                        byte iTempCardCount = (byte)TackOutBySepcifyCardNumCount(iHandCard, iHandCardCount, iTempCard, (byte)iBaseCardCount, false);

                        //如果找到，则取出
                        if (iTempCardCount > 0)
                        {
                            //找到比当前牌大的牌
                            byte bySerialIndex = GetSerialByMoreThanSpecifyCard(iTempCard, iTempCardCount, iBaseCard[0], (byte)iBaseCardCount, false);

                            // 将牌copy到结果区
                            MemCpy(iResultCard, iTempCard, 0, (int)bySerialIndex, iBaseCardCount);

                            //比较大小
                            if (CardLogic_10003100.CompareOnlyOne(iBaseCard[0], iResultCard[0]))
                            {
                                //设置数目
                                iResultCardCount = iBaseCardCount;
                            }
                        }
                    }
                    break;

                //三带一
                case 8:
                    {
                        //取出需要的值
                        if (TackOutThreeX(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 1) != 0x00)
                        {
                            return true;
                        }
                    }
                    break;

                //三带对
                case 10:
                    {
                        //取出需要的值
                        if (TackOutThreeX(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 3) != 0x00)
                        {
                            return true;
                        }
                    }
                    break;

                //单连牌
                case 4:
                    {
                        //提取数据
                        if (TackOutSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 1))
                        {
                            return true;
                        }
                    }
                    break;

                //连对
                case 12:
                    {
                        //提取数据
                        if (TackOutSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 2))
                        {
                            return true;
                        }
                    }
                    break;

                //三连顺
                case 14:
                    {
                        //提取数据
                        if (TackOutSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 3))
                        {
                            return true;
                        }
                    }
                    break;

                //三连带一
                case 16:
                    {
                        // On success this breaks instead of returning, but the count is nonzero,
                        // so the later stages are skipped and the result is the same.
                        if (TrackOut3XSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 1))
                        {
                            break;
                        }
                    }
                    break;

                //三连带对
                case 20:
                    {
                        if (TrackOut3XSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 3))
                        {
                            return true;
                        }
                    }
                    break;

                default:
                    {
                        iResultCardCount = 0;
                    }
                    break;
            }

            // Stage two breaks up larger holdings or raises the bomb size.
            if (iResultCardCount == 0)
            {
                //提取同形状的较大牌(需要拆解)
                switch (iBaseCardShape)
                {
                    // For singles and pairs, TackOutCardByNoSameShape takes cards from a rank held
                    // more often than the base size but fewer than four times, so bombs are not
                    // broken up.
                    case 1:		//单牌
                    case 2:		//对牌
                        {
                            //取出相同牌
                            if (TackOutCardByNoSameShape(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iBaseCard, iBaseCardCount))
                            {
                                return true;
                            }
                        }
                        break;

                    //炸弹
                    case 39:
                        {
                            //取出更大炸弹
                            if (TackOutBomb(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iBaseCardCount + 0x01))
                            {
                                // TackOutBomb is asked for sizes of the base size plus one and up,
                                // so the bomb found is the lowest rank of the smallest size larger
                                // than the base.
                                return true;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            //提取更大形状的牌
            if (iResultCardCount == 0)
            {
                // Stage three offers a bomb whatever the base shape, even when the base is itself
                // a bomb or the king bomb. A bomb found here may not beat the base, which is why
                // AutoOutCard checks the result with CanOutCard.
                TackOutMoreThanLastShape(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iBaseCard, iBaseCardCount);
            }

            // 选牌成功
            return true;
        }

        /// <summary>
        /// Ignores the base arguments and proposes the first bomb TackOutBomb finds from size four
        /// up, falling back to the king bomb.
        /// </summary>
        public static bool TackOutMoreThanLastShape(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount, byte[] iBaseCard, int iBaseCardCount)
        {
            iResultCardCount = 0;

            //全部的炸弹
            TackOutBomb(iCardList, iCardCount, iResultCard, ref iResultCardCount, 4);

            return true;
        }

        /// <summary>
        /// Builds a three-with play that beats the base: the lowest triple above the base's triple,
        /// then kickers from the remaining cards. On success it returns 1 and sets iResultCount to
        /// the base size; otherwise it returns 0 with the count reset.
        /// </summary>
        public static byte TackOutThreeX(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCount, int iValue)
        {

            iResultCount = 0;

            if (iCardCount < iBaseCount)
            {
                return 0;
            }

            byte[] iOutCardThree = new byte[54];
            // The base's triple rank is the highest rank it holds exactly three times.
            int iBaseThree = GetBulkBySpecifyCardCount(iBaseCard, iBaseCount, 3);

            byte iCardOut = (byte)TackOutBySepcifyCardNumCount(iCardList, iCardCount, iOutCardThree, 3);

            if (iCardOut > 0)
            {
                byte bySpecifyCard = 0;

                // A card of that rank is looked up because GetSerialByMoreThanSpecifyCard takes a
                // card code rather than a rank.
                for (int i = 0; i < iBaseCount; i++)
                {
                    if (iBaseThree == GetCardBulk(iBaseCard[i]))
                    {
                        bySpecifyCard = iBaseCard[i];
                        break;
                    }
                }

                // bySpecifyCard keeps its starting value when the base holds no rank exactly three
                // times.
                if (bySpecifyCard == 0)
                {
                    return 0;
                }

                byte serialIndex = GetSerialByMoreThanSpecifyCard(iOutCardThree, iCardOut, bySpecifyCard, 3, true);

                CardLogic_10003100.MemCpy(iResultCard, iOutCardThree, 0, (int)serialIndex, 3);

                // Checks the copied triple again because the index search returns 0 when no triple
                // is higher; this rejects that fallback. Example: base triple 9 and hand triples 5
                // and 7 give index 0, the 5s are copied, and 9 ≥ 5 ends the search with 0.
                if (iBaseThree >= GetBulkBySpecifyCardCount(iResultCard, 3, 3))
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }

            // Kickers are chosen from a copy so the caller's hand is not modified, and the chosen
            // triple is removed from the copy first.
            byte[] iNewHandCard = new byte[54];
            int iNewHandCardCount = iCardCount;

            // 将牌copy到新的手牌
            CardLogic_10003100.MemCpy(iNewHandCard, iCardList, 0, 0, iCardCount);

            // 移除已提取的三张
            CardLogic_10003100.RemoveCard(iResultCard, 3, iNewHandCard, iNewHandCardCount);
            iNewHandCardCount -= 0x03;

            // 所带牌的数量
            int iDoubleNum = iBaseCount - 3;

            // iDoubleNum is how many kickers the base carried: 1 for three-with-one and 2 for
            // three-with-pair. Forms 1 and 2 try ranks held once, then twice, then three times;
            // form 3 tries pairs first and then splits a triple.
            switch (iValue)
            {
                //带一或带二
                case 1:
                case 2:
                    {
                        //查找单牌
                        iCardOut = (byte)TackOutBySepcifyCardNumCount(iNewHandCard, iNewHandCardCount, iOutCardThree, 1);

                        // Kicker groups come out in rising rank order, so the lowest kickers are
                        // used. Example: remaining singles of ranks 4 and 11 with one kicker
                        // needed give the 4.
                        if (iCardOut >= iDoubleNum)
                        {
                            CardLogic_10003100.MemCpy(iResultCard, iOutCardThree, 0x03, 0, iDoubleNum);
                            iResultCount = iBaseCount;
                        }
                        //查找对牌
                        else if ((iCardOut = (byte)TackOutBySepcifyCardNumCount(iNewHandCard, iNewHandCardCount, iOutCardThree, 2)) >= iDoubleNum)
                        {
                            CardLogic_10003100.MemCpy(iResultCard, iOutCardThree, 0x03, 0, iDoubleNum);
                            iResultCount = iBaseCount;
                        }

                        //查找三张
                        else if ((iCardOut = (byte)TackOutBySepcifyCardNumCount(iNewHandCard, iNewHandCardCount, iOutCardThree, 3)) >= 3)
                        {
                            // This branch is taken when a triple remains; it checks for at least
                            // three triple cards, and the copy then takes iDoubleNum of them.
                            CardLogic_10003100.MemCpy(iResultCard, iOutCardThree, 0x03, 0, iDoubleNum);
                            iResultCount = iBaseCount;
                        }
                    }
                    break;

                //带对
                case 0x03:
                    {
                        //查找对牌
                        if ((iCardOut = (byte)TackOutBySepcifyCardNumCount(iNewHandCard, iNewHandCardCount, iOutCardThree, 2)) > 0)
                        {
                            // Each pair group is two cards and iDoubleNum is 2 for this form, so
                            // the copy takes exactly the lowest pair.
                            CardLogic_10003100.MemCpy(iResultCard, iOutCardThree, 0x03, 0, iDoubleNum);
                            iResultCount = iBaseCount;
                        }
                        //查找三张
                        else if ((iCardOut = (byte)TackOutBySepcifyCardNumCount(iNewHandCard, iNewHandCardCount, iOutCardThree, 3)) >= 3)
                        {
                            CardLogic_10003100.MemCpy(iResultCard, iOutCardThree, 0x03, 0, iDoubleNum);
                            iResultCount = iBaseCount;
                        }
                    }
                    break;
                default:
                    iResultCount = 0;
                    break;
            }

            // Success means the final count equals the base size; a form that found no kickers
            // leaves it at 0.
            if (iResultCount == iBaseCount)
            {
                return 1;
            }

            // 失败
            iResultCount = 0;
            return 0;

        }

        //取出三顺2顺
        public static bool TrackOut3Sequence2Sequence(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCardCount)
        {

            // Builds a triple run plus a pair run to beat a base of that pattern. The triple run
            // is found by TackOutSequence above the base's triples and the pair run from the cards
            // left over; the method returns false if either part cannot be found.
            iResultCardCount = 0;

            if (iCardCount < iBaseCount)
            {
                return false;
            }

            byte[] iSendTemp = new byte[54];

            int iThreeBaseNum = 0;
            int iBufferCardCount = 0;

            //提取三张
            iThreeBaseNum = TackOutBySepcifyCardNumCount(iBaseCard, iBaseCount, iSendTemp, 3);
            // At least two triples, six cards, are needed to form a run.
            if (iThreeBaseNum < 6)
            {
                return false;
            }

            if (false == TackOutSequence(iCardList, iCardCount, iSendTemp, iThreeBaseNum, iResultCard, ref iResultCardCount, 3))
            {
                return false;
            }

            byte[] iHangTemp = new byte[54];
            int iNewHandCardCount = iCardCount;

            // 将牌copy到新的手牌
            CardLogic_10003100.MemCpy(iHangTemp, iCardList, 0, 0, iCardCount);

            // 移除已提取的牌
            CardLogic_10003100.RemoveCard(iResultCard, iResultCardCount, iHangTemp, iNewHandCardCount);
            iNewHandCardCount -= iResultCardCount;


            iBufferCardCount = iBaseCount - iResultCardCount;

            byte[] iDoubleBuffer = new byte[54];
            int iBuferCardCount = 0;

            // iThreeBaseNum is reused for the base's pair cards, whose count sets the length of
            // the pair run.
            iThreeBaseNum = TackOutBySepcifyCardNumCount(iBaseCard, iBaseCount, iSendTemp, 2);

            // bNoComp makes TackOutSequence ignore the base's pair ranks and search from rank 4
            // upward, so the pairs only need to exist, not to beat the base.
            if (false == TackOutSequence(iHangTemp, iNewHandCardCount, iSendTemp, iThreeBaseNum, iDoubleBuffer, ref iBuferCardCount, 2, true))
            {
                return false;
            }

            // The pairs are appended after the triples in the result.
            CardLogic_10003100.MemCpy(iResultCard, iDoubleBuffer, iResultCardCount, 0, iBuferCardCount);
            iResultCardCount = iResultCardCount + iBuferCardCount;

            return true;

        }

        //提取三顺
        public static bool TrackOut3XSequence(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCardCount, int xValue)
        {

            // Builds a triple run with kickers. TackOutSequence finds the lowest triple run above
            // the base's, those cards are removed from a copy of the hand, and kickers fill the
            // remaining iBaseCount minus run cards. xValue 1 or 2 draws kickers from single ranks,
            // then pair ranks, then triple ranks; xValue 3 draws pair cards, then pairs split from
            // triples. Success needs the total to equal iBaseCount, otherwise the count is reset
            // to 0.
            iResultCardCount = 0;

            if (iCardCount < iBaseCount)
            {
                return false;
            }

            byte[] bSendTemp = new byte[54];

            int iThreeBaseNum = 0;
            int iXInXCont = 0;

            // The base's triples set the run length, and a base with fewer than two triple ranks
            // is rejected next.
            iThreeBaseNum = TackOutBySepcifyCardNumCount(iBaseCard, iBaseCount, bSendTemp, 3);

            if (iThreeBaseNum < 6)
            {
                return false;
            }

            if (false == TackOutSequence(iCardList, iCardCount, bSendTemp, iThreeBaseNum, iResultCard, ref iResultCardCount, 3))
            {
                return false;
            }

            byte[] iNewHandCard = new byte[54];

            int iNewHandCardCount = iCardCount;

            // 将牌copy到新的手牌
            CardLogic_10003100.MemCpy(iNewHandCard, iCardList, 0, 0, iCardCount);

            // 移除已提取的三张
            CardLogic_10003100.RemoveCard(iResultCard, iResultCardCount, iNewHandCard, iNewHandCardCount);
            iNewHandCardCount -= iResultCardCount;
            // Number of kicker cards still needed. Example: a base of 3,3,3,4,4,4,7,9 gives a run
            // of 6 cards and 2 kickers.
            iXInXCont = iBaseCount - iResultCardCount;

            switch (xValue)
            {
                case 1:
                case 2:
                    {
                        //提取单排
                        iThreeBaseNum = TackOutBySepcifyCardNumCount(iNewHandCard, iNewHandCardCount, bSendTemp, 1);

                        //带牌
                        if (iThreeBaseNum >= iXInXCont)
                        {
                            CardLogic_10003100.MemCpy(iResultCard, bSendTemp, iResultCardCount, 0, iXInXCont);
                            iResultCardCount = iResultCardCount + iXInXCont;
                        }
                        else
                        {
                            // When the singles fall short, all of them are taken and only the
                            // shortfall is sought among pair ranks, which may take half of a pair.
                            CardLogic_10003100.MemCpy(iResultCard, bSendTemp, iResultCardCount, 0, iThreeBaseNum);
                            iResultCardCount = iResultCardCount + iThreeBaseNum;
                            iXInXCont = iXInXCont - iThreeBaseNum;

                            //提取对牌
                            iThreeBaseNum = TackOutBySepcifyCardNumCount(iNewHandCard, iNewHandCardCount, bSendTemp, 2);

                            if (iThreeBaseNum >= iXInXCont)
                            {
                                CardLogic_10003100.MemCpy(iResultCard, bSendTemp, iResultCardCount, 0, iXInXCont);
                                iResultCardCount = iResultCardCount + iXInXCont;
                            }
                            else
                            {
                                CardLogic_10003100.MemCpy(iResultCard, bSendTemp, iResultCardCount, 0, iThreeBaseNum);
                                iResultCardCount = iResultCardCount + iThreeBaseNum;
                                iXInXCont = iXInXCont - iThreeBaseNum;

                                //提取三张
                                iThreeBaseNum = TackOutBySepcifyCardNumCount(iNewHandCard, iNewHandCardCount, bSendTemp, 3);

                                // This is the last source tried. If the triples also fall short
                                // nothing more is added, and the count check below fails.
                                if (iThreeBaseNum >= iXInXCont)
                                {
                                    CardLogic_10003100.MemCpy(iResultCard, bSendTemp, iResultCardCount, 0, iXInXCont);
                                    iResultCardCount = iResultCardCount + iXInXCont;
                                }

                            }
                        }
                    }
                    break;
                case 3:
                    {
                        //提起对牌
                        iThreeBaseNum = TackOutBySepcifyCardNumCount(iNewHandCard, iNewHandCardCount, bSendTemp, 2);

                        //带牌
                        if (iThreeBaseNum >= iXInXCont)
                        {
                            CardLogic_10003100.MemCpy(iResultCard, bSendTemp, iResultCardCount, 0, iXInXCont);
                            iResultCardCount = iResultCardCount + iXInXCont;
                        }
                        else
                        {
                            CardLogic_10003100.MemCpy(iResultCard, bSendTemp, iResultCardCount, 0, iThreeBaseNum);
                            iResultCardCount = iResultCardCount + iThreeBaseNum;
                            iXInXCont = iXInXCont - iThreeBaseNum;
                            //失败后从三张中拆对

                            CardLogic_10003100.TackOutMuchToFew(iNewHandCard, iNewHandCardCount, bSendTemp, ref iThreeBaseNum, 3, 2);

                            // iThreeBaseNum now holds the number of cards split out, two from each
                            // rank held exactly three times. Example: with two kicker cards still
                            // needed and triples of 6 and 10 left, the split gives 6,6,10,10 and
                            // the first two are used.
                            if (iThreeBaseNum >= iXInXCont)
                            {
                                CardLogic_10003100.MemCpy(iResultCard, bSendTemp, iResultCardCount, 0, iXInXCont);
                                iResultCardCount = iResultCardCount + iXInXCont;
                            }

                        }
                    }
                    break;
                default:
                    break;
            }

            //成功
            if (iResultCardCount == iBaseCount)
            {
                return true;
            }

            // 失败
            iResultCardCount = 0;
            return false;
        }

        //取出顺子
        public static bool TackOutSequence(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCount, int xSequence, bool bNoComp = false)
        {

            // Finds the lowest run of ranks, each with at least xSequence cards, that starts above
            // the base's run (or at rank 4 when bNoComp is set) and has as many ranks as the base
            // needs. It then copies exactly xSequence cards per rank into iResultCard. Cards
            // gathered by TackOutAllBomb and ranks 15 and above are never used; the method returns
            // true once the run has been copied.
            iResultCount = 0;

            //临时变量
            byte[] iDoubleBuffer = new byte[54];

            int iDoubleCardCount = iCardCount;
            CardLogic_10003100.MemCpy(iDoubleBuffer, iCardList, 0, 0, iCardCount);

            byte[] bCardData = new byte[54];
            int iBCardCount = 0;

            int k = 0;

            int iNextValue = 0;
            int iSequenceCont = 0;
            // iNeedSequence is reset in each case to a count of ranks: iBaseCount itself for
            // singles, iBaseCount / 2 for pairs and iBaseCount / 3 for triples.
            int iNeedSequence = iBaseCount;

            int[] iSameCount = new int[18];
            System.Array.Clear(iSameCount, 0, 18);

            //处理
            TackOutAllBomb(iDoubleBuffer, iDoubleCardCount, bCardData, ref iBCardCount);
            CardLogic_10003100.RemoveCard(bCardData, iBCardCount, iDoubleBuffer, iDoubleCardCount);
            iDoubleCardCount -= iBCardCount;
            // Sorted lowest first so that walking the buffer meets ranks in rising order, which
            // the copy loops below depend on.
            CardLogic_10003100.SortCard(iDoubleBuffer, null, (byte)iDoubleCardCount, true);

            for (int i = 0; i < iDoubleCardCount; i++)
            {
                iSameCount[CardLogic_10003100.GetCardBulk(iDoubleBuffer[i])]++;
            }

            int i2; //顺子起始位置

            //根据要求计算最小值
            switch (xSequence)
            {
                //1234顺
                case 1:
                    {
                        iNeedSequence = iBaseCount;

                        //计算起始位置
                        if (bNoComp)
                        {
                            i2 = 0x03;
                        }
                        else
                        {
                            // The start is the base's lowest rank held exactly once, and the
                            // search begins one rank above it, so the run found always starts
                            // higher than the base's.
                            i2 = GetSequenceStartPostion(iBaseCard, iBaseCount, 1);
                        }

                        // Counts consecutive ranks below 15 that hold at least one card, resets at
                        // each gap, and stops at the first window that is long enough. Example:
                        // base 5 to 9 and hand ranks 6,7,8,9,10,12 give the run 6 to 10.
                        for (int i = (i2 + 1); i < 15; i++)
                        {
                            if (iSameCount[i] >= 1)
                            {
                                if (iNextValue == 0)
                                {
                                    iNextValue = i;
                                }

                                iSequenceCont++;

                                if (iSequenceCont == iNeedSequence)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                iNextValue = 0;
                                iSequenceCont = 0;
                            }
                        }
                        if (iSequenceCont != iNeedSequence)
                        {
                            return false;
                        }

                        // Walks the rising buffer and takes the first card of each rank from
                        // iNextValue upward. Later copies of a rank are skipped because iNextValue
                        // has already moved on.
                        for (int i = 0; i < iDoubleCardCount; i++)
                        {
                            if (GetCardBulk(iDoubleBuffer[i]) == iNextValue)
                            {
                                iResultCard[iResultCount++] = iDoubleBuffer[i];
                                iNextValue++;
                                iSequenceCont--;
                            }

                            if (iSequenceCont == 0)
                            {
                                return true;
                            }
                        }
                    }
                    break;
                //1122顺
                case 0x02:
                    {
                        iNeedSequence = iBaseCount / 2;

                        //计算起始位置
                        if (bNoComp)
                        {
                            i2 = 0x03;
                        }
                        else
                        {
                            i2 = GetSequenceStartPostion(iBaseCard, iBaseCount, 2);
                        }

                        // The same window search, except each rank needs at least two cards and
                        // the run has iBaseCount / 2 ranks.
                        for (int i = (i2 + 1); i < 15; i++)
                        {
                            if (iSameCount[i] >= 2)
                            {
                                if (iNextValue == 0)
                                {
                                    iNextValue = i;
                                }

                                iSequenceCont++;

                                if (iSequenceCont == iNeedSequence)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                iNextValue = 0;
                                iSequenceCont = 0;
                            }
                        }
                        if (iSequenceCont != iNeedSequence)
                        {
                            return false;
                        }

                        k = 0;
                        // k counts the cards taken from the current rank. After two the next rank
                        // is sought, so a third copy of a rank is passed over.
                        for (int i = 0; i < iDoubleCardCount; i++)
                        {
                            if (GetCardBulk(iDoubleBuffer[i]) == iNextValue)
                            {
                                iResultCard[iResultCount++] = iDoubleBuffer[i];
                                k++;
                            }

                            if (k == 2)
                            {
                                k = 0;
                                iNextValue++;
                                iSequenceCont--;

                                if (iSequenceCont == 0)
                                {
                                    return true;
                                }
                            }
                        }

                    }
                    break;

                case 0x03:
                    {
                        iNeedSequence = iBaseCount / 3;

                        //计算起始位置
                        if (bNoComp)
                        {
                            i2 = 0x03;
                        }
                        else
                        {
                            i2 = GetSequenceStartPostion(iBaseCard, iBaseCount, 0x03);
                        }

                        // Triple runs: ranks with at least three cards, iBaseCount / 3 of them,
                        // with three cards taken from each.
                        for (int i = (i2 + 1); i < 15; i++)
                        {
                            if (iSameCount[i] >= 0x03)
                            {
                                if (iNextValue == 0)
                                {
                                    iNextValue = i;
                                }

                                iSequenceCont++;

                                if (iSequenceCont == iNeedSequence)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                iNextValue = 0;
                                iSequenceCont = 0;
                            }
                        }
                        if (iSequenceCont != iNeedSequence)
                        {
                            return false;
                        }

                        k = 0;

                        for (int i = 0; i < iDoubleCardCount; i++)
                        {
                            if (GetCardBulk(iDoubleBuffer[i]) == iNextValue)
                            {
                                iResultCard[iResultCount++] = iDoubleBuffer[i];
                                k++;

                                if (k == 3)
                                {
                                    k = 0;
                                    iNextValue++;
                                    iSequenceCont--;

                                    if (iSequenceCont == 0)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
            // Reached for xSequence values other than 1, 2 or 3, and when a run that was found
            // cannot be copied in full.
            return false;
        }

        //提取同花顺
        public static bool TackOutStraightFlush(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCardCount)
        {
            // Looks for a same-suit straight of iBaseCount cards that starts above the base's
            // lowest rank. It checks one suit at a time and returns the first straight found.
            iResultCardCount = 0;

            if (iCardCount < iBaseCount)
            {
                return false;
            }

            //获取当前基准牌的最小值。
            byte iBeginCard = (byte)GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1);
            //临时变量
            byte[] iDoubleBuffer = new byte[54];
            int iDoubleCardCount = iCardCount;
            CardLogic_10003100.MemCpy(iDoubleBuffer, iCardList, 0, 0, iCardCount);

            byte[] bCardData = new byte[54];
            int iBCardCount = 0;

            int iNextValue = 0;
            int iSequenceCont = 0;

            int[] iSameCount = new int[18];
            System.Array.Clear(iSameCount, 0, 18);

            //处理
            TackOutAllBomb(iDoubleBuffer, iDoubleCardCount, bCardData, ref iBCardCount);
            CardLogic_10003100.RemoveCard(bCardData, iBCardCount, iDoubleBuffer, iDoubleCardCount);
            iDoubleCardCount -= iBCardCount;
            // Rising order is needed so that the per-suit copy below meets the run's ranks in
            // order.
            CardLogic_10003100.SortCard(iDoubleBuffer, null, (byte)iDoubleCardCount, true);

            byte[] iTempCard = new byte[54];
            int iTempNum = 0;

            // i takes the values 0, 16, 32 and 48, the four high nibble values compared by
            // TackOutByCardKind; cards with high nibble 0x40 are never scanned.
            for (int i = 0; i <= 48; i += 16)
            {
                //还原
                iResultCardCount = 0;

                //获得同花色的牌.
                iTempNum = TackOutByCardKind(iDoubleBuffer, iDoubleCardCount, iTempCard, (byte)i);

                //数目大于最值则通过
                if (iTempNum >= iBaseCount)
                {
                    // The tallies are cleared for each suit so counts from an earlier suit do not
                    // leak into this run search.
                    System.Array.Clear(iSameCount, 0, 18);
                    iNextValue = 0;
                    iSequenceCont = 0;

                    //数值拉伸
                    for (int j = 0; j < iTempNum; j++)
                    {
                        iSameCount[CardLogic_10003100.GetCardBulk(iTempCard[j])]++;
                    }

                    // The run must start above the base's lowest rank and stay below 15. Example:
                    // base 4 to 8 and suit cards 5,6,7,8,9 give the run 5 to 9.
                    for (int j = (iBeginCard + 1); j < 15; j++)
                    {
                        if (iSameCount[j] >= 1)
                        {
                            if (iNextValue == 0)
                            {
                                iNextValue = j;
                            }

                            iSequenceCont++;

                            if (iSequenceCont == iBaseCount)
                            {
                                break;
                            }
                        }
                        else
                        {
                            iNextValue = 0;
                            iSequenceCont = 0;
                        }
                    }

                    //数目不够.
                    if (iSequenceCont != iBaseCount)
                    {
                        // This suit has no run that is long enough, so the next suit is tried with
                        // a fresh result count.
                        continue;
                    }

                    //数据提取
                    for (int j = 0; j < iTempNum; j++)
                    {
                        if (GetCardBulk(iTempCard[j]) == iNextValue)
                        {
                            iResultCard[iResultCardCount++] = iTempCard[j];
                            iNextValue++;
                            iSequenceCont--;
                        }

                        if (iSequenceCont == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            //错误返回
            return false;
        }

        //取出最小的顺子开始
        public static int GetSequenceStartPostion(byte[] iCardList, int iCardCount, int xSequence)
        {
            // Returns the lowest plain rank held exactly xSequence times, or 0 when there is none;
            // TackOutSequence starts its search one rank above this. Example: base 5,5,6,6,7,7
            // with xSequence 2 gives 5.
            byte[] iCardBulkList = new byte[18];
            System.Array.Clear(iCardBulkList, 0, 18);

            int iBegin = 0;

            for (int i = 0; i < iCardCount; i++)
            {
                iCardBulkList[CardLogic_10003100.GetCardBulk(iCardList[i])]++;
            }
            for (int i = 0; i < 18; i++)
            {
                if (iCardBulkList[i] == xSequence)
                {
                    return i;
                }
            }

            return iBegin;
        }

        /// <summary>
        /// Keeps the last card numbered 5, the last numbered 10 and the last with any other number,
        /// then writes them as the three result cards in that order. The count is set to 3, and any
        /// category with no card leaves its slot at 0.
        /// </summary>
        public static bool Copy510K(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount)
        {
            iResultCardCount = 0;

            byte i5, iK10, iOther;
            i5 = iK10 = iOther = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                if (CardLogic_10003100.GetCardNum(iCardList[i]) == 5)
                {
                    i5 = iCardList[i];
                }
                else if (CardLogic_10003100.GetCardNum(iCardList[i]) == 10)
                {
                    iK10 = iCardList[i];
                }
                else
                {
                    iOther = iCardList[i];
                }
            }

            iResultCard[0] = i5;
            iResultCard[1] = iK10;
            iResultCard[2] = iOther;
            iResultCardCount = 0x03;

            return true;
        }

        /// <summary>
        /// True when the cards include at least one numbered 5, one numbered 10 and one with any
        /// other number. A card numbered 13 counts as other here, unlike in FindPoint.
        /// </summary>
        public static bool Test510K(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            bool b5Flase, bK10Flase, bOtherFlase;
            b5Flase = bK10Flase = bOtherFlase = false;
            for (int i = 0; i < iCardCount; i++)
            {
                if (CardLogic_10003100.GetCardNum(iCardList[i]) == 5)
                {
                    b5Flase = true;
                }
                else if (CardLogic_10003100.GetCardNum(iCardList[i]) == 10)
                {
                    bK10Flase = true;
                }
                else
                {
                    bOtherFlase = true;
                }
            }
            if (b5Flase && bK10Flase && bOtherFlase)
            {
                return true;
            }

            return false;
        }

        //拆牌取出比上一手大的牌
        public static bool TackOutCardByNoSameShape(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount, byte[] iBaseCard, int iBaseCardCount)
        {
            // Splits a larger holding to beat a single or a pair. Going through ranks in rising
            // order, the first rank above the base's rank that holds more cards than the base but
            // fewer than four supplies iBaseCardCount of its cards. Ranks held exactly as often as
            // the base are skipped because the first search stage already tried them. Example:
            // base pair of 8s and a hand triple of 10s give two 10s.
            iResultCardCount = 0;
            // A newly allocated byte array starts at zero, so no clearing is needed before
            // tallying.
            byte[] iCardValueTemp = new byte[18];
            int iCardBulk = GetCardBulk(iBaseCard[0]);

            for (int i = 0; i < iCardCount; i++)
            {
                iCardValueTemp[CardLogic_10003100.GetCardBulk(iCardList[i])]++;
            }

            for (int i = 0; i < 18; i++)
            {
                if (iCardValueTemp[i] < 4 && iCardValueTemp[i] > iBaseCardCount && i > iCardBulk)
                {
                    for (int j = 0; j < iCardCount; j++)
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
        }

        // *****************************************************************************************************
        public static bool CanOutCard(byte[] iOutCard, int iOutCount, byte[] iBaseCard, int iBaseCount, byte[] iHandCard, int iHandCount, bool bFirstOut = false)
        {
            //获得牌形
            byte iOutCardShape = CardLogic_10003100.GetCardShape(iOutCard, iOutCount);

            // An unrecognised play is never allowed.
            if (iOutCardShape == 0)
            {
                return false;
            }

            //第一次出牌都可以出.
            if (bFirstOut)
            {
                // On a lead any recognised shape is accepted without looking at the base.
                return true;
            }

            //分析上一手牌
            byte iBaseCardShape = CardLogic_10003100.GetCardShape(iBaseCard, iBaseCount);

            // Shape codes double as a ranking: a lower code can never answer a higher one. Only
            // bombs (39) and the king bomb (41) can win across shapes, and nothing beats 41, since
            // a second 41 falls to the default case.
            if (iBaseCardShape > iOutCardShape)
            {
                return false;
            }

            //根据出牌类型区分
            if (iBaseCardShape < iOutCardShape)
            {
                //可能的炸弹
                if (iOutCardShape >= 39)
                {
                    // Any bomb or king bomb beats every lower-coded shape, including an
                    // unrecognised base of 0.
                    return true;
                }

                return false;
            }

            //形状相同，比较牌值
            switch (iBaseCardShape)
            {
                case 1:										//单牌
                case 2:										//对牌
                case 7:										//三牌
                    {
                        // Same-shape singles, pairs and triples compare their lowest plain ranks;
                        // equal ranks do not win.
                        return CardLogic_10003100.GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1) < CardLogic_10003100.GetBulkBySepcifyMinOrMax(iOutCard, iOutCount, 1);
                    }

                // Among bombs, more cards wins outright and equal sizes compare rank. Example:
                // against four 9s, five 3s win, four 10s win, and three-card sets never reach this
                // case.
                case 39:										//炸弹
                    {
                        //张数少的小
                        if (iBaseCount > iOutCount)
                        {
                            return false;
                        }
                        //张数相同比较大小
                        if (iBaseCount == iOutCount)
                        {
                            return CardLogic_10003100.GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1) < CardLogic_10003100.GetBulkBySepcifyMinOrMax(iOutCard, iOutCount, 1);
                        }
                        //张数多的大
                        return true;
                    }

                //顺子
                case 4:
                // Runs must have the same length and a higher lowest rank.
                case 12:
                case 14:
                    {
                        //数量不等
                        if (iOutCount != iBaseCount)
                        {
                            return false;
                        }

                        //取大小
                        return CardLogic_10003100.GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1) < CardLogic_10003100.GetBulkBySepcifyMinOrMax(iOutCard, iOutCount, 1);
                    }

                //三带一、三带对
                case 8:
                // Three-with plays compare only the triple's rank; the kickers do not matter.
                case 10:
                    {
                        //对比三牌
                        return CardLogic_10003100.GetBulkBySpecifyCardCount(iBaseCard, iBaseCount, 3) < CardLogic_10003100.GetBulkBySpecifyCardCount(iOutCard, iOutCount, 3);
                    }

                //四带
                case 24:
                // Four-with plays compare the rank held exactly four times.
                case 26:
                    {
                        //对比四张
                        return CardLogic_10003100.GetBulkBySpecifyCardCount(iBaseCard, iBaseCount, 4) < CardLogic_10003100.GetBulkBySpecifyCardCount(iOutCard, iOutCount, 4);
                    }

                //三顺带牌
                case 16:
                // Three-run plays with kickers need the same length and compare the lowest rank
                // held exactly three times.
                case 20:
                    {
                        //数量不等
                        if (iOutCount != iBaseCount)
                        {
                            return false;
                        }

                        //对比三牌
                        return GetBulkBySpecifySequence(iBaseCard, iBaseCount, 3) < GetBulkBySpecifySequence(iOutCard, iOutCount, 3);
                    }

                default:
                    break;
            }

            //不可能情况
            return false;
        }

        /// <summary>
        /// Collects bomb cards into iResultCard. It tries sizes from iNumCount to 8, gathers every
        /// card of the ranks held exactly that many times for the first size that has any, and then
        /// stops. Example: four 7s, four 12s and five 3s with iNumCount 4 give the eight cards of
        /// ranks 7 and 12 only.
        /// </summary>
        public static bool TackOutAllBomb(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount, int iNumCount = 4)
        {
            iResultCardCount = 0;

            //错误判断
            byte iBomCount = GetBombCount(iCardList, iCardCount, iNumCount);
            if (iBomCount < 0)
            {
                return false;
            }

            byte[] iTempCard = new byte[54];

            for (int i = iNumCount; i < 9; i++)
            {
                int iTempCardCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iTempCard, (byte)(i));
                //找到炸弹
                if (iTempCardCount > 0)
                {
                    // Cards are appended at iResultCardCount, which is still 0 at this point.
                    CardLogic_10003100.MemCpy(iResultCard, iTempCard, iResultCardCount, 0, iTempCardCount);
                    iResultCardCount = iResultCardCount + iTempCardCount;
                    break;
                }
            }

            return true;
        }

        //取出炸弹
        public static bool TackOutBomb(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount, int iNumCount = 4)
        {
            // Returns one bomb: the lowest-ranked group of the smallest size from iNumCount to 8
            // present, copying exactly that many cards. When no such group exists the king bomb is
            // tried instead. The method returns true whether or not anything was found, and
            // iResultCardCount tells which.
            iResultCardCount = 0;

            //错误判断
            byte iBomCount = GetBombCount(iCardList, iCardCount, iNumCount);
            if (iBomCount < 0)
            {
                return false;
            }

            byte[] iTempCard = new byte[54];

            for (int i = iNumCount; i < 9;  ++i)
            {
                int iTempCardCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iTempCard, (byte)(i));
                //找到炸弹
                if (iTempCardCount > 0)
                {
                    // Copying i cards takes exactly one group, because the extraction lays out
                    // groups of size i lowest rank first.
                    CardLogic_10003100.MemCpy(iResultCard, iTempCard, 0, 0, i);
                    iResultCardCount = i;
                    break;
                }
            }

            //取出王炸
            if (iResultCardCount == 0)
            {
                // TackOutKingBomb leaves the count at 0 when either of its two cards is missing.
                TackOutKingBomb(iCardList, iCardCount, iResultCard, ref iResultCardCount);
            }

            return true;
        }

        //取出王炸
        public static bool TackOutKingBomb(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount)
        {
            // Succeeds only when the hand holds exactly one 78 and exactly one 79. It places them
            // at result positions 0 and 1, and the count becomes 2 only in that case.
            iResultCardCount = 0;

            byte[] iTempCard = new byte[8];
            int iBufferCardCount = 0;
            int iDefindValue = 0x01;

            //大王
            int iTempCardCount = TackOutBySpecifyCard(iCardList, iCardCount, iTempCard, ref iBufferCardCount, 78);
            if (iTempCardCount != iDefindValue)
            {
                return false;
            }
            // iBufferCardCount is overwritten by each lookup; the returned value is what gets
            // checked.
            CardLogic_10003100.MemCpy(iResultCard, iTempCard, 0, 0, iTempCardCount);

            //小王
            iTempCardCount = TackOutBySpecifyCard(iCardList, iCardCount, iTempCard, ref iBufferCardCount, 79);
            if (iTempCardCount != iDefindValue)
            {
                return false;
            }
            CardLogic_10003100.MemCpy(iResultCard, iTempCard, iDefindValue, 0, iTempCardCount);

            iResultCardCount = 0x02;
            return (0 != iResultCardCount);
        }

        //截取操作.
        #region MemCpy

        public static void MemCpy(byte[] des, byte[] sou, int start)
        {
            // Copies all of sou into des starting at start, with no bounds check. des needs start
            // + sou.Length slots or the write throws.
            for (int i = 0; i < sou.Length; i++)
            {
                des[start + i] = sou[i];
            }
        }

        public static void MemCpy(byte[] des, byte[] sou, int start, int length)
        {
            // Copies length bytes from the beginning of sou, with no bounds check on either array.
            for (int i = 0; i < length; i++)
            {
                des[start + i] = sou[i];
            }
        }

        public static void MemCpy(byte[] des, byte[] sou, int start1, int start2, int length)
        {
            // The checked overload used throughout the class. When either array is too short for
            // the requested range it returns without copying anything, and des stays as it was.
            if (des.Length - start1 < length)
            {
                return;
            }
            else if (sou.Length - start2 < length)
            {
                return;
            }

            for (int i = 0; i < length; i++)
            {
                des[start1 + i] = sou[start2 + i];
            }
        }
        #endregion
    }
}
