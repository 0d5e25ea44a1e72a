/*
 * A per-user betting summary, all Int32: id, seat, money, winnings, bet and sit counts, and
 * separate totals for the three betting areas.
 */
using System;
namespace Game_11301800
{
    public struct UserNoteInfo
    {
        public Int32 mUserID;
        public Int32 mDeskStation;
        public Int32 mUserMoney;
        public Int32 mWinMoney;
        public Int32 mXiaZhuCount;
        public Int32 mSitCount;

        public Int32 mLongNote;
        public Int32 mHuNote;
        public Int32 mPeaceNote;

    }
}
