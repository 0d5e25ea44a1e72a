/*
 * Records for a card-colour guess: the chosen colour, the card, a state byte, this round's win and
 * the balance, plus a separate error record holding only a state.
 */
using System;
using System.Runtime.InteropServices;

namespace Game_12101100
{
    //转盘结果 - 服务端
    public struct GuessColorCard
    {
        public Byte mSelectColor;//玩家猜的花色
        public Byte mCard;
        public Byte mState;
        /// <summary>
        /// mWinMoney is Int32 but mWinMoney2 is Int64, so a total above 2,147,483,647 fits only in
        /// mWinMoney2.
        /// </summary>
        public Int32 mWinMoney;
        public Int64 mMoney;

        /// <summary>
        ///  总赢金额
        /// </summary>
        public Int64 mWinMoney2;//本次玩家得钱总数
    }

    //转盘结果 - 客户端
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GuessColorError
    {
        /// <summary>
        /// Pack = 1 makes no difference to this one-field record; its marshaled size is 4 bytes
        /// either way.
        /// </summary>
        public Int32 mState;//错误状态
    }
}
