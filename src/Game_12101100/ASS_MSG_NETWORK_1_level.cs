// 游戏类型
namespace Game_12101100 {
    // -- 游戏类型定义
    
    
    /// <summary> 獒王争霸 游戏数据 </summary>
    internal struct GameInfo_1
    {
        public byte mReset;                 // 游戏重要是否复位动画
        public byte mAutoKind;              
        public byte mFreeGameCount;         // 剩余免费游戏总次数
        /// <summary>
        /// Winnings as a 32-bit int, so amounts above 2,147,483,647 do not fit here; GameInfo_1_2
        /// holds them as a long instead.
        /// </summary>
        public int mWinMoney;             // 赢得金币
        
        public GameInfo_1(int a){
            this.mReset = (byte)0;
            this.mAutoKind = (byte)0;
            this.mFreeGameCount = (byte)0;
            this.mWinMoney = (int)0;
        }
    }
    
    /// <summary> 獒王争霸 游戏数据 </summary>
    internal struct GameInfo_1_2
    {
        public byte mReset;                 // 游戏重要是否复位动画
        public byte mAutoKind;              
        public byte mFreeGameCount;         // 剩余免费游戏总次数
        public long mWinMoney;             // 赢得金币
        
        /// <summary>
        /// Same zeroing as GameInfo_1, differing only in the long type of mWinMoney.
        /// </summary>
        public GameInfo_1_2(int a){
            this.mReset = (byte)0;
            this.mAutoKind = (byte)0;
            this.mFreeGameCount = (byte)0;
            this.mWinMoney = (long)0;
        }
    }
}
