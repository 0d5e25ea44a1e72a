/*
 * One record of slot-style game settings and player state: line count, chip base, note point,
 * current money, two roll timings, room minimum, pool amounts, a point table, initial prize bytes
 * and note amounts.
 */
using System;
namespace Game_12101100
{
    public struct GameInfo
    {
        public Int32 mLineCount; //暂时保留的线数 一般游戏房间 是25条线 

        public Int32 mBaseChouma;
        public Int32 mNotePoint;
        /// <summary>
        /// mMoney and the pool entries are Int64 while the NoteMoney entries are Int32, so moving
        /// money into a note slot needs a narrowing cast.
        /// </summary>
        public Int64 mMoney;//玩家当前金额
        public Int32 mRollWinMoneyTime;//金币滚动时间
        public Int32 mRollMoneyTime;//金币滚动时间
        public Int32 mRoomLessMoney;
        /// <summary>
        /// Every array field is null in a default instance until assigned. The attribute counts are
        /// 3 for mPoolMoney, 24 * 2 = 48 for mPoint, 15 for mInitPrize and 5 for NoteMoney.
        /// </summary>
        [MyTypeAttribute(3)]
        public Int64[] mPoolMoney;

        [MyTypeAttribute(24 * 2)]
        public Int32[] mPoint;

        /// <summary>
        /// 5~9 五个奖池 即waster 1 2 3 4 5
        /// </summary>
        [MyTypeAttribute(15)]
        public byte[] mInitPrize;

        [MyTypeAttribute(5)]
        public Int32[] NoteMoney;
    }
}
