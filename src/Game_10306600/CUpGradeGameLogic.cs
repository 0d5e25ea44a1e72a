/*
 * Applies card-play rules to byte-coded cards. The low nibble gives a card number, the high nibble
 * a suit group, and 0x4E and 0x4F are two extra cards that rank above all others. GetCardBulk
 * turns each card into a rank from 1 to 17, and most methods build an 18-slot table of how many
 * cards share each rank, then test that table for a play shape: single, pair, triple with kickers,
 * bomb, straight, runs of pairs or triples, or fours with kickers. GetCardShape runs those tests
 * in a fixed order to classify a play, CanOutCard compares a play with the previous one, and the
 * TackOut and TrackOut searches look in a hand for a play that beats a base play, with AutoOutCard
 * chaining a search and a check. SortCard orders a hand by descending rank and then applies the
 * grouping held in the shared static m_bSortCardStyle. The searches write into caller buffers and
 * report through a ref count how many cards they wrote, with 0 meaning nothing was found.
 */
using System;
using UnityEngine;

namespace Game_10306600
{
    /// <summary>
    /// Every member is static, so the class is used without creating an instance, and
    /// m_bSortCardStyle is its only state.
    /// </summary>
    public class CUpGradeGameLogic
    {
        /// <summary>
        /// Grouping style that SortCard applies after its descending sort. 1 moves ranks held
        /// several times to the front through SortCardByStyle, and 2 calls SortCardByKind. Any
        /// other value, including the default 0, keeps the plain descending order. Because the
        /// field is static, one setting applies to every SortCard call in the process.
        /// </summary>
        public  static byte m_bSortCardStyle = 0;
        public static byte GetCardNum(byte iCard)
        {
            // Maps the low nibble 0..15 to 1..16. For example, 0x2B gives 0x0B + 1 = 12, and 0x4E
            // gives 15. The suit nibble is ignored, so all four suit groups of a number give the
            // same result.
            return (byte)((iCard & 0x0f) + 1);
        }

        public static byte GetCardHuaKind(byte iCard)
        {
            // Keeps the high nibble without shifting it, so numbered cards give 0x00, 0x10, 0x20
            // or 0x30, and 0x4E and 0x4F give 0x40. GetCardBulk shifts this right by 4 to get a
            // suit index of 0..3.
            return (byte)(iCard & 0xf0);
        }
        public static void SetSortCardStyle(byte SortCardStyle){
            m_bSortCardStyle = SortCardStyle;
        }
        public static byte GetSortCardStyle(){
            return m_bSortCardStyle;
        }
        /// <summary>
        /// Rank used by every comparison. Without bExtVal a numbered card ranks as its GetCardNum
        /// value, except that number 2 ranks 15, above number 14, and 0x4E and 0x4F rank 16 and 17.
        /// No plain rank exceeds 17, which is why the count tables have 18 slots. With bExtVal
        /// every distinct code gets its own value, which also breaks ties by suit: number times 4
        /// plus the suit index. For example, 0x2B gives 12*4+2 = 50.
        /// </summary>
        public static byte GetCardBulk(byte iCard, bool bExtVal = false)
        {
            if (iCard == 0x4E || iCard == 0x4F)
            {
                // Plain ranks: 0x4E - 0x3E = 16 and 0x4F - 0x3E = 17. Extended: 0x4E - 0x0E = 64
                // and 0x4F - 0x0E = 65, just above the 60..63 of number-2 cards.
                return (byte)(bExtVal ? iCard - 0x0E : iCard - 0x3E);
            }
            byte bNum = GetCardNum(iCard);
            byte bHua = GetCardHuaKind(iCard);
            // Number 2 is lifted above number 14. Its plain rank is 15, and its extended value is
            // 0x3C (60) plus the suit index, so 0x31 gives 63.
            if (bNum == 2)
            {
                if (bExtVal)
                {
                    return (byte)((bHua >> 4) + 0x3C);
                }
                return 15;
            }
            return (byte)(bExtVal ? ((bHua >> 4) + (bNum * 4)) : bNum);
        }
        /// <summary>
        /// Returns the entry at position Value of a 55-entry table of card codes. Value must be
        /// 0..54; anything else makes the array access throw IndexOutOfRangeException. The table is
        /// built anew on every call.
        /// </summary>
        public static byte GetCardByValue(int Value)
        {
            byte[] cards = new byte[] {	0x00,0x01,0x11,0x21,0x31,0x02,0x12,0x22,0x32,0x03,0x13,0x23,0x33,0x04,0x14,0x24,0x34,0x05,0x15,0x25,0x35,
            0x06,0x16,0x26,0x36,0x07,0x17,0x27,0x37,0x08,0x18,0x28,0x38,0x09,0x19,0x29,0x39,0x0A,0x1A,0x2A,0x3A,
            0x0B,0x1B,0x2B,0x3B,0x0C,0x1C,0x2C,0x3C,0x0D,0x1D,0x2D,0x3D,
            0x4E,0x4F};
            return cards[Value];
        }
        /// <summary>
        /// Sorts the first iCardCount cards of iCardList in place, highest extended rank first.
        /// When bUp is given, its flags move along with their cards. Returns false only for a count
        /// of zero. With bSysSort the result is flipped to lowest first and returned at once;
        /// otherwise the style in m_bSortCardStyle is applied afterwards.
        /// </summary>
        public static bool SortCard(byte[] iCardList, byte[] bUp , byte iCardCount, bool bSysSort = false)
        {
            bool bSwitch = true;
            bool bTmp;
            int Temp;
            int iLast = 0;
            // Holds each card's extended rank at the same index as the card, so every swap below
            // is done on both arrays together. Counts above 45 are cut to 45, so any later cards
            // stay where they are.
            int[] iSortBuf = new int[45];
            Array.Clear(iSortBuf, 0, 45);
            // iCardCount is a byte, so this test only catches zero.
            if (iCardCount <= 0)
            {
                return false;
            }
            if (iCardCount > 45)
            {
                iCardCount = 45;
            }
            iLast = iCardCount - 1;
            for (int i = 0; i < iCardCount; i++)
            {
                // Extended ranks differ for any two different codes, so equal numbers end up next
                // to each other, ordered by suit index from high to low. SortCardByStyle relies on
                // this adjacency.
                iSortBuf[i] = GetCardBulk(iCardList[i], true);
            }
            // Bubble sort. Each pass carries the lowest remaining value to position iLast, so
            // iLast shrinks by one per pass, and the loop ends after the first pass with no swap.
            // Example: values 12, 40, 20 become 40, 12, 20 and then 40, 20, 12 in the first pass,
            // and the second pass swaps nothing.
            do
            {
                bSwitch = true;
                for (int i = 0; i < iLast; i++)
                {
                    if (iSortBuf[i] < iSortBuf[i + 1])
                    {
                        Temp = iCardList[i];
                        iCardList[i] = iCardList[i + 1];
                        iCardList[i + 1] = (byte)Temp;
                        Temp = iSortBuf[i];
                        iSortBuf[i] = iSortBuf[i + 1];
                        iSortBuf[i + 1] = Temp;
                        // The flag at i is read as zero or nonzero before it is overwritten, so
                        // the flag stored at i+1 after a swap is exactly 1 or 0, whatever nonzero
                        // value it held.
                        if (bUp != null)
                        {
                            bTmp = bUp[i] == 0 ? false : true;
                            bUp[i] = bUp[i+1];
                            bUp[i+1] = bTmp ? (byte)1 : (byte)0;
                        }
                        bSwitch = false;
                    }
                }
                iLast--;
            } while (!bSwitch);
            // Returns the list lowest first, without style grouping. TackOutSequence and
            // TackOutStraightFlush sort this way so they can walk cards from low to high rank.
            if (bSysSort)
            {
                ReverseCard(iCardList, bUp, iCardCount);
                return true;
            }
            // The shared style is read only for non-system sorts. Style 1 regroups by how many
            // cards share a rank. Style 2 goes to SortCardByKind, which leaves the list as it is.
            byte type = GetSortCardStyle();
            if (type == 1){
                SortCardByStyle(iCardList, iCardCount);
            }
            if (type == 2){
                SortCardByKind(iCardList, iCardCount);
            }

            return true;
        }
        /// <summary>
        /// Swaps iCardList[i] with iCardList[iCardCount - 1 - i] across the first half, so with an
        /// odd count the middle card stays put. For 5 cards, positions 0/4 and 1/3 are swapped.
        /// Always returns true.
        /// </summary>
        public static bool ReverseCard(byte[] iCardList, byte[] bUp, byte iCardCount)
        {
            {
                byte Temp;
                for (int i = 0; i < iCardCount / 2; i++)
                {
                    Temp = iCardList[i];
                    iCardList[i] = iCardList[iCardCount - 1 - i];
                    iCardList[iCardCount - 1 - i] = Temp;


                }
            }
            return true;
        }

        /// <summary>
        /// Moves groups of cards with equal plain rank to the front, larger groups first, and keeps
        /// the remaining cards in their order. It expects the list to be already sorted so that
        /// equal ranks sit next to each other, as SortCard leaves it. Example: ranks 14, 9, 9, 9, 5
        /// become 9, 9, 9, 14, 5.
        /// </summary>
        public static bool SortCardByStyle(byte[] iCardList,byte iCardCount){
            // With style 0 this runs a full SortCard instead. SortCard itself calls here only when
            // the style is 1, so this branch is reached only from other callers.
            if(m_bSortCardStyle == 0){
                SortCard(iCardList,null,iCardCount,false);
                return true;
            }
            // Plain ranks make the four suits of one number equal, which the run test below needs.
            // This buffer is kept in step with every card move.
            int[] iSortBuf = new int[45];
            for (int i = 0; i < iCardCount; i++)
            {
                iSortBuf[i] = GetCardBulk(iCardList[i], false);
            }
            int SortIndex = 0;
            int j = 0;
            int iSame = 0;
            byte[] StyleCardList = new byte[8];
            int[] StyleCardBulk = new int[8];
            // Tries group sizes from 8 down to 2, so a rank held 4 times is placed before a rank
            // held 3 times. SortIndex marks where the next group found goes; everything before it
            // is already placed.
            for (int i = 8; i >1; i-- )
            {
                for(j=SortIndex;j<iCardCount;j++)
                {
                    
                    StyleCardList[0] = iCardList[j];
                    StyleCardBulk[0] = iSortBuf[j];
                    // Counts how many cards from j onward share j's rank, stopping at i. A run
                    // longer than i, up to 8 cards, was already moved when its own size was tried.
                    for(iSame=1;iSame<i && (j+ iSame) < iCardCount;iSame++)
                    {
                        if (iSortBuf[j] == iSortBuf[j + iSame])
                        {
                            StyleCardList[iSame] = iCardList[j + iSame];
                            StyleCardBulk[iSame] = iSortBuf[j + iSame];
                        }
                        else
                        {
                            break;
                        }
                    }
                    // A full group of i cards was found at j. If it is not already at SortIndex,
                    // the cards from SortIndex to j - 1 are shifted right by i and the saved group
                    // is written into the gap, which rotates that stretch of the list.
                    if (iSame >= i)
                    {
                        if (j != SortIndex)
                        {
                            // Copies from the back so that no card is overwritten before it has
                            // been moved. The loop ends with j equal to SortIndex, and the skip
                            // step below depends on that.
                            for(;j>SortIndex;j--)
                            {
                                iCardList[j + i - 1] = iCardList[j-1];
                                iSortBuf[j + i - 1] = iSortBuf[j - 1];
                            }
                            for(int k = 0 ; k <i ; k++)
                            {
                                iCardList[SortIndex + k] = StyleCardList[k];
                                iSortBuf[SortIndex + k] = StyleCardBulk[k];
                            }

                        }
                        SortIndex += i;
                    }
                    // Skips the rest of the run just examined, so the next loop step starts on a
                    // card of a different rank. After a move, j was reset to the old SortIndex, so
                    // this lands on the first card after the placed group.
                    j = j + iSame - 1;
                }

            }
                return true;
           }

        /// <summary>
        /// Returns true without reordering, so style 2 keeps the descending order produced by
        /// SortCard.
        /// </summary>
        public static bool SortCardByKind(byte[] iCardList, byte iCardCount){
            return true;
        }
        
        /// <summary>
        /// Removes each card of iRemoveCard from the first iCardCount cards of iCardList, one
        /// occurrence per entry, so a card listed twice removes two copies. Found cards are set to
        /// 0 and then squeezed out by RemoveNummCard. Returns the number removed. It returns 0 when
        /// iRemoveCount exceeds iCardCount, or when the number of zero slots seen during compaction
        /// differs from the number of matches.
        /// </summary>
        public static int RemoveCard(byte[] iRemoveCard, int iRemoveCount, byte[] iCardList, int iCardCount)
        {

            if (iRemoveCount > iCardCount)
            {
                return 0;
            }
            int iRemoveCardLeft;
            int iResultCount = 0;
            for (int i = 0; i < iRemoveCount; i++)
            {
                for (int j = 0; j < iCardCount; j++)
                {

                    if (iRemoveCard[i] == iCardList[j])
                    {
                        iResultCount++;
                        // 0 marks a removed slot. A 0 already present in the list is counted as a
                        // hole as well, so the counts differ and the call returns 0 even though
                        // cards were removed.
                        iCardList[j] = 0;
                        break;
                    }
                }
            }
            // Compaction runs even when some cards were not found, so the list has already changed
            // when the check below returns 0.
            iRemoveCardLeft = RemoveNummCard(iCardList, iCardCount);
            if (iResultCount != iRemoveCardLeft)
            {
                return 0;
            }
            return iResultCount;

        }
        /// <summary>
        /// Slides every nonzero card left over the zeros, keeping their order, and returns the
        /// number of zeros; the new count is iCardCount minus that result. The tail is not cleared:
        /// [5, 0, 7, 0, 9] becomes [5, 7, 9, 0, 9] and the method returns 2, so only the first 3
        /// entries are meaningful.
        /// </summary>
        public static int RemoveNummCard(byte[] iCardList, int iCardCount)
        {

            int j = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                if (iCardList[i] != 0)
                {
                    iCardList[i - j] = iCardList[i];
                }
                else
                {
                    j++;
                }
            }

            return j;
        }

        /// <summary>
        /// True only when the second card's plain rank is strictly higher. Two cards of equal rank
        /// but different suits compare false.
        /// </summary>
        public static bool CompareOnlyOne(byte iFirstCard, byte iNextCard)
        {
            return GetCardBulk(iFirstCard) < GetCardBulk(iNextCard);
        }
        /// <summary>
        /// Sums points by card number: 5 scores 5, and 10 and 13 score 10 each; all other numbers
        /// score 0. Example: 0x04, 0x09 and 0x0C have numbers 5, 10 and 13, giving 25.
        /// </summary>
        public static int FindPoint(byte[] iCardList, int iCardCount)
        {
            int iResult = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                int iCardValue = GetCardNum(iCardList[i]);
                switch (iCardValue)
                {
                    case 5:
                        {
                            iResult += 5;
                            break;
                        }
                    case 10:
                    case 13:
                        {
                            iResult += 10;
                            break;
                        }

                }
            }

            return iResult;


        }

        /// <summary>
        /// True when every card has the same plain rank, that is, when the first nonempty slot of
        /// the count table holds all iCardCount cards. 0x4E and 0x4F have different ranks, so
        /// together they do not match.
        /// </summary>
        public static bool IsSameNumCard(byte[] iCardList, int iCardCount, bool bExtVal)
        {
            int i;
            byte[] bCardValCount = new byte[18];
            Array.Clear(bCardValCount, 0, 18);
            for (i = 0; i < iCardCount; i++)
            {
                bCardValCount[GetCardBulk(iCardList[i])]++;
            }
            for (i = 0; i < 18; i++)
            {
                if (bCardValCount[i] != 0)
                {
                    break;
                }
            }
            return bCardValCount[i] == iCardCount;
        }
        /// <summary>
        /// Compares each card's suit nibble with the first card's. Returns false for a count of
        /// zero or less and true for a single card. 0x4E and 0x4F share the nibble 0x40.
        /// </summary>
        public static bool IsSameHuaKind(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            if (iCardCount <= 0)
            {
                return false;
            }
            byte bCard = GetCardHuaKind(iCardList[0]);
            for (int i = 1; i < iCardCount; i++)
            {
                if (GetCardHuaKind(iCardList[i]) != bCard)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Counts ranks held at least iNumCount times. Only ranks 0..15 are looked at, so 0x4E and
        /// 0x4F (ranks 16 and 17) never count. Example: four 7s and five 9s with iNumCount 4 give
        /// 2.
        /// </summary>
        public static byte GetBombCount(byte[] iCardList, int iCardCount, int iNumCount, bool bExtVal = false)
        {
            int iBombCount = 0;

            byte[] iCardSum = new byte[18];
            Array.Clear(iCardSum, 0, 18);
            for (int i = 0; i < iCardCount; i++)
            {
                iCardSum[GetCardBulk(iCardList[i])]++;
            }
            for (int i = 0; i < 16; i++)
            {
                if (iCardSum[i] >= iNumCount)
                {
                    iBombCount++;


                }

            }
            return (byte)iBombCount;
        }

        /// <summary>
        /// Counts ranks held exactly Num times, not at least Num times, so four 7s do not count as
        /// a rank held 3 times. The shape tests use this; for example, IsThreeX requires it to be 1
        /// for Num 3.
        /// </summary>
        public static byte GetCountBySpecifyNumCount(byte[] iCardList, int iCardCount, int Num)
        {
            byte[] bCardValCount = new byte[18];
            Array.Clear(bCardValCount, 0, 18);
            for (int i = 0; i < iCardCount; i++)
            {
                bCardValCount[GetCardBulk(iCardList[i])]++;
            }
            int iCount = 0;
            for (int i = 0; i < 18; i++)
            {
                if (bCardValCount[i] == Num)
                    iCount++;
            }
            return (byte)iCount;
        }
        /// <summary>
        /// Compares full card codes, so the suit matters here, unlike in the rank-based counters.
        /// </summary>
        public static byte GetCountBySpecifyCard(byte[] iCardList, int iCardCount, byte bCard)
        {
            int iCount = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                if (iCardList[i] == bCard)
                {
                    iCount++;
                }

            }
            return (byte)iCount;
        }
        /// <summary>
        /// Returns the highest rank held exactly iCount times, scanning from 17 down to 1, or 0
        /// when there is none. For example, 8, 8, 8, 5, 5 with iCount 3 returns 8. CanOutCard uses
        /// this to compare the triple or four in plays with kickers.
        /// </summary>
        public static byte GetBulkBySpecifyCardCount(byte[] iCardList, int iCardCount, int iCount)
        {
            byte[] bCardValCount = new byte[18];

            Array.Clear(bCardValCount, 0, 18);
            for (int i = 0; i < iCardCount; i++)
            {
                bCardValCount[GetCardBulk(iCardList[i])]++;
            }
            for (byte i = 17; i > 0; i--)
            {
                if (bCardValCount[i] == iCount)
                {
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// Checks that the cards form a run of consecutive ranks, each held exactly iCount times.
        /// Rank 15 may join the run in the ways the branches below allow. A top rank of 16 or 17
        /// makes the result false.
        /// </summary>
        public static bool IsVariationSequence(byte[] iCardList, int iCardCount, int iCount)
        {
            // The count must be a multiple of iCount. iSeqCount is the number of distinct ranks
            // the run needs; for example, 6 cards with iCount 2 need 3 ranks.
            int iSeqCount = iCardCount / iCount;
            if (iCardCount != (iCount * iSeqCount))
            {
                return false;
            }
            int A1 = 0;
            int A1000 = 0;
            int A10000 = 0;
            // Ends up holding the lowest rank present, found by the upward scan below.
            int maxStart = 18;

            byte[] bCardValCount = new byte[18];
            Array.Clear(bCardValCount, 0, 18);
            for (int i = 0; i < iCardCount; i++)
            {
                bCardValCount[GetCardBulk(iCardList[i])]++;
            }

            // Rejects any rank held a number of times other than 0 or iCount. After this, every
            // present rank has exactly iCount cards, so there are exactly iSeqCount distinct
            // ranks.
            for (int i = 0; i < 18; i++)
            {
                if (bCardValCount[i] != 0 && bCardValCount[i] != iCount)
                {
                    return false;
                }
            }

            for (int i = 0; i < 18; i++)
            {
                if (bCardValCount[i] > 0)
                {
                    maxStart = i;
                    break;
                }
            }
            // A1, A1000 and A10000 are the highest, second-highest and third-highest ranks
            // present. The innermost loop steps k downward to find the third-highest rank.
            for (int i = 17; i > 0; i--)
            {
                if (bCardValCount[i] > 0)
                {
                    A1 = i;
                    for (int j = i - 1; j > 0; j--)
                    {
                        if (bCardValCount[j] > 0)
                        {
                            A1000 = j;
                            int k = j - 1;
                            for (; k > 0; k--)
                            {
                                if (bCardValCount[k] > 0)
                                {
                                    A10000 = k;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;
                }
            }

            // With no rank of 15 or above, the ranks form a run exactly when their span equals
            // their number. Pairs of 3, 4, 5 give 5 - 3 + 1 = 3 = iSeqCount and pass; pairs of 3,
            // 4, 6 give a span of 4 and fail.
            if (A1 < 15)
            {
                return (A1 - maxStart + 1) == iSeqCount;
            }
            else if (A1 == 15)
            {
                // Ranks 15 and 14 are both present. Two ranks alone always pass. Otherwise the
                // remaining ranks, from the lowest up to the third-highest, must span iSeqCount -
                // 2. For example, ranks 3, 4, 14, 15 give 4 - 3 + 1 = 2 = 4 - 2.
                if (A1000 == 14)
                {
                    if (A10000 == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return (A10000 - maxStart + 1) == (iSeqCount - 2);
                    }
                }
                else
                {
                    // A 2 without an ace: the rest must run contiguously from the lowest rank,
                    // with the 2 taking one slot below 3, so the lowest rank must be 3.
                    return maxStart == 3 && (A1000 - maxStart + 1) == (iSeqCount - 1);
                }
            }
            else
            {
                // A top rank of 16 or 17, that is 0x4E or 0x4F, never forms a run.
                return false;
            }
        }
        /// <summary>
        /// Checks for iCardCount / iCount consecutive ranks, starting at the lowest rank present,
        /// each held exactly iCount times and all below 15. Example: single cards of ranks 3 to 7
        /// with iCount 1 pass. Adding a rank-15 card makes iSeqCount 6, so rank 8 would be needed
        /// and the check fails.
        /// </summary>
        public static bool IsSequence(byte[] iCardList, int iCardCount, int iCount)
        {
            byte[] bCardValCount = new byte[18];

            Array.Clear(bCardValCount, 0, 18);
            for (int i = 0; i < iCardCount; i++)
            {
                bCardValCount[GetCardBulk(iCardList[i])]++;
            }
            for (int i = 0; i < 15; i++)
            {
                if (bCardValCount[i] != 0 && bCardValCount[i] != iCount)
                {
                    return false;
                }
            }

            // Integer division. Every caller in this class passes a count that iCount divides
            // evenly.
            int iSeqCount = iCardCount / iCount;
            for (int i = 0; i < 15; i++)
            {
                if (bCardValCount[i] != 0)
                {
                    // Walks iSeqCount ranks upward from the lowest present rank. The first rank
                    // that is missing, held a different number of times, or reaches 15 ends the
                    // check with false. Only the lowest present rank is tried as a start.
                    for (int j = i; j < i + iSeqCount; j++)
                    {
                        if (bCardValCount[j] != iCount || j >= 15)
                        {
                            return false;
                        }
                    }
                    return true;

                }
            }
            return false;
        }

        /// <summary>
        /// Copies every card equal to bCard into bCardBuffer and returns the count, which is also
        /// set in iResultCardCount. TackOutKingBomb uses this to find 0x4E and 0x4F.
        /// </summary>
        public static byte TackOutBySpecifyCard(byte[] iCardList, int iCardCount, byte[] bCardBuffer, ref int iResultCardCount, byte bCard)
        {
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
        /// <summary>
        /// Collects all cards of each rank held exactly bCardNum times, lowest rank first, and
        /// returns how many were written. Cards of one rank stay together in their iCardList order,
        /// so the buffer is a series of blocks of bCardNum cards each.
        /// GetSerialByMoreThanSpecifyCard and TackOutMuchToFew step through it block by block.
        /// Example: 9, 9, 4, 4, 7 with bCardNum 2 gives 4, 4, 9, 9.
        /// </summary>
        public static int TackOutBySepcifyCardNumCount(byte[] iCardList, int iCardCount, byte[] iDoubleBuffer, byte bCardNum, bool bExtVal = false)
        {
            int iCount = 0;
            int[] bCardValCount = new int[18];

            Array.Clear(bCardValCount, 0, 18);
            for (int i = 0; i < iCardCount; i++)
            {
                bCardValCount[GetCardBulk(iCardList[i])]++;
            }
            for (int i = 0; i < 18; i++)
            {
                if (bCardValCount[i] == bCardNum)
                {
                    for (int j = 0; j < iCardCount; j++)
                    {
                        if (i == GetCardBulk(iCardList[j]))
                        {
                            iDoubleBuffer[iCount++] = iCardList[j];
                        }
                    }
                }
            }
            return iCount;

        }
        /// <summary>
        /// Keeps the cards whose high nibble equals iCardKind, in their original order.
        /// TackOutStraightFlush passes 0x00, 0x10, 0x20 or 0x30.
        /// </summary>
        public static int TackOutByCardKind(byte[] iCardList, int iCardCount, byte[] iDoubleBuffer, byte iCardKind)
        {
            int iCount = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                if (GetCardHuaKind(iCardList[i]) == iCardKind)
                {
                    iDoubleBuffer[iCount++] = iCardList[i];
                }
            }
            return iCount;

        }
        /// <summary>
        /// For each rank held exactly iCardMuch times, takes the first iCardFew cards of that rank;
        /// called with 3 and 2 it takes two cards from each triple. The block start i steps by
        /// iCardMuch through the grouped buffer. iBufferCardCount ends as the number of blocks
        /// times iCardFew, and the return value is the number of blocks.
        /// </summary>
        public static int TackOutMuchToFew(byte[] iCardList, int iCardCount, byte[] iDoubleBuffer, ref int iBufferCardCount, byte iCardMuch, byte iCardFew)
        {
            iBufferCardCount = 0;
            int iCount = 0;

            byte[] bBufferTemp = new byte[54];
            int bdTempCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bBufferTemp, iCardMuch);
            if (bdTempCount <= 0)
            {
                return iCount;
            }
            for (int i = 0; i < bdTempCount; i += (int)iCardMuch)
            {
                DataParse.MemCpy(iDoubleBuffer, bBufferTemp, iBufferCardCount, i, iCardFew);
                iBufferCardCount += iCardFew;
                iCount++;
            }


            return iCount;



        }
        /// <summary>
        /// Gathers every card with the same plain rank as iCard, across all suits, and reports
        /// whether any was found. AutoOutCard uses this to lead with all cards of one rank.
        /// </summary>
        public static bool TackOutCardBySpecifyCardNum(byte[] iCardList, int iCardCount, byte[] iBuffer, ref int iBufferCardCount, byte iCard, bool bExtVal = false)
        {
            iBufferCardCount = 0;
            byte bCardValue = GetCardBulk(iCard);
            for (int i = 0; i < iCardCount; i++)
            {
                if (GetCardBulk(iCardList[i]) == bCardValue)
                {
                    iBuffer[iBufferCardCount++] = iCardList[i];
                }
            }
            return 0 != iBufferCardCount ? true : false;
        }
        /// <summary>
        /// Walks the grouped buffer one block of iBaseCardCount cards at a time and returns the
        /// start of the first block whose first card ranks above iCard. Blocks come lowest rank
        /// first, so that is the lowest rank that beats iCard. When no block qualifies it returns
        /// 0, the same position as the first block, so TackOutCardMoreThanLast and TackOutThreeX
        /// check the rank again afterwards.
        /// </summary>
        public static byte GetSerialByMoreThanSpecifyCard(byte[] iCardList, int iCardCount, byte iCard, byte iBaseCardCount, bool bExtValue)
        {
            byte iPos = 0;
            byte iNeedMaxCard = 255;
            int iCardValue = GetCardBulk(iCard);
            for (byte iIndex = 0; iIndex < iCardCount; iIndex += iBaseCardCount)
            {
                int tempCardValue = GetCardBulk(iCardList[iIndex]);
                if (tempCardValue < iNeedMaxCard && tempCardValue > iCardValue)
                {
                    iNeedMaxCard = (byte)tempCardValue;
                    iPos = iIndex;
                    break;
                }
            }
            return iPos;
        }

        /// <summary>
        /// Searches for the exact card code from iStart up to iCardCount - 1 and returns its index,
        /// or -1 if it is not there.
        /// </summary>
        public static int GetSerialBySpecifyCard(byte[] iCardList, int iStart, int iCardCount, byte iCard)
        {
            for (int i = iStart; i < iCardCount; i++)
            {
                if (iCardList[i] == iCard)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Looks at the three highest ranks held exactly iSequence times. When the highest is 15
        /// and the next is 14, it returns 2 if there is no third rank, and the third rank
        /// otherwise. When the highest is 15 and the next is not 14, it returns the second. In
        /// every other case it returns 0. Example: pairs of 3, 4, 14, 15 with iSequence 2 return 4.
        /// </summary>
        public static byte GetBulkBySpecifyVariationSequence(byte[] iCardList, int iCardCount, int iSequence)
        {
            int A1 = 0;
            int A1000 = 0;
            int A10000 = 0;
            byte[] bCardValCount = new byte[18];
            Array.Clear(bCardValCount, 0, 18);
            for (int i = 0; i < iCardCount; i++)
            {
                bCardValCount[GetCardBulk(iCardList[i])]++;
            }
            for (int i = 17; i > 0; i--)
            {
                if (bCardValCount[i] == iSequence)
                {
                    A1 = i;
                    for (int j = i - 1; j > 0; j--)
                    {
                        if (bCardValCount[j] == iSequence)
                        {
                            A1000 = j;
                            int k = j - 1;
                            for (; k > 0; k--)
                            {
                                if (bCardValCount[k] == iSequence)
                                {
                                    A10000 = k;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;
                }
            }
            if (A1 == 15)
            {
                if (A1000 == 14)
                {
                    if (A10000 == 0)
                    {
                        return 2;
                    }
                    else
                    {
                        return (byte)A10000;
                    }
                }
                else
                {
                    return (byte)A1000;
                }

            }
            return 0;
        }
        /// <summary>
        /// Returns the lowest rank below 15 held exactly iSequence times, or 0 if there is none.
        /// For example, 5, 5, 5, 6, 6, 6, 9 with iSequence 3 returns 5. CanOutCard compares runs of
        /// triples with kickers by this value.
        /// </summary>
        public static byte GetBulkBySpecifySequence(byte[] iCardList, int iCardCount, int iSequence)
        {
            byte[] bCardValCount = new byte[18];
            Array.Clear(bCardValCount, 0, 18);
            for (int i = 0; i < iCardCount; i++)
            {
                bCardValCount[GetCardBulk(iCardList[i])]++;
            }
            for (byte i = 0; i < 15; i++)
            {
                if (bCardValCount[i] == iSequence)
                {
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// MinOrMax 1 returns the lowest plain rank, 255 the highest, and any other value just the
        /// first card's rank. The first card is read before any count check, so iCardCount must be
        /// at least 1.
        /// </summary>
        public static int GetBulkBySepcifyMinOrMax(byte[] iCardList, int iCardCount, int MinOrMax, bool bExtVal = false)
        {
            int nCardBuld = GetCardBulk(iCardList[0]);
            if (MinOrMax == 1)
            {
                for (int i = 1; i < iCardCount; i++)
                {
                    if (GetCardBulk(iCardList[i]) < nCardBuld)
                    {
                        nCardBuld = GetCardBulk(iCardList[i]);
                    }
                }
            }
            else if (MinOrMax == 255)
            {
                for (int i = 1; i < iCardCount; i++)
                {
                    if (GetCardBulk(iCardList[i]) > nCardBuld)
                    {
                        nCardBuld = GetCardBulk(iCardList[i]);
                    }
                }

            }
            return nCardBuld;
        }

        public static bool IsOnlyOne(byte[] iCardList, int iCardCount)
        {
            if (iCardCount == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Classifies a play by running the shape tests in a fixed order and returning the first
        /// match, or SH_ERROR when none matches. Example: 3, 3, 3, 5, 5 fails the single, pair,
        /// bare-triple and both bomb tests, then has one triple and one pair, so it returns
        /// SH_THREE_TWO. CanOutCard compares the returned codes numerically.
        /// </summary>
        public static byte GetCardShape(byte[] iCardList, int iCardCount, bool bExlVol = false)
        {


            if (IsOnlyOne(iCardList, iCardCount))
            {
                return (byte)CardShape.SH_ONLY_ONE;
            }
            if (IsDouble(iCardList, iCardCount))
            {
                return (byte)CardShape.SH_DOUBLE;
            }
            if (IsThreeX(iCardList, iCardCount, 0))
            {
                return (byte)CardShape.SH_THREE_ZERO;
            }

            // 0x4E and 0x4F have ranks 16 and 17, so IsDouble rejects them and this test still
            // gets to see them.
            if (IsKingBomb(iCardList, iCardCount))
            {
                return (byte)CardShape.SH_KING_BOMB;
            }
            if (IsBomb(iCardList, iCardCount))
            {
                return (byte)CardShape.SH_BOMB_ONLY;
            }
            if (IsThreeX(iCardList, iCardCount, 3))
            {
                return (byte)CardShape.SH_THREE_TWO;
            }
            if (IsThreeX(iCardList, iCardCount, 1))
            {
                return (byte)CardShape.SH_THREE_ONE;
            }
            // IsFourX with 4 requires 8 cards made of one four and two pairs. With 2 it requires 6
            // cards made of one four and any two other cards.
            if (IsFourX(iCardList, iCardCount, 4))
            {
                return (byte)CardShape.FOUR_LIAN_TWO;
            }
            if (IsFourX(iCardList, iCardCount, 2))
            {
                return (byte)CardShape.FOUR_TWO;
            }
            if (IsStraight(iCardList, iCardCount))
            {
                return (byte)CardShape.SH_STRAIGHT;
            }
            if (IsDoubleSequence(iCardList, iCardCount))
            {
                return (byte)CardShape.SH_NO_SEQ_DOU;
            }

            if (IsThreeXSequence(iCardList, iCardCount, 3))
            {
                return (byte)CardShape.SH_SEQ_TRI_TWO;
            }

            if (IsThreeXSequence(iCardList, iCardCount, 1))
            {
                return (byte)CardShape.SH_SEQ_TRI_ONE;
            }
            if (IsThreeXSequence(iCardList, iCardCount, 0))
            {
                return (byte)CardShape.SH_SEQ_TRI;
            }


            return (byte)CardShape.SH_ERROR;

        }
        /// <summary>
        /// Looks up a multiplier in an 8-entry table for types 1 to 7. Type 0 and anything above 7
        /// return 1, so the table's first entry is never read.
        /// </summary>
        public static byte GetBkCardMul(byte cbBkCardType)
        {
            byte[] cbCardMul = {1,4,2,2,3,3,3,4};
	        if(0 < cbBkCardType && cbBkCardType <= 7)
	        {
		        return cbCardMul[cbBkCardType];
	        }
	        else
	        {
		        return 1;
	        }
        }
        /// <summary>
        /// Two cards of one plain rank, regardless of suit.
        /// </summary>
        public static bool IsDouble(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            if (iCardCount != 2)
            {
                return false;
            }

            return IsSameNumCard(iCardList, iCardCount, bExtVal);
        }

        /// <summary>
        /// Needs 3 to 5 cards with exactly one rank held exactly three times. iX then picks the
        /// form: 0 is a bare triple (3 cards), 1 a triple plus one card (4), 2 a triple plus any
        /// two (5), and 3 a triple plus a pair. Any other iX gives false. Four of one rank is not a
        /// triple here, because the counts must be exact.
        /// </summary>
        public static bool IsThreeX(byte[] iCardList, int iCardCount, int iX, bool bExtVal = false)
        {
            if (iCardCount > 5 || iCardCount < 3)
            {
                return false;
            }
            if (1 != GetCountBySpecifyNumCount(iCardList, iCardCount, 3))
            {
                return false;
            }
            switch (iX)
            {
                case 0:
                    {
                        return iCardCount == 3;
                    }
                case 1:
                    {
                        return iCardCount == 4;
                    }
                case 2:
                    {
                        return iCardCount == 5;
                    }
                case 3:
                    {
                        // With 3 to 5 cards and one triple, exactly one pair is possible only in
                        // the 5-card form, such as 8, 8, 8, 4, 4.
                        return 1 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2);
                    }


            }

            return false;
        }
        /// <summary>
        /// Needs 4 to 8 cards with exactly one rank held four times. iX 0 to 2 fix the total at 4,
        /// 5 or 6 cards; 3 needs 6 cards including one pair; 4 needs 8 cards including two pairs,
        /// such as 7, 7, 7, 7, 3, 3, 9, 9.
        /// </summary>
        public static bool IsFourX(byte[] iCardList, int iCardCount, int iX)
        {
            if (iCardCount > 8 || iCardCount < 4)
            {
                return false;
            }
            if (1 != GetCountBySpecifyNumCount(iCardList, iCardCount, 4))
            {
                return false;
            }
            switch (iX)
            {
                case 0:
                    {
                        return iCardCount == 4;
                    }
                case 1:
                    {
                        return iCardCount == 5;
                    }
                case 2:
                    {
                        return iCardCount == 6;
                    }
                case 3:
                    {
                        return iCardCount == 6 && 1 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2);
                    }
                case 4:
                    {
                        return iCardCount == 8 && 2 == GetCountBySpecifyNumCount(iCardList, iCardCount, 2);
                    }
                default:
                    return false;

            }

        }

        /// <summary>
        /// True for two cards each coded 0x4E or 0x4F. Two copies of the same code also pass.
        /// </summary>
        public static bool IsKingBomb(byte[] iCardList, int iCardCount)
        {
            if (iCardCount != 2)
            {
                return false;
            }
            for (int i = 0; i < iCardCount; i++)
            {
                if (iCardList[i] != 0x4E && iCardList[i] != 0x4F)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// At least 4 cards, all of one plain rank. There is no upper limit on the count.
        /// </summary>
        public static bool IsBomb(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            if (iCardCount < 4)
            {
                return false;
            }
            return IsSameNumCard(iCardList, iCardCount, bExtVal);
        }
        public static bool IsBombSameHua(byte[] iCardList, int iCardCount)
        {
            if (false == IsBomb(iCardList, iCardCount))
            {
                return false;
            }
            if (false == IsSameHuaKind(iCardList, iCardCount))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is only the same-suit test, with no check on count or rank.
        /// </summary>
        public static bool IsFlush(byte[] iCardList, int iCardCount)
        {
            return IsSameHuaKind(iCardList, iCardCount);
        }
        /// <summary>
        /// Same suit, and a straight in the IsSequence sense, so at least 5 cards.
        /// </summary>
        public static bool IsStraightFlush(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            if (false == IsSameHuaKind(iCardList, iCardCount, bExtVal))
            {
                return false;
            }
            if (false == IsStraight(iCardList, iCardCount, bExtVal))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// At least 5 single cards forming a run that may include rank 15, as IsVariationSequence
        /// allows.
        /// </summary>
        public static bool IsVariationStraight(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            if (iCardCount < 5)
            {
                return false;
            }
            return IsVariationSequence(iCardList, iCardCount, 1);
        }
        /// <summary>
        /// At least 5 single cards of consecutive ranks, all below 15.
        /// </summary>
        public static bool IsStraight(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            if (iCardCount < 5)
            {
                return false;
            }
            return IsSequence(iCardList, iCardCount, 1);
        }
        /// <summary>
        /// An even count of at least 4 cards, forming a run of pairs that may include rank 15, as
        /// IsVariationSequence allows.
        /// </summary>
        public static bool IsVariationDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            if (iCardCount % 2 != 0 || iCardCount < 4)
            {
                return false;
            }
            return IsVariationSequence(iCardList, iCardCount, 2);
        }
        /// <summary>
        /// An even count of at least 6 cards, that is three or more consecutive pairs, all below
        /// rank 15.
        /// </summary>
        public static bool IsDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            if (iCardCount % 2 != 0 || iCardCount < 6)
            {
                return false;
            }
            return IsSequence(iCardList, iCardCount, 2);
        }
        /// <summary>
        /// A run of triples together with a run of pairs, at least 10 cards. Every card must belong
        /// to a rank held exactly 3 or exactly 2 times, and there must be as many triple ranks as
        /// pair ranks. Example: 3, 3, 3, 4, 4, 4, 9, 9, 10, 10 gives 6 triple cards and 4 pair
        /// cards, 2 ranks each, and both 3-4 and 9-10 are runs.
        /// </summary>
        public static bool IsVariationThreeSequenceDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            if (iCardCount < 10)
            {
                return false;
            }
            byte[] iThreeBuffer = new byte[54];
            byte[] iDoubleBuffer = new byte[54];
            bool bFlag1;
            bool bFlag2;
            int nThreeCount = 0;
            int nDoubleCount = 0;
            nThreeCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iThreeBuffer, 3);
            nDoubleCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iDoubleBuffer, 2);

            if (nThreeCount <= 0 || nDoubleCount <= 0 || (nThreeCount + nDoubleCount) != iCardCount || (nThreeCount / 3) != (nDoubleCount / 2))
            {
                return false;
            }
            bFlag1 = IsVariationSequence(iThreeBuffer, nThreeCount, 3);
            // The pairs may form either kind of run. The triples here must pass
            // IsVariationSequence.
            bFlag2 = IsVariationSequence(iDoubleBuffer, nDoubleCount, 2) || IsSequence(iDoubleBuffer, nDoubleCount, 2);

            return bFlag1 && bFlag2;


        }
        /// <summary>
        /// Same as IsVariationThreeSequenceDoubleSequence, except that the triples must form a
        /// plain run below rank 15.
        /// </summary>
        public static bool IsThreeSequenceDoubleSequence(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            if (iCardCount < 10)
            {
                return false;
            }
            byte[] iThreeBuffer = new byte[54];
            byte[] iDoubleBuffer = new byte[54];
            bool bFlag1;
            bool bFlag2;

            int nThreeCount = 0;
            int nDoubleCount = 0;

            nThreeCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iThreeBuffer, 3);
            nDoubleCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iDoubleBuffer, 2);

            if (nThreeCount <= 0 || nDoubleCount <= 0 || (nThreeCount + nDoubleCount) != iCardCount || (nThreeCount / 3) != (nDoubleCount / 2))
            {
                return false;
            }
            bFlag1 = IsSequence(iThreeBuffer, nThreeCount, 3);
            bFlag2 = IsVariationSequence(iDoubleBuffer, nDoubleCount, 2) || IsSequence(iDoubleBuffer, nDoubleCount, 2);
            return bFlag1 && bFlag2;



        }

        /// <summary>
        /// Runs of triples that may include rank 15 as IsVariationSequence allows, with kickers
        /// chosen by iSeqX: 0 none, 1 one card per triple, 2 two cards per triple, 3 two cards per
        /// triple with at least one rank held exactly twice. The run is checked only on the cards
        /// of ranks held exactly 3 times; the kickers are checked by count alone.
        /// </summary>
        public static bool IsVariationThreeXSequence(byte[] iCardList, int iCardCount, int iSeqX, bool bExtVal = false)
        {
            if (iCardCount < 6)
            {
                return false;
            }
            byte[] iBuffer = new byte[54];
            int nCount;
            switch (iSeqX)
            {
                case 0:
                    {
                        if (iCardCount % 3 != 0)
                        {
                            return false;
                        }
                        return IsVariationSequence(iCardList, iCardCount, 3);
                    }
                case 1:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 3);
                        // Example: 3, 3, 3, 4, 4, 4, 8, 9 gives 6 triple cards, and 6 / 3 * 4 = 8
                        // equals the count.
                        if (nCount > 0 && ((nCount / 3) * 4) == iCardCount)
                        {
                            return IsVariationSequence(iBuffer, nCount, 3);
                        }
                        break;
                    }
                case 2:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 3);
                        if (nCount > 0 && ((nCount / 3) * 5) == iCardCount)
                        {
                            return IsVariationSequence(iBuffer, nCount, 3);
                        }
                        break;

                    }
                case 3:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 3);
                        // Unlike IsThreeXSequence, this case only needs some rank held exactly
                        // twice, not one such rank per triple.
                        if (nCount > 0 && ((nCount / 3) * 5) == iCardCount && 0 != GetCountBySpecifyNumCount(iCardList, iCardCount, 2))
                        {
                            return IsVariationSequence(iBuffer, nCount, 3);
                        }
                        break;
                    }
            }
            return false;
        }
        /// <summary>
        /// Same as IsVariationThreeXSequence, but the triples must form a plain run below rank 15,
        /// and case 3 needs as many ranks held exactly twice as there are triples. Example: 5, 5,
        /// 5, 6, 6, 6, 7, 7, 9, 9 with iSeqX 3 has 6 triple cards, 6 / 3 * 5 = 10 cards and 2
        /// pairs, and passes because 5 and 6 are consecutive.
        /// </summary>
        public static bool IsThreeXSequence(byte[] iCardList, int iCardCount, int iSeqX, bool bExtVal = false)
        {
            if (iCardCount < 6)
            {
                return false;
            }
            byte[] iBuffer = new byte[54];
            int nCount;
            switch (iSeqX)
            {
                case 0:
                    {
                        if (iCardCount % 3 != 0)
                        {
                            return false;
                        }
                        return IsSequence(iCardList, iCardCount, 3);
                    }
                case 1:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 3);
                        if (nCount > 0 && ((nCount / 3) * 4) == iCardCount)
                        {
                            return IsSequence(iBuffer, nCount, 3);
                        }
                        break;
                    }
                case 2:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 3);
                        if (nCount > 0 && ((nCount / 3) * 5) == iCardCount)
                        {
                            return IsSequence(iBuffer, nCount, 3);
                        }
                        break;

                    }
                case 3:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 3);
                        if (nCount > 0 && ((nCount / 3) * 5) == iCardCount && GetCountBySpecifyNumCount(iCardList, iCardCount, 2) == (nCount / 3))
                        {
                            return IsSequence(iBuffer, nCount, 3);
                        }
                        break;
                    }
            }
            return false;
        }
        /// <summary>
        /// Consecutive fours allowing the A-2 wrap. iSeqX 0 has no kickers, 1 has one card per
        /// four, 2 and 3 have two cards per four, and 4 has two pairs per four.
        /// </summary>
        public static bool IsVariationFourXSequence(byte[] iCardList, int iCardCount, int iSeqX)
        {
            // Eight cards is the smallest valid form: two fours with no kickers.
            if (iCardCount < 8)
            {
                return false;
            }
            byte[] iBuffer = new byte[54];
            int nCount;
            switch (iSeqX)
            {
                case 0:
                    {
                        if (iCardCount % 4 != 0)
                        {
                            return false;
                        }
                        return IsVariationSequence(iCardList, iCardCount, 4);
                    }
                case 1:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 4);
                        if (nCount > 0 && ((nCount / 4) * 5) == iCardCount)
                        {
                            return IsVariationSequence(iBuffer, nCount, 4);
                        }
                        break;
                    }
                case 2:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 4);
                        if (nCount > 0 && ((nCount / 4) * 6) == iCardCount)
                        {
                            return IsVariationSequence(iBuffer, nCount, 4);
                        }
                        break;
                    }
                case 3:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 4);
                        // This compares the count of fours with the number of ranks held exactly
                        // twice.
                        if (nCount > 0 && ((nCount / 4) * 6) == iCardCount 
                            && (nCount / 4) == GetCountBySpecifyNumCount(iCardList, iCardCount, 2))
                        {
                            return IsVariationSequence(iBuffer, nCount, 4);
                        }
                        break;
                    }
                case 4:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 4);
                        if (nCount > 0 && ((nCount / 4) * 8) == iCardCount
                            && (nCount / 2) == GetCountBySpecifyNumCount(iCardList, iCardCount, 2))
                        {
                            return IsVariationSequence(iBuffer, nCount, 4);
                        }
                        break;
                    }
            }
            return false;
        }
        /// <summary>
        /// Plain-run version of IsVariationFourXSequence. Per four-card rank, the totals by iSeqX
        /// are 4, 5 or 6 cards, 6 cards with one pair, or 8 cards with two pairs.
        /// </summary>
        public static bool IsFourXSequence(byte[] iCardList, int iCardCount, int iSeqX)
        {
            if (iCardCount < 8)
            {
                return false;
            }
            byte[] iBuffer = new byte[54];
            int nCount;
            switch (iSeqX)
            {
                case 0:
                    {
                        if (iCardCount % 4 != 0)
                        {
                            return false;
                        }
                        return IsSequence(iCardList, iCardCount, 4);
                    }
                case 1:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 4);
                        if (nCount > 0 && ((nCount / 4) * 5) == iCardCount)
                        {
                            return IsSequence(iBuffer, nCount, 4);
                        }
                        break;
                    }
                case 2:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 4);
                        if (nCount > 0 && ((nCount / 4) * 6) == iCardCount)
                        {
                            return IsSequence(iBuffer, nCount, 4);
                        }
                        break;
                    }
                case 3:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 4);
                        if (nCount > 0 && ((nCount / 4) * 6) == iCardCount
                            && (nCount / 4) == GetCountBySpecifyNumCount(iCardList, iCardCount, 2))
                        {
                            return IsSequence(iBuffer, nCount, 4);
                        }
                        break;
                    }
                case 4:
                    {
                        nCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, iBuffer, 4);
                        if (nCount > 0 && ((nCount / 4) * 8) == iCardCount
                            && (nCount / 2) == GetCountBySpecifyNumCount(iCardList, iCardCount, 2))
                        {
                            return IsSequence(iBuffer, nCount, 4);
                        }
                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// Returns true for any input, so IsMaster510K decides on count and suit alone.
        /// </summary>
        public static bool IsSlave510K(byte[] iCardList, int iCardCount, bool bExtVal = false)
        {
            return true;
        }
        /// <summary>
        /// Three cards of one suit. The card numbers are not examined here, unlike in Test510K.
        /// </summary>
        public static bool IsMaster510K(byte[] iCardList, int iCardCount, bool bExtVal)
        {
            if (iCardCount != 3)
            {
                return false;
            }
            if (false == IsSameHuaKind(iCardList, iCardCount, bExtVal))
            {
                return false;
            }
            if (false == IsSlave510K(iCardList, iCardCount, bExtVal))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Puts a suggested play in iResultCard and sets iResultCardCount, where 0 means pass. The
        /// return value is always true. A lead plays every card of the same rank as the last card
        /// in the hand. A follow searches for a play that beats the base and keeps it only if
        /// CanOutCard accepts it.
        /// </summary>
        public static bool AutoOutCard(byte[] iHandCard, int iHandCardCount, byte[] iBaseCard, int iBaseCardCount, byte[] iResultCard, ref int iResultCardCount, bool bFirstOut)
        {
            iResultCardCount = 0;
            if (bFirstOut)//第一出牌，只出最小的牌
            {
                // When the hand is in SortCard's descending order without style grouping, the last
                // card has the lowest rank. iHandCardCount must be at least 1.
                TackOutCardBySpecifyCardNum(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iHandCard[iHandCardCount - 1]);
            }
            else         //跟牌
            {
                TackOutCardMoreThanLast(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount);
                // Re-checks the cards found using the full shape comparison, because the fallback
                // searches may return a play that does not beat the base.
                if (!CanOutCard(iResultCard, iResultCardCount, iBaseCard, iBaseCardCount, iHandCard, iHandCardCount))
                {
                    iResultCardCount = 0;
                }
            }
            return true;
        }
        /// <summary>
        /// Looks for a play from the hand that beats the base play, in three stages. First it tries
        /// a play of the same shape. Then, for singles, pairs and bombs, it tries a wider search of
        /// the same kind. Finally it tries any bomb. The result is in iResultCard, and
        /// iResultCardCount is 0 when nothing was found; the method always returns true.
        /// </summary>
        public static bool TackOutCardMoreThanLast(byte[] iHandCard, int iHandCardCount, byte[] iBaseCard, int iBaseCardCount, byte[] iResultCard, ref int iResultCardCount, bool bExtVal = false)
        {

            byte[] bCardValCount = new byte[54];
            iResultCardCount = 0;
            int iCardShape = GetCardShape(iBaseCard, iBaseCardCount);
            switch (iCardShape)
            {
                case (byte)CardShape.SH_ONLY_ONE:
                case (byte)CardShape.SH_DOUBLE:
                case (byte)CardShape.SH_THREE_ZERO:
                case (byte)CardShape.SH_BOMB_ONLY:
                    {
                        // For singles, pairs, bare triples and bombs, only ranks held exactly as
                        // many times as the base has cards are candidates. At this stage a pair is
                        // not split to beat a single.
                        byte nResultCount = (byte)TackOutBySepcifyCardNumCount(iHandCard, iHandCardCount, bCardValCount, (byte)iBaseCardCount);
                        if (nResultCount > 0)
                        {
                            // Steps through the candidates in blocks of the base size and takes
                            // the first block whose rank beats the base's first card, placing it
                            // at the start of iResultCard.
                            byte iNumPos = GetSerialByMoreThanSpecifyCard(bCardValCount, nResultCount, iBaseCard[0], (byte)iBaseCardCount, false);
                            DataParse.MemCpy(iResultCard, bCardValCount, 0, iNumPos, iBaseCardCount);
                            // The position search returns 0 when nothing beats the base, so the
                            // copied block is checked again here and dropped if it is not higher.
                            // Example: for a base single 9 and hand singles 4 and 12, the blocks
                            // are 4 then 12, the search returns position 1, and 12 beats 9.
                            if (!CompareOnlyOne(iBaseCard[0], iResultCard[0]))
                            {
                                iResultCardCount = 0;
                            }
                            else
                            {
                                iResultCardCount = iBaseCardCount;
                            }
                        }

                        break;

                    }
                case (byte)CardShape.SH_THREE_ONE:
                    {
                        if (TackOutThreeX(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 1) != 0)
                        {
                            return true;
                        }
                        break;
                    }
                case (byte)CardShape.SH_THREE_TWO:
                    {
                        if (TackOutThreeX(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 3) != 0)
                        {
                            return true;
                        }
                        break;
                    }
                case (byte)CardShape.SH_STRAIGHT:
                    {
                        if (TackOutSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 1))
                        {
                            return true;
                        }
                        break;
                    }
                case (byte)CardShape.SH_NO_SEQ_DOU:
                    {
                        if (TackOutSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 2))
                        {
                            return true;
                        }
                        break;
                    }
                case (byte)CardShape.SH_SEQ_TRI:
                    {
                        if (TackOutSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 3))
                        {
                            return true;
                        }
                        break;
                    }
                // On success this breaks instead of returning. The nonzero count then skips both
                // fallback stages below, and the method returns true in any case.
                case (byte)CardShape.SH_SEQ_TRI_ONE:
                    {
                        if (TrackOut3XSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 1))
                        {
                            break;
                        }
                        break;

                    }
                case (byte)CardShape.SH_SEQ_TRI_TWO:
                    {
                        if (TrackOut3XSequence(iHandCard, iHandCardCount, iBaseCard, iBaseCardCount, iResultCard, ref iResultCardCount, 3))
                        {
                            return true;
                        }
                        break;
                    }
                default:
                    {
                        iResultCardCount = 0;
                        break;
                    }
            }

            if (iResultCardCount == 0)
            {
                switch (iCardShape)
                {
                    case (byte)CardShape.SH_ONLY_ONE:
                    case (byte)CardShape.SH_DOUBLE:
                        {
                            // Singles and pairs may be taken from a higher rank held more times,
                            // up to 3; for example, one card of a pair of rank 12 can beat a
                            // single 9.
                            if (TackOutCardByNoSameShape(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iBaseCard, iBaseCardCount))
                            {
                                return true;
                            }
                            break;
                        }
                    case (byte)CardShape.SH_BOMB_ONLY:
                        {
                            // A bomb is answered by a bomb with at least one more card, or,
                            // failing that, by 0x4E with 0x4F through TackOutBomb.
                            if (TackOutBomb(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iBaseCardCount + 1))
                            {
                                return true;
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            // Last stage, for any shape: take whatever bomb TackOutBomb finds.
            if (iResultCardCount == 0)
            {
                TackOutMoreThanLastShape(iHandCard, iHandCardCount, iResultCard, ref iResultCardCount, iBaseCard, iBaseCardCount);
            }
            return true;
        }
        /// <summary>
        /// Ignores the base and returns the first bomb TackOutBomb finds: a rank held 4 to 8 times,
        /// or else 0x4E with 0x4F. iResultCardCount stays 0 when the hand has neither.
        /// </summary>
        public static bool TackOutMoreThanLastShape              /*找出比上家大的牌型最小的牌*/
            (byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount, byte[] iBaseCard, int iBaseCardCount)
        {
            iResultCardCount = 0;
            TackOutBomb(iCardList, iCardCount, iResultCard, ref iResultCardCount);

            return true;
        }
        /// <summary>
        /// Finds a triple plus kickers that beats a base play of three with kickers. The triple is
        /// the lowest hand rank held exactly 3 times that is above the base's triple. Kickers are
        /// then taken from the rest of the hand to make up iBaseCount - 3 cards. Returns 1 with
        /// iResultCount equal to iBaseCount, or 0 with iResultCount 0.
        /// </summary>
        public static byte TackOutThreeX(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCount, int iValue)
        {
            iResultCount = 0;
            if (iCardCount < iBaseCount)
            {
                return 0;
            }
            byte[] bCardValueBase = new byte[54];
            // Rank of the base's triple, taken as the highest rank held exactly 3 times.
            int iBSValue = GetBulkBySpecifyCardCount(iBaseCard, iBaseCount, 3);
            byte bCardCount = (byte)TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCardValueBase, 3);
            if (bCardCount > 0)
            {
                byte iCardValue = 0;
                // Picks a card of the base triple to pass to the position search, which takes a
                // card rather than a rank. iCardValue stays 0 when no base card has that rank.
                for (int i = 0; i < iBaseCount; i++)
                {
                    if (iBSValue == GetCardBulk(iBaseCard[i]))
                    {
                        iCardValue = iBaseCard[i];
                        break;
                    }
                }
                if (iCardValue == 0)
                {
                    return 0;
                }
                // Hand triples are in blocks of 3, lowest rank first, so this picks the lowest
                // triple above the base. The check below drops it when no triple is higher,
                // because the search then returns position 0.
                int iBSCard = GetSerialByMoreThanSpecifyCard(bCardValueBase, bCardCount, iCardValue, 3, true);
                DataParse.MemCpy(iResultCard, bCardValueBase, 0, iBSCard, 3);
                if (iBSValue >= GetBulkBySpecifyCardCount(iResultCard, 3, 3))
                {
                    return 0;
                }

            }
            else
            {
                return 0;
            }
            // Kickers are searched in a copy of the hand with the chosen triple removed, so they
            // never reuse those cards. iTempValue tracks the shortened count.
            byte[] bCardValueTemp = new byte[54];
            int iTempValue = iCardCount;
            DataParse.MemCpy(bCardValueTemp, iCardList, 0, 0, iCardCount);
            RemoveCard(iResultCard, 3, bCardValueTemp, iTempValue);
            iTempValue -= 3;
            int iXCount = iBaseCount - 3;
            switch (iValue)
            {
                // One-card kickers, for iValue 1 or 2. Singles are tried first, then cards from
                // pairs, then cards from triples, and each source is used only when it alone holds
                // enough cards. Example: base 5, 5, 5, 9 and hand 8, 8, 8, 13, 12, 12 give the
                // triple 8s with kicker 13.
                case 1:
                case 2:
                    {
                        bCardCount = (byte)TackOutBySepcifyCardNumCount(bCardValueTemp, iTempValue, bCardValueBase, 1);
                        if (bCardCount >= iXCount)
                        {
                            DataParse.MemCpy(iResultCard, bCardValueBase, 3, 0, iXCount);
                            iResultCount = iBaseCount;
                            break;

                        }
                        else
                        {
                            bCardCount = (byte)TackOutBySepcifyCardNumCount(bCardValueTemp, iTempValue, bCardValueBase, 2);
                            if (bCardCount >= iXCount)
                            {
                                DataParse.MemCpy(iResultCard, bCardValueBase, 3, 0, iXCount);
                                iResultCount = iBaseCount;
                                break;
                            }
                            else
                            {
                                bCardCount = (byte)TackOutBySepcifyCardNumCount(bCardValueTemp, iTempValue, bCardValueBase, 3);
                                if (bCardCount < 3)
                                {
                                    break;
                                }
                                else
                                {
                                    DataParse.MemCpy(iResultCard, bCardValueBase, 3, 0, iXCount);
                                    iResultCount = iBaseCount;
                                    break;
                                }
                            }
                        }
                    }
                // Pair kickers, for iValue 3. Takes the first iXCount cards from ranks held
                // exactly twice when any exist, otherwise cards from another triple. With a
                // three-plus-pair base iXCount is 2, and the lowest pair comes first in the
                // buffer.
                case 3:
                    {
                        bCardCount = (byte)TackOutBySepcifyCardNumCount(bCardValueTemp, iTempValue, bCardValueBase, 2);
                        if (bCardCount > 0)
                        {
                            DataParse.MemCpy(iResultCard, bCardValueBase, 3, 0, iXCount);
                            iResultCount = iBaseCount;
                            break;
                        }
                        else
                        {
                            bCardCount = (byte)TackOutBySepcifyCardNumCount(bCardValueTemp, iTempValue, bCardValueBase, 3);
                            if (bCardCount < 3)
                            {
                                break;
                            }
                            else
                            {
                                DataParse.MemCpy(iResultCard, bCardValueBase, 3, 0, iXCount);
                                iResultCount = iBaseCount;
                                break;
                            }

                        }
                    }
                default:
                    {
                        iResultCount = 0;
                        break;
                    }
            }
            // Any result shorter than the base counts as a failure and clears the result count.
            if (iResultCount == iBaseCount)
            {
                return 1;
            }
            else
            {
                iResultCount = 0;
                return 0;
            }


        }
        /// <summary>
        /// Finds a run of triples plus a run of pairs that beats a base of that form. The triple
        /// run must be higher than the base's, through TackOutSequence. The pair run is searched in
        /// the rest of the hand from rank 4 upward, without comparing it against the base. Both
        /// parts are joined in iResultCard.
        /// </summary>
        public static bool TrackOut3Sequence2Sequence(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCardCount)
        {

            iResultCardCount = 0;
            if (iCardCount < iBaseCount)
            {
                return false;
            }
            byte[] iBuffer = new byte[54];
            int nThreeSeqCount = 0;
            int nDoubleSeqCount = 0;
            // The base's triple cards become the comparison base. Fewer than 6 cards means fewer
            // than two triples, which is not a run.
            nThreeSeqCount = TackOutBySepcifyCardNumCount(iBaseCard, iBaseCount, iBuffer, 3);
            if (nThreeSeqCount < 6)
            {
                return false;
            }
            // TackOutSequence receives only the base's triples as its base, so it looks for a
            // higher triple run of the same length.
            if (!TackOutSequence(iCardList, iCardCount, iBuffer, nThreeSeqCount, iResultCard, ref iResultCardCount, 3))
            {
                return false;
            }
            byte[] bCardTemp = new byte[54];
            int ibCarddCnt = iCardCount;
            DataParse.MemCpy(bCardTemp, iCardList, 0, 0, iCardCount);
            RemoveCard(iResultCard, iResultCardCount, bCardTemp, ibCarddCnt);
            ibCarddCnt -= iResultCardCount;
            nDoubleSeqCount = iBaseCount - iResultCardCount;
            byte[] iResultDouble = new byte[54];
            int iResultDoubleCount = 0;
            nThreeSeqCount = TackOutBySepcifyCardNumCount(iBaseCard, iBaseCount, iBuffer, 2);
            // nThreeSeqCount now holds the base's pair-card count. With bNoComp true,
            // TackOutSequence starts above rank 3 and needs a run of that many cards divided by 2
            // pairs.
            if (!TackOutSequence(bCardTemp, ibCarddCnt, iBuffer, nThreeSeqCount, iResultDouble, ref iResultDoubleCount, 2, true))
            {
                return false;
            }
            DataParse.MemCpy(iResultCard, iResultDouble, iResultCardCount, 0, iResultDoubleCount);
            iResultCardCount += iResultDoubleCount;
            return true;

        }

        /// <summary>
        /// Finds a triple run with kickers that beats the base. The triple run comes from
        /// TackOutSequence over the base's triples, and kickers from the rest of the hand fill the
        /// remaining iBaseCount minus triple-run cards. Returns true only when the result size
        /// equals the base size; otherwise the count is reset to 0.
        /// </summary>
        public static bool TrackOut3XSequence(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCardCount, int xValue)
        {
            iResultCardCount = 0;
            if (iCardCount < iBaseCount)
            {
                return false;
            }
            byte[] iBuffer = new byte[54];
            int iSeqCount = 0;
            int iXCount = 0;
            iSeqCount = TackOutBySepcifyCardNumCount(iBaseCard, iBaseCount, iBuffer, 3);
            if (iSeqCount < 6)
            {
                return false;
            }
            if (!TackOutSequence(iCardList, iCardCount, iBuffer, iSeqCount, iResultCard, ref iResultCardCount, 3))
            {
                return false;
            }
            byte[] bCardTemp = new byte[54];
            int ibCarddCnt = iCardCount;
            DataParse.MemCpy(bCardTemp, iCardList, 0, 0, iCardCount);
            RemoveCard(iResultCard, iResultCardCount, bCardTemp, ibCarddCnt);
            ibCarddCnt -= iResultCardCount;
            // Example: base 3, 3, 3, 4, 4, 4, 7, 9 has 6 triple cards, so 2 kicker cards are
            // needed.
            iXCount = iBaseCount - iResultCardCount;
            switch (xValue)
            {
                // Single kickers. If there are too few singles, it takes them all, then tops up
                // from cards of pairs and then from cards of triples, lowering iXCount after each
                // partial take. Unlike TackOutThreeX, partial sources are combined here.
                case 1:
                case 2:
                    {
                        iSeqCount = TackOutBySepcifyCardNumCount(bCardTemp, ibCarddCnt, iBuffer, 1);
                        if (iSeqCount >= iXCount)
                        {
                            DataParse.MemCpy(iResultCard, iBuffer, iResultCardCount, 0, iXCount);
                            iResultCardCount += iXCount;
                            break;
                        }
                        else
                        {
                            DataParse.MemCpy(iResultCard, iBuffer, iResultCardCount, 0, iSeqCount);
                            iResultCardCount += iSeqCount;
                            iXCount -= iSeqCount;
                            iSeqCount = TackOutBySepcifyCardNumCount(bCardTemp, ibCarddCnt, iBuffer, 2);
                            if (iSeqCount >= iXCount)
                            {
                                DataParse.MemCpy(iResultCard, iBuffer, iResultCardCount, 0, iXCount);
                                iResultCardCount += iXCount;
                                break;

                            }
                            else
                            {
                                DataParse.MemCpy(iResultCard, iBuffer, iResultCardCount, 0, iSeqCount);
                                iResultCardCount += iSeqCount;
                                iXCount -= iSeqCount;
                                iSeqCount = TackOutBySepcifyCardNumCount(bCardTemp, ibCarddCnt, iBuffer, 3);
                                if (iSeqCount >= iXCount)
                                {
                                    DataParse.MemCpy(iResultCard, iBuffer, iResultCardCount, 0, iXCount);
                                    iResultCardCount += iXCount;
                                    break;
                                }
                            }
                        }
                        break;
                    }
                // Pair kickers: cards from ranks held exactly twice, then two cards from each
                // remaining triple through TackOutMuchToFew.
                case 3:
                    {
                        iSeqCount = TackOutBySepcifyCardNumCount(bCardTemp, ibCarddCnt, iBuffer, 2);
                        if (iSeqCount >= iXCount)
                        {
                            DataParse.MemCpy(iResultCard, iBuffer, iResultCardCount, 0, iXCount);
                            iResultCardCount += iXCount;
                            break;
                        }
                        else
                        {
                            DataParse.MemCpy(iResultCard, iBuffer, iResultCardCount, 0, iSeqCount);
                            iResultCardCount += iSeqCount;
                            iXCount -= iSeqCount;
                            TackOutMuchToFew(bCardTemp, ibCarddCnt, iBuffer, ref iSeqCount, 3, 2);
                            if (iSeqCount >= iXCount)
                            {
                                DataParse.MemCpy(iResultCard, iBuffer, iResultCardCount, 0, iXCount);
                                iResultCardCount += iXCount;
                                break;
                            }

                        }
                        break;
                    }
                default:
                    break;

            }
            if (iResultCardCount == iBaseCount)
            {
                return true;
            }
            else
            {
                iResultCardCount = 0;
                return false;
            }

        }
        /// <summary>
        /// Finds in the hand the lowest run of consecutive ranks, each with at least xSequence
        /// cards, that starts above the base run's start and has as many ranks as the base
        /// (iBaseCount / xSequence). It then picks xSequence cards of each rank in order. Ranks of
        /// 15 and above are never used. Example: base 4, 5, 6, 7, 8 with hand singles 3 and 6 to 10
        /// gives 6, 7, 8, 9, 10.
        /// </summary>
        public static bool TackOutSequence(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCount, int xSequence, bool bNoComp = false)
        {
            iResultCount = 0;
            byte[] iBaseCardValue = new byte[54];
            int ibBaseCount = iCardCount;
            DataParse.MemCpy(iBaseCardValue, iCardList, 0, 0, iCardCount);
            byte[] iBuffer = new byte[54];
            int iBufferCount = 0;
            int iBegin;
            int ifirst = 0;
            int ii = 0;
            int iTemp = iBaseCount;
            int[] iCardValueCount = new int[18];
            Array.Clear(iCardValueCount, 0, 18);
            int iCount = 0;
            // Removes from the copy every card of a rank held exactly 4 times, or, if there is
            // none, of the smallest count from 5 to 8 that occurs, so those bombs are not broken
            // up to build a run.
            TackOutAllBomb(iBaseCardValue, ibBaseCount, iBuffer, ref iBufferCount);
            RemoveCard(iBuffer, iBufferCount, iBaseCardValue, ibBaseCount);
            ibBaseCount -= iBufferCount;
            // bSysSort true gives lowest first with no style grouping, so the picking loops below
            // meet the ranks in ascending order.
            SortCard(iBaseCardValue, null, (byte)ibBaseCount, true);
            for (int i = 0; i < ibBaseCount; i++)
            {
                iCardValueCount[GetCardBulk(iBaseCardValue[i])]++;
            }
            switch (xSequence)
            {
                case 1:

                    {
                        iTemp = iBaseCount;
                        if (!bNoComp)
                        {
                            // Start of the base run: the base's lowest rank held exactly xSequence
                            // times. With bNoComp the search starts above rank 3 instead.
                            iBegin = GetSequenceStartPostion(iBaseCard, iBaseCount, 1);
                        }
                        else
                        {
                            iBegin = 3;
                        }
                        // Counts consecutive ranks that have at least one card (two and three
                        // cards in the cases below), from just above the base start up to 14. A
                        // gap resets the count, and ifirst keeps the start of the current run. The
                        // loop stops as soon as the run reaches the base length.
                        for (int i = iBegin + 1; i < 15; i++)
                        {
                            if (iCardValueCount[i] >= 1)
                            {
                                if (ifirst == 0)
                                {
                                    ifirst = i;
                                }
                                ii++;
                                if (ii == iTemp)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                ifirst = 0;
                                ii = 0;
                            }
                        }
                        if (ii != iTemp)
                        {
                            return false;
                        }
                        // The copy is sorted ascending, so the run's cards come in order. One card
                        // per rank is taken as ifirst moves up, and further cards of the same rank
                        // are skipped.
                        for (int i = 0; i < ibBaseCount; i++)
                        {
                            if ((GetCardBulk(iBaseCardValue[i]) == ifirst))
                            {
                                iResultCard[iResultCount++] = iBaseCardValue[i];
                                ifirst += 1;
                                ii--;
                            }
                            if (ii == 0)
                            {
                                return true;
                            }
                        }
                        break;
                    }
                case 2:
                    {
                        iTemp = (iBaseCount / 2);
                        if (!bNoComp)
                        {
                            iBegin = GetSequenceStartPostion(iBaseCard, iBaseCount, 2);
                        }
                        else
                        {
                            iBegin = 3;
                        }

                        for (int i = iBegin + 1; i < 15; i++)
                        {
                            if (iCardValueCount[i] >= 2)
                            {
                                if (ifirst == 0)
                                {
                                    ifirst = i;
                                }
                                ii++;
                                if (ii == iTemp)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                ifirst = 0;
                                ii = 0;
                            }
                        }
                        if (ii != iTemp)
                        {
                            return false;
                        }
                        iCount = 0;
                        // Takes exactly two cards of the current rank before moving ifirst up, so
                        // a rank held three times gives its first two.
                        for (int i = 0; i < ibBaseCount; i++)
                        {
                            if ((GetCardBulk(iBaseCardValue[i]) == ifirst))
                            {
                                iResultCard[iResultCount++] = iBaseCardValue[i];
                                iCount++;
                            }
                            if (iCount == 2)
                            {
                                iCount = 0;
                                ifirst++;
                                ii--;
                                if (ii == 0)
                                {

                                    return true;
                                }
                            }
                        }
                        break;

                    }
                case 3:
                    {
                        iTemp = iBaseCount / 3;
                        if (!bNoComp)
                        {
                            iBegin = GetSequenceStartPostion(iBaseCard, iBaseCount, 3);
                        }
                        else
                        {
                            iBegin = 3;
                        }
                        for (int i = iBegin + 1; i < 15; i++)
                        {
                            if (iCardValueCount[i] >= 3)
                            {
                                if (ifirst == 0)
                                {
                                    ifirst = i;
                                }
                                ii++;
                                if (ii == iTemp)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                ifirst = 0;
                                ii = 0;
                            }
                        }
                        if (ii != iTemp)
                        {
                            return false;
                        }
                        iCount = 0;
                        // Same picking with three cards per rank.
                        for (int i = 0; i < ibBaseCount; i++)
                        {
                            if ((GetCardBulk(iBaseCardValue[i]) == ifirst))
                            {
                                iResultCard[iResultCount++] = iBaseCardValue[i];
                                iCount++;
                                if (iCount == 3)
                                {
                                    iCount = 0;
                                    ifirst++;
                                    ii--;
                                    if (ii == 0)
                                    {
                                        return true;
                                    }
                                }

                            }
                        }
                        break;
                    }
            }
            return false;
        }
        /// <summary>
        /// Searches each of the suits 0x00 to 0x30 for a run of iBaseCount consecutive ranks in
        /// that suit, starting above the base's lowest rank and staying below 15, after setting
        /// bomb cards aside. Returns true with the first suit that has such a run, taking one card
        /// per rank. 0x4E and 0x4F are never considered, since their nibble is 0x40.
        /// </summary>
        public static bool TackOutStraightFlush(byte[] iCardList, int iCardCount, byte[] iBaseCard, int iBaseCount, byte[] iResultCard, ref int iResultCardCount)
        {
            iResultCardCount = 0;
            if (iCardCount < iBaseCount)
            {
                return false;
            }
            // Lowest rank of the base; the hand's run must start strictly above it.
            byte nBase = (byte)GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1);

            byte[] iBaseCardValue = new byte[54];
            int ibBaseCount = iCardCount;
            DataParse.MemCpy(iBaseCardValue, iCardList, 0, 0, iCardCount);
            byte[] iBuffer = new byte[54];
            int iBufferCount = 0;

            int ifirst = 0;
            int ii = 0;
            int iTemp = iBaseCount;
            int[] iCardValueCount = new int[18];
            Array.Clear(iCardValueCount, 0, 18);
            TackOutAllBomb(iBaseCardValue, ibBaseCount, iBuffer, ref iBufferCount);
            RemoveCard(iBuffer, iBufferCount, iBaseCardValue, ibBaseCount);
            ibBaseCount -= iBufferCount;
            SortCard(iBaseCardValue, null, (byte)ibBaseCount, true);
            byte[] bOneKindCard = new byte[54];
            int bkindCardCount = 0;
            // The counters are reset for each suit, so a run never mixes cards of different suits.
            for (int j = 0x00; j <= 0x30; j += 0x10)
            {
                ifirst = 0;
                ii = 0;
                iResultCardCount = 0;
                Array.Clear(iCardValueCount, 0, 18);
                bkindCardCount = TackOutByCardKind(iBaseCardValue, ibBaseCount, bOneKindCard, (byte)j);
                if (bkindCardCount >= iBaseCount)
                {
                    for (int i = 0; i < bkindCardCount; i++)
                    {
                        iCardValueCount[GetCardBulk(bOneKindCard[i])]++;
                    }
                    for (int i = nBase + 1; i < 15; i++)
                    {
                        if (iCardValueCount[i] >= 1)
                        {
                            if (ifirst == 0)
                            {
                                ifirst = i;
                            }
                            ii++;
                            if (ii == iTemp)
                            {
                                break;
                            }
                        }
                        else
                        {
                            ifirst = 0;
                            ii = 0;
                        }
                    }
                    // A suit without a long enough run moves the search on to the next suit.
                    if (ii != iBaseCount)
                    {
                        continue;
                    }
                    for (int i = 0; i < bkindCardCount; i++)
                    {
                        if ((GetCardBulk(bOneKindCard[i]) == ifirst))
                        {
                            iResultCard[iResultCardCount++] = bOneKindCard[i];
                            ifirst += 1;
                            ii--;
                        }
                        if (ii == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;

        }
        /// <summary>
        /// Returns the lowest rank held exactly xSequence times, or 0 if there is none. For a base
        /// run of pairs 6, 6, 7, 7, 8, 8 with xSequence 2 this is 6. TackOutSequence uses it as the
        /// base run's start.
        /// </summary>
        public static int GetSequenceStartPostion(byte[] iCardList, int iCardCount, int xSequence)
        {
            byte[] bCardValCount = new byte[18];
            Array.Clear(bCardValCount, 0, 18);
            int iSerialStart = 0;
            for (int i = 0; i < iCardCount; i++)
            {
                bCardValCount[GetCardBulk(iCardList[i])]++;
            }
            for (int i = 0; i < 18; i++)
            {
                if (bCardValCount[i] == xSequence)
                {

                    return i;    
                }
            }

            return iSerialStart;
            
        }
        /// <summary>
        /// Writes three cards in a fixed order: a number-5 card, a number-10 card, then one other
        /// card. When a category appears more than once the last one seen wins, and a missing
        /// category leaves 0 in its slot. The count is always 3.
        /// </summary>
        public static bool Copy510K(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount)
       {
                iResultCardCount=0;
                byte bFiveVal=0x00;
	            byte bTenVal=0x00;
	            byte bThird=0x00;
                for(int i = 0; i < iCardCount ; i++)
                {
                    if(GetCardNum(iCardList[i])==5)
                    {
                            bFiveVal=iCardList[i];
                    }
                    else if(GetCardNum(iCardList[i])==10)
                    {
                            bTenVal=iCardList[i];
                    }
                    else
                    {
                            bThird=iCardList[i];
                    }
                }
                iResultCard[0]=bFiveVal;
                iResultCard[1]=bTenVal;
                iResultCard[2]=bThird;
	            iResultCardCount=3;
	            return true;
        }
       /// <summary>
       /// True when the cards include at least one number 5, one number 10 and one card with any
       /// other number. The card count is not checked, so 5, 10, 3, 4 also passes.
       /// </summary>
       public static bool Test510K(byte[] iCardList, int iCardCount, bool bExtVal = false)
       {
                bool bFiveVal=false;
	            bool bTenVal=false;
	            bool bThird=false;
            	
	            for(int i = 0; i < iCardCount ; i++)
	            {
		            if(GetCardNum(iCardList[i]) == 5)
		            {
			            bFiveVal = true;
		            }
		            else if(GetCardNum(iCardList[i]) == 10)
		            {
			            bTenVal = true;
		            }
		            else
		            {
			            bThird = true;
		            }
	            }


	            if(true == bFiveVal && true == bTenVal && true == bThird)
	            {
		            return true;
	            }
	            return false;
        }
        /// <summary>
        /// Beats a single or pair by breaking up a bigger group. It takes the first iBaseCardCount
        /// cards of the lowest rank above the base's that is held more than iBaseCardCount times
        /// but fewer than 4, so bombs stay whole. Example: base pair of 9s and hand 12, 12, 12 give
        /// two 12s.
        /// </summary>
        public static bool TackOutCardByNoSameShape(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount, byte[] iBaseCard, int iBaseCardCount)
        {
            iResultCardCount = 0;
            byte[] bCardSum = new byte[18];
            int iCardValue = GetCardBulk(iBaseCard[0]);

            for (int i = 0; i < iCardCount; i++)
            {
                bCardSum[GetCardBulk(iCardList[i])]++;
            }
            for(int i =0;i<18;i++)
            {
                // Ranks are scanned upward, so the lowest qualifying rank is used. The chosen rank
                // holds more cards than needed, so the inner loop always fills the result before
                // it runs out.
                if (bCardSum[i] < 4 && bCardSum[i] > iBaseCardCount && i > iCardValue)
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
        /// <summary>
        /// Decides whether iOutCard may be played over iBaseCard. An unrecognized shape is refused,
        /// and a lead (bFirstOut) accepts any valid shape. Otherwise shapes are compared by their
        /// numeric CardShape codes. A lower code than the base loses, and a higher code wins only
        /// if it is at least SH_BOMB_ONLY. Equal shapes are compared by the rank rules below.
        /// </summary>
        public static bool CanOutCard(byte[] iOutCard, int iOutCount, byte[] iBaseCard, int iBaseCount, byte[] iHandCard, int iHandCount, bool bFirstOut=false)
        {

            byte iOutShape = GetCardShape(iOutCard, iOutCount);
	        if (iOutShape == (byte)CardShape.SH_ERROR)
	        {
		        return false;
	        }
	        if(bFirstOut)
	        {
		        return true;
	        }
	        byte iBaseShape = GetCardShape(iBaseCard, iBaseCount);
	        if (iBaseShape > iOutShape)
	        {
		        return false;
	        }
	        else if (iBaseShape < iOutShape)
	        {
		        if ((byte)CardShape.SH_BOMB_ONLY <= iOutShape)
		        {
			        return true;
		        }
		        return false;
	        }
	        // Same shape: singles, pairs and bare triples compare their lowest ranks, so a higher
	        // rank wins and an equal rank loses. Example: base pair of 9s against a pair of 12s
	        // gives 9 < 12, so true.
	        switch(iBaseShape)
	        {
		    case (byte)CardShape.SH_ONLY_ONE:
		    case (byte)CardShape.SH_DOUBLE:
		    case (byte)CardShape.SH_THREE_ZERO:
			    return GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1) < GetBulkBySepcifyMinOrMax(iOutCard, iOutCount, 1);
		    case (byte)CardShape.SH_BOMB_ONLY:
			    // Bombs: more cards win outright, an equal size compares rank, and fewer cards
			    // lose.
			    if (iBaseCount > iOutCount)
			    {
				    return false;
			    }
			    else if (iBaseCount == iOutCount)
			    {
				    return GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1) < GetBulkBySepcifyMinOrMax(iOutCard, iOutCount, 1);
			    }
			    else
			    {
				    return true;
			    }
		    case (byte)CardShape.SH_STRAIGHT:
		    case (byte)CardShape.SH_NO_SEQ_DOU:
		    case (byte)CardShape.SH_SEQ_TRI:
			    // Runs must be the same length before their lowest ranks are compared.
			    if (iOutCount != iBaseCount)
			    {
				    return false;
			    }
			    return GetBulkBySepcifyMinOrMax(iBaseCard, iBaseCount, 1) < GetBulkBySepcifyMinOrMax(iOutCard, iOutCount, 1);
		    case (byte)CardShape.SH_THREE_ONE:
		    case (byte)CardShape.SH_THREE_TWO:
			    // Plays with kickers compare only the triple's rank, taken as the highest rank
			    // held exactly 3 times; the kickers do not matter.
			    return GetBulkBySpecifyCardCount(iBaseCard, iBaseCount, 3) < GetBulkBySpecifyCardCount(iOutCard, iOutCount, 3);
		    case (byte)CardShape.FOUR_TWO:
		    case (byte)CardShape.FOUR_LIAN_TWO:
			    // Fours with kickers compare the rank held exactly four times.
			    return GetBulkBySpecifyCardCount(iBaseCard, iBaseCount, 4) < GetBulkBySpecifyCardCount(iOutCard, iOutCount, 4);
		    case (byte)CardShape.SH_SEQ_TRI_ONE:
		    case (byte)CardShape.SH_SEQ_TRI_TWO:
			    if (iOutCount != iBaseCount)
			    {
				    return false;
			    }
			    // Both sides use the lowest rank held three times.
			    return GetBulkBySpecifySequence(iBaseCard, iBaseCount, 3) < GetBulkBySpecifySequence(iOutCard, iOutCount, 3);
		    default:
			        return false;
	        }
        }
        /// <summary>
        /// Collects every card of the ranks held exactly i times, for the smallest i from iNumCount
        /// to 8 that occurs. For example, two ranks held 4 times yield all 8 cards, while ranks
        /// held more times are left out when a smaller count exists. The result is reported through
        /// iResultCardCount, which is 0 when no such rank exists.
        /// </summary>
        public static bool TackOutAllBomb(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount, int iNumCount = 4)
        {
            iResultCardCount = 0;
            byte[] bCardBase = new byte[54];
            byte iBoomCount = GetBombCount(iCardList, iCardCount, iNumCount);
            if (iBoomCount < 0)
            {
                return false;
            }
            for (int i = iNumCount; i < 9; i++)
            {
                int iBSCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCardBase, (byte)i);
                if (iBSCount > 0)
                {
                    DataParse.MemCpy(iResultCard, bCardBase, iResultCardCount, 0, iBSCount);
                    iResultCardCount += iBSCount;
                    break;

                }
            }

            return true;

        }
        /// <summary>
        /// Returns one bomb: the first i cards from ranks held exactly i times, for the smallest i
        /// from iNumCount to 8, which are the cards of the lowest such rank. If there is none, it
        /// tries the 0x4E plus 0x4F pair. Example: with four 6s and five 3s, iNumCount 4 gives the
        /// four 6s and iNumCount 5 gives the five 3s.
        /// </summary>
        public static bool TackOutBomb(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount, int iNumCount = 4)
        {
            iResultCardCount = 0;
            byte[] bCardBase = new byte[54];
            byte iBoomCount = GetBombCount(iCardList, iCardCount, iNumCount);
            if (iBoomCount < 0)
            {
                return false;
            }
            for (int i = iNumCount; i < 9; i++)
            {
                int iBSCount = TackOutBySepcifyCardNumCount(iCardList, iCardCount, bCardBase, (byte)i);
                if (iBSCount > 0)
                {
                    DataParse.MemCpy(iResultCard, bCardBase, 0, 0, i);
                    iResultCardCount = i;
                    break;

                }
            }
            if (iResultCardCount == 0)//搜索王炸
            {
                TackOutKingBomb(iCardList, iCardCount, iResultCard, ref iResultCardCount); ;

            }

            return true;

        }
        /// <summary>
        /// Succeeds only when the hand holds exactly one 0x4E and exactly one 0x4F. It writes them
        /// to positions 0 and 1 and sets the count to 2. Otherwise it returns false with the count
        /// 0, and 0x4E may already have been written to position 0.
        /// </summary>
        public static bool TackOutKingBomb(byte[] iCardList, int iCardCount, byte[] iResultCard, ref int iResultCardCount)
        {
            iResultCardCount = 0;
            byte[] iKingcard = new byte[8];
            int iKingCount = 0;
            int iSpecifyCount = 1;
            int iTemp = TackOutBySpecifyCard(iCardList, iCardCount, iKingcard, ref iKingCount, 0x4E);
            if (iTemp != iSpecifyCount)
            {
                return false;
            }
            DataParse.MemCpy(iResultCard, iKingcard, 0, 0, iTemp);
            iTemp = TackOutBySpecifyCard(iCardList, iCardCount, iKingcard, ref iKingCount, 0x4F);
            if (iTemp != iSpecifyCount)
            {
                return false;
            }
            DataParse.MemCpy(iResultCard, iKingcard, iSpecifyCount, 0, iTemp);
            iResultCardCount = 2;
            return 0 != iResultCardCount ? true : false;
        }


    }
}
