/*
 * Fixed-layout reconnect snapshot for game 10301800: scalar timers and counters first, then arrays
 * whose element counts come from their MyType attributes, then a nested statistics record. Only
 * the int constructor allocates the arrays, each at exactly its declared count; the default struct
 * leaves them null.
 */
namespace Game_10301800
{
    public struct tagChongLian
    {
        public byte m_bGameStation;
        public int m_iXiaZhuTime;
        public int m_iKaiPaiTime;
        public int m_iFreeTime;
        public int m_iSendInterval;
        public int m_iSendCardTime;
        public int m_iSYTime;
        public int m_iNowNtStation;
        public int m_iNowJuShu;
        public int m_iZhuangBaShu;
        public long m_iShangZhuangLimit;
        public long iMaxNote;
        [MyType(4)]
        public long[] m_iNTdata;
        [MyType(8)]
        public long[] iMaxZhu;
        [MyType(8)]
        public long[] m_iQuYuZhu;
        [MyType(8)]
        public long[] m_iMeZhu;
        [MyType(5)]
        public long[] mChouMaArray;
        [MyType(100)]
        public int[] m_iResultInfoArea;
        /// <summary>
        /// 2*9*10+1 works out to 181 entries.
        /// </summary>
        [MyType(2*9*10+1)]
        public short[] zhuangstation;
        [MyType(6)]
        public short[] pai;
        public tagGameStatisInfo objGameStatisInfo;

        /// <summary>
        /// The argument is ignored; calling this() first zeroes every field before the arrays are
        /// allocated.
        /// </summary>
        public tagChongLian(int a) : this()
        {
            m_iNTdata = new long[4];
            iMaxZhu = new long[8];
            m_iQuYuZhu = new long[8];
            m_iMeZhu = new long[8];
            mChouMaArray = new long[5];
            m_iResultInfoArea = new int[100];
            zhuangstation = new short[2*9*10+1];
            pai = new short[6];
        }
    }
}
