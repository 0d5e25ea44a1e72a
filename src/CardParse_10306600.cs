/// <summary>
/// Reads a card's rank from the low four bits of its byte and builds hand searches on that rank:
/// ordering, single-card removal, straights, triples, pairs and consecutive pairs. Each find_
/// method fills a caller-supplied OutCardResult buffer, reports the card count through a ref
/// parameter, and returns 1 on success or 0 otherwise. find_of_pair_straight chains the others: it
/// strips singleton ranks with ClearUpSingleCard, finds a run of ranks with find_of_straight, then
/// expands each rank back into two cards. Ranks 1, 14 and 15 are handled specially: they are left
/// out of straights, 14 and 15 are interchangeable in pairs, and compareCard orders 1 above 13.
/// </summary>
public class CardParse_10306600
{
    /// <summary>
    /// Rank is the low four bits, so 0x1D and 0x2D both give 13, and every rank test below goes
    /// through this method.
    /// </summary>
    public static int GetCardValue( int card )
    {
        return card & 0x0F;
    }

    /// <summary>
    /// This is a strict less-than on rank only, so two cards of equal rank give false in both
    /// orders.
    /// </summary>
    public static bool sortrule( int a, int b )
    {
        return GetCardValue( a ) < GetCardValue( b );
    }

    /// <summary>
    /// Sums the ranks of the first CardCount entries; for example, ranks 3, 13 and 1 total 17.
    /// </summary>
    public static int GetEstimatedValue( byte[] CardList, int CardCount )
    {
        int TotalValue = 0;
        for( int i = 0; i < CardCount; i++ )
        {
            TotalValue += GetCardValue( CardList[ i ] );
        }
        return TotalValue;
    }
    public static bool compareCard( byte Card1, byte Card2 )
    {
        // A rank's position in this table is its strength: 2 is lowest, then 3 through 13, then 1,
        // then 14 and 15.
        int[] realValueArray = new int[ 15 ] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 1, 14, 15 };
        int value1 = GetCardValue( Card1 );
        int value2 = GetCardValue( Card2 );
        int value1Real = 0;
        int value2Real = 0;
        // A rank missing from the table, such as 0, keeps index 0 and so ties with rank 2.
        for( int i = 0; i < 15; ++i )
        {
            // Both indexes are recorded separately, so when both cards share a rank the call
            // returns false.
            if( value1 == realValueArray[ i ] )
            {
                value1Real = i;
            }
            if( value2 == realValueArray[ i ] )
            {
                value2Real = i;
            }
        }
        // Example: rank 1 (index 12) against rank 13 (index 11) gives true, and 13 against 1 gives
        // false.
        return value1Real > value2Real;
    }
    /// <summary>
    /// 清出单牌
    /// </summary>
    /// <param name="CardList"></param>
    /// <param name="CardCount"></param>
    public static void ClearUpSingleCard( byte[] CardList, ref int CardCount )
    {
        int count = 0;
        // Each card's rank is counted over the whole list, itself included, so a count of 1 means
        // no other card shares that rank.
        for( int i = 0; i < CardCount; ++i )
        {
            for( int j = 0; j < CardCount; ++j )
            {
                if( GetCardValue( CardList[ i ] ) == GetCardValue( CardList[ j ] ) )
                {
                    ++count;
                }
            }
            if( count == 1 )
            {
                // Zero marks the card for removal in the compaction pass below, so a card whose
                // byte is already 0 is dropped as well.
                CardList[ i ] = 0;
            }
            count = 0;
        }

        //移除单排
        System.Collections.Generic.List<byte> nilist = new System.Collections.Generic.List<byte>();
        // Compaction keeps the survivors in their original order; for example, ranks 3,3,5,7,7
        // become 3,3,7,7 and CardCount drops from 5 to 4.
        for( int i = 0; i < CardCount; ++i )
        {
            if( CardList[ i ] != 0 )
            {
                nilist.Add( CardList[ i ] );
            }
        }
        // Clearing before copying back leaves zeros in the vacated slots between the new count and
        // the old one.
        System.Array.Clear( CardList, 0, CardCount );
        CardCount = nilist.Count;
        for( int i = 0; i < CardCount; ++i )
        {
            CardList[ i ] = nilist[ i ];
        }
    }

    /// <summary>
    /// 在已有的牌中查找是否有顺子,不拆牌
    /// </summary>
    /// <param name="CardList">要查询的牌</param>
    /// <param name="iCardCount">牌的数量</param>
    /// <param name="OutCardResult">出牌的返回结果</param>
    /// <param name="OutCardCount">返回结果中牌的数量</param>
    /// <param name="lessCardCount">顺子中至少有</param>
    /// <returns>返回第一个满足张数的顺子，并且返回正确的顺子牌型,返回1表示成功</returns>
    public static int find_of_straight( byte[] CardList, int iCardCount, byte[] OutCardResult, ref int OutCardCount, int lessCardCount )
    {
        int i, j = 0;
        bool bFind = false;
        System.Collections.Generic.List<int> templist = new System.Collections.Generic.List<int>( );
        // Only the first card of each rank is kept, and ranks 1, 14 and 15 are skipped, so a
        // straight can never include them.
        for( i = 0; i < iCardCount; ++i )//去重
        {
            if( GetCardValue( CardList[ i ] ) == 1 || GetCardValue( CardList[ i ] ) == 14 || GetCardValue( CardList[ i ] ) == 15 ) continue;//排除2  王牌
            bFind = false;
            foreach( byte mark in templist )
            {
                if( GetCardValue( mark ) == GetCardValue( CardList[ i ] ) )
                {
                    bFind = true;
                    break;
                }
            }
            if( !bFind ) templist.Add( CardList[ i ] );
            bFind = false;
        }
        templist.Sort( ( int a, int b ) => { return GetCardValue( a ).CompareTo( GetCardValue( b ) ); } );//排序
        // The sentinel has rank 0, so its rank minus any real rank is never 1; the final real run
        // therefore always reaches the else branch and gets its length test.
        templist.Add( 0 );
        int tempmaxnum = 0;
        // Each card joins the current run, and a gap closes it. The first run with at least
        // lessCardCount ranks is kept whole, not trimmed. Example: ranks 3,4,5,6,8,9 with
        // lessCardCount 3 give 3,4,5,6 and a count of 4; with lessCardCount 5, neither run
        // qualifies.
        for( i = 0, j = 0; i < templist.Count - 1; i++ )
        {
            if( GetCardValue( templist[ i + 1 ] ) - GetCardValue( templist[ i ] ) == 1 )
            {
                tempmaxnum++;
                OutCardResult[ j++ ] = ( byte )templist[ i ];
            }
            else
            {
                tempmaxnum++;
                OutCardResult[ j++ ] = ( byte )templist[ i ];
                if( tempmaxnum >= lessCardCount )
                {
                    break;
                }
                tempmaxnum = 0;
                j = 0;
            }
        }
        OutCardCount = tempmaxnum;
        if( tempmaxnum >= lessCardCount )
        {
            return 1;
        }
        // Reaching this point means no run qualified and tempmaxnum was reset to 0. Runs never
        // exceed the de-duplicated card count, so clearing iCardCount slots covers every byte
        // written.
        System.Array.Clear( OutCardResult, 0, iCardCount );
        OutCardCount = 0;
        return 0;
    }

    /// <summary>
    /// 查找三带一顺的牌型,返回为1表示成功
    /// </summary>
    /// <param name="CardList">要查找的牌</param>
    /// <param name="iCardCount">牌的数量</param>
    /// <param name="UpCard">上家出的牌</param>
    /// <param name="myCardList">可以出的牌</param>
    /// <param name="iMyCardCount"></param>
    /// <param name="OutCardResult">出牌的返回结果</param>
    /// <param name="OutCardCount">返回结果中牌的数量</param>
    /// <param name="bCanOutCard"></param>
    /// <returns></returns>
    public static int find_of_three_sequence( byte[] CardList, int iCardCount, byte UpCard, byte[] myCardList, int iMyCardCount, byte[] OutCardResult, ref int OutCardCount, bool bCanOutCard )
    {
        // Only 3 to 5 cards in CardList are accepted. These early returns, like the rank checks
        // below, leave OutCardCount and OutCardResult untouched.
        if( iCardCount < 3 || iCardCount > 5 )
        {
            return 0;
        }
        if( iMyCardCount < iCardCount )
        {
            return 0;
        }
        if( !bCanOutCard )
        {
            return 0;
        }
        int i, j = 0;
        System.Collections.Generic.List<int> temp1 = new System.Collections.Generic.List<int>( );
        System.Collections.Generic.List<int> temp2 = new System.Collections.Generic.List<int>( );

        // Cards are split by whether they match CardList[0]'s rank, and whichever group holds
        // exactly three is the triple; for example, ranks 9,5,5,5 put 9 in temp1 and the three 5s
        // in temp2.
        for( i = 0; i < iCardCount; ++i )
        {
            if( GetCardValue( CardList[ 0 ] ) == GetCardValue( CardList[ i ] ) )
            {
                temp1.Add( CardList[ i ] );
            }
            else
            {
                temp2.Add( CardList[ i ] );
            }
        }
        // A triple of rank 1 is rejected. So is an UpCard ranked below the triple, unless UpCard
        // is rank 1: a triple of 5 with UpCard rank 4 returns 0, while rank 7 continues. If
        // neither group has three cards, no check is made.
        if( temp1.Count == 3 )
        {
            if( GetCardValue( temp1[ 0 ] ) == 1 ) return 0;

            if( GetCardValue( UpCard ) < GetCardValue( temp1[ 0 ] ) && GetCardValue( UpCard ) != 1 )
            {
                return 0;
            }
        }
        else if( temp2.Count == 3 )
        {
            if( GetCardValue( temp2[ 0 ] ) == 1 ) return 0;
            if( GetCardValue( UpCard ) < GetCardValue( temp2[ 0 ] ) && GetCardValue( UpCard ) != 1 )
            {
                return 0;
            }
        }
        // Takes the first three hand cards whose rank matches UpCard, in hand order; the triple's
        // own rank plays no part here.
        for( i = 0, j = 0; i < iMyCardCount; ++i )
        {
            if( GetCardValue( UpCard ) == GetCardValue( myCardList[ i ] ) )
            {
                OutCardResult[ j++ ] = myCardList[ i ];
                if( j == 3 ) break;
            }
        }
        OutCardCount = j;

        if( j == 3 )
        {
            return 1;
        }
        // At most two cards were written, and iCardCount is at least 3, so this clear covers them.
        OutCardCount = 0;
        System.Array.Clear( OutCardResult, 0, iCardCount );
        return 0;
    }

    /// <summary>
    /// 查找连对的牌型，返回为1表示成功
    /// </summary>
    /// <param name="CardList">顺子的牌</param>
    /// <param name="iCardCount">牌的数量</param>
    /// <param name="OutCardResult">出牌的返回结果</param>
    /// <param name="OutCardCount">返回结果中牌的数量</param>
    /// <param name="lessCardCount">顺子中至少有</param>
    /// <returns></returns>
    public static int find_of_pair_straight( byte[] CardList, int iCardCount, byte[] OutCardResult, ref int OutCardCount, int lessCardCount )
    {
        // Arrays are passed by reference, so singleton ranks are removed from the caller's array
        // in place, but only the local iCardCount shrinks and the caller's count does not change.
        ClearUpSingleCard( CardList, ref iCardCount );
        // Every remaining rank has at least two cards, so the run found here can be doubled into
        // pairs, and lessCardCount counts ranks rather than cards. On failure, find_of_straight
        // has already cleared the output and zeroed OutCardCount.
        int temp = find_of_straight( CardList, iCardCount, OutCardResult, ref OutCardCount, lessCardCount );
        if( temp == 0 ) return 0;
        System.Collections.Generic.List<byte> outlist = new System.Collections.Generic.List<byte>( );
        int reccount1 = 0;
        // For each rank in the run, the first two matching cards in list order are taken. Example:
        // ranks 3,3,4,4,4,5,5,9 with lessCardCount 3 lose the 9, the run is 3,4,5, and the result
        // is 3,3,4,4,5,5 with a count of 6.
        for( int i = 0; i < OutCardCount; ++i )
        {
            for( int j = 0; j < iCardCount; j++ )
            {
                if( GetCardValue( OutCardResult[ i ] ) == GetCardValue( CardList[ j ] ) )
                {
                    reccount1++;
                    if( reccount1 <= 2 )
                    {
                        outlist.Add( CardList[ j ] );
                    }
                }
            }
            reccount1 = 0;
        }
        System.Array.Clear( OutCardResult, 0, OutCardCount );
        // OutCardResult must have room for twice the run length, since each rank contributes two
        // cards.
        for( int i = 0; i < outlist.Count; ++i )
        {
            OutCardResult[ i ] = outlist[ i ];
        }
        OutCardCount = outlist.Count;
        return 1;
    }


    /// <summary>
    /// 在自己的牌中找出对牌,返回为1表示成功
    /// </summary>
    /// <param name="myCardList">自己可以出的牌</param>
    /// <param name="iMyCardCount"></param>
    /// <param name="UpCard">上家出的牌</param>
    /// <param name="OutCardResult">出牌的返回结果</param>
    /// <param name="OutCardCount">返回结果中牌的数量</param>
    /// <returns></returns>
    public static int find_of_pairs( byte[] myCardList, int iMyCardCount, byte UpCard, byte[] OutCardResult, ref int OutCardCount )
    {
        int i, j = 0;
        for( i = 0; i < iMyCardCount; ++i )
        {
            // For ordinary ranks, two cards of UpCard's exact rank are needed; for UpCard rank 14
            // or 15, any two cards of rank 14 or 15 qualify, such as one of each.
            if( GetCardValue( UpCard ) == GetCardValue( myCardList[ i ] ) && GetCardValue( UpCard ) != 14 && GetCardValue( UpCard ) != 15 )
            {
                OutCardResult[ j++ ] = myCardList[ i ];
                if( j == 2 ) break;
            }
            else
            {
                // This branch is also reached for an ordinary UpCard rank when the card does not
                // match; both inner tests then fail and nothing is taken.
                if( GetCardValue( UpCard ) == 14 )
                {
                    if( GetCardValue( myCardList[ i ] ) == 14 || GetCardValue( myCardList[ i ] ) == 15 )
                    {
                        OutCardResult[ j++ ] = myCardList[ i ];
                        if( j == 2 ) break;
                    }
                }
                if( GetCardValue( UpCard ) == 15 )
                {
                    if( GetCardValue( myCardList[ i ] ) == 14 || GetCardValue( myCardList[ i ] ) == 15 )
                    {
                        OutCardResult[ j++ ] = myCardList[ i ];
                        if( j == 2 ) break;
                    }
                }
            }
        }

        if( j == 2 )
        {
            OutCardCount = j;
        }
        else
        {
            // On failure, only the two slots this method can write are cleared and the count is
            // set to 0.
            System.Array.Clear( OutCardResult, 0, 2 );
            OutCardCount = 0;
        }
        return j == 2 ? 1 : 0;
    }
}
