/*
 * One seat's bet record: user id, desk station and twelve note slots.
 */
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
