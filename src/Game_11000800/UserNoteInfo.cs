// Stand-in for the missing Game_11000800.UserNoteInfo: one seat's bets on the 12 areas (assistants 61 and 75), written from GameUIManager_11000800's reads.
using System;
namespace Game_11000800
{
    public struct UserNoteInfo
    {
        public Int32 mUserID;
        public Int32 mDeskStation;
        [MyTypeAttribute(12)]
        public Int32[] mNote;
    }
}
