/*
 * Declares fixed-layout message structs whose arrays have their lengths written twice: once in a
 * [MyType] attribute and once in the struct's int constructor. Only that int constructor allocates
 * the arrays. A struct made with the parameterless default keeps every array null, so code that
 * fills or reads one of these should build it with the int constructor. The constructor chains to
 * this(), which zeroes every field before the arrays are allocated, and its int argument is never
 * read. When changing a length, keep the attribute value and the allocation equal.
 */
using UnityEngine;

namespace Game_10301800
{
#region SERVER_MESSAGE_DECLARATION
#region base message
    
    public struct tagBeginSendCard
    {
        public int wSentCount;
        public int wMingCard;
        /// <summary>
        /// 3*9 is 27 entries, the same 27 the constructor allocates for wUserCard and that
        /// tagWatchSetChange uses for wCardList.
        /// </summary>
        [MyType(3*9)]
        public int[] wUserCard;
        /// <summary>
        /// 2*9*10 is 180 entries; every short array marked 2*9*10 in this file uses that same
        /// count.
        /// </summary>
        [MyType(2*9*10)]
        public short[] byUserCardCount;
        public int byFirstSendPos;
        public tagBeginSendCard(int a) : this()
        {
            wUserCard = new int[3*9];
            byUserCardCount = new short[2*9*10];
        }
    }

    public struct tagGameBegin
    {
        public int byOutCardSeatID;
        [MyType(2*9*10)]
        public short[] abySeatID;
        public tagGameBegin(int a) : this()
        {
            abySeatID = new short[2*9*10];
        }
    }

    public struct tagTrusteeCard
    {
        public int byDeskStation;
        public int bIsTrustee;
        public tagTrusteeCard(int a) : this()
        {
        }
    }
    public struct tagGameCutFinish
    {
        public int byDeskStation;
        [MyType(2*9*10)]
        public short[] iTurePoint;
        [MyType(2*9*10)]
        public short[] iChangeMoney;
        [MyType(2*9*10)]
        public short[] iAwardPoint;
        public tagGameCutFinish(int a) : this()
        {
            iTurePoint = new short[2*9*10];
            iChangeMoney = new short[2*9*10];
            iAwardPoint = new short[2*9*10];
        }
    }
    public struct tagGameForceQuit
    {
        public int byDeskStation;
        public tagGameForceQuit(int a) : this()
        {
        }
    }
    public struct tagHaveThing
    {
        public int byDeskStation;
        /// <summary>
        /// 3*20+1 is 61 bytes, and the constructor allocates exactly that length for szMessage.
        /// </summary>
        [MyType(3*20+1)]
        public byte[] szMessage;
        public tagHaveThing(int a) : this()
        {
            szMessage = new byte[3*20+1];
        }
    }

    public struct tagAgreeUserLeave
    {
        public int byDeskStation;
        public int byAgreeLeave;
        public tagAgreeUserLeave(int a) : this()
        {
        }
    }

    public struct tagWatchSetChange
    {
        public int byDeskStation;
        public int byCardCount;
        [MyType(3*9)]
        public int[] wCardList;
        public tagWatchSetChange(int a) : this()
        {
            wCardList = new int[3*9];
        }
    }

    #endregion
    #region userdefine
    public struct tagBeginData
    {
        public int bHaveUserInList;
        public long m_iShangZhuangLimit;
        public int m_iBaSHu;
        public int m_iZhuangBaShu;
        public int m_iNowNtStation;
        public int m_iGameCount;
        public int m_iXiaZhuTime;
        public int m_iKaiPaiTime;
        public int m_iFreeTime;
        public int m_iNowJuShu;
        public long iMaxNote;
        /// <summary>
        /// m_iNTdata holds 4 longs and m_iMaxZhu holds 8; the 8 matches the m_iMaxZhu, m_iQuYuZhu,
        /// m_iAIMoney and m_iWinQuYu arrays in later structs.
        /// </summary>
        [MyType(4)]
        public long[] m_iNTdata;
        [MyType(8)]
        public long[] m_iMaxZhu;
        /// <summary>
        /// 2*9*10+1 is 181 entries, one more than the 180-entry arrays elsewhere; the zhuangstation
        /// arrays in tagKaiPai, tagJieSuan and tagShangZhuang use the same 181.
        /// </summary>
        [MyType(2*9*10+1)]
        public short[] m_iNTlist;
        public int iDiscardTime;
        private tagGameStatisInfo objGameStatisInfo;

        public tagBeginData(int a) : this()
        {
            m_iNTdata = new long[4];
            m_iMaxZhu = new long[8];
            m_iNTlist = new short[2 * 9 * 10 + 1];
        }
    }
    /// <summary>
    /// tagPOINT has no arrays, and because its constructor does not chain to this(), it must assign
    /// both x and y itself.
    /// </summary>
    public struct tagPOINT
    {
        public long x;
        public long y;
        public tagPOINT(long a,long b)
        {
            x = a;
            y = b;
        }
    }
    public struct tagXiaZhu
    {
        public byte m_bIsAI; //1表示机器人 
        public int station;
        public long money;
        public int type;
        public int moneytype;
        
        [MyType(8)]
        public long[] m_iMaxZhu;
        public long m_iMeZhongZhu;
        [MyType(8)]
        public long[] m_iQuYuZhu;
        [MyType(8)]
        public long[] m_iAIMoney;

        public int m_nPowerOfGold;
        /// <summary>
        /// point is a nested struct, so it is stored inline and the constructor does not need to
        /// allocate it.
        /// </summary>
        public tagPOINT point;
        public tagXiaZhu(int a) : this()
        {
            m_iMaxZhu = new long[8];
            m_iQuYuZhu = new long[8];
            m_iAIMoney = new long[8];
        }
    }

    public struct tagKaiPai
    {
        [MyType(6)]
        public short[] pai;
        [MyType(2)]
        public byte[] m_CardCount;
        [MyType(2*9*10+1)]
        public short[] zhuangstation;
        /// <summary>
        /// 10*10 is 100 ints, allocated with the same expression in the constructor.
        /// </summary>
        [MyType(10*10)]
        public int[] m_iHistoryPlayData;
        public int m_iZhuangFen;
        public int m_iXianFen;
        public int m_iUserFen;
        public int m_iWinner;
        public int m_iKaiPai;
        [MyType(5)]
        public int[] m_iZPaiXing;
        [MyType(5)]
        public int[] m_iXPaiXing;
        [MyType(8)]
        public int[] m_iWinQuYu;

        public tagKaiPai(int a) : this()
        {
            pai = new short[6];
            m_CardCount = new byte[2];
            zhuangstation = new short[2 * 9 * 10 + 1];
            m_iHistoryPlayData = new int[10 * 10];
            m_iZPaiXing = new int[5];
            m_iXPaiXing = new int[5];
            m_iWinQuYu = new int[8];

            // Both card-count entries start at 255, the byte maximum, instead of the zero that
            // this() leaves in every other field.
            m_CardCount[0] = 255;
            m_CardCount[1] = 255;
        }
    }
    public struct tagJieSuan
    {
        public long m_iZhuangFen;
        public long m_iXianFen;
        public long m_iUserFen;
        public long m_iNtWin;
        [MyType(5)]
        public int[] m_iZPaiXing;
        [MyType(5)]
        public int[] m_iXPaiXing;
        [MyType(8)]
        public int[] m_iWinQuYu;
        public int m_iMeFanFen;
        [MyType(2 * 9 * 10 + 1)]
        public short[] zhuangstation;
        public int iCurWinInfo;
        public long zhuangMoney;

        public tagGameStatisInfo objStatisInfo;
        public tagJieSuan(int a) : this()
        {
            m_iZPaiXing = new int[5];
            m_iXPaiXing = new int[5];
            m_iWinQuYu = new int[8];
            zhuangstation = new short[2 * 9 * 10 + 1];
        }
    }
    public struct tagShangZhuang
    {
        public byte shang;
        public byte bXiaZhu;
        public byte isAI;
        
        public int station;
        public int m_iNowNtStation;
        public int success;
        [MyType(8)]
        public long[] m_iMaxZhu;
        [MyType(2*9*10+1)]
        public short[] zhuangstation;
        public long zhuangMoney;
		
        public tagShangZhuang(int a) : this()
        {
            m_iMaxZhu = new long[8];
            zhuangstation = new short[2*9*10+1];
        }
    }
#endregion
#endregion
}
