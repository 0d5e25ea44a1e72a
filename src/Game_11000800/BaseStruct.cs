/*
 * Plain value types with public fields and no methods, holding note totals, a sound cue, a desk
 * prize state, a float position, round and hand counts and a user count.
 */
using System;
namespace Game_11000800
{
	public struct SelfNoteDatatag
	{
		/// <summary>
		/// SelfAreaNotes is an array reference, so it is null in a default instance until code
		/// assigns an array; the struct has no constructor to create one with the attribute's count
		/// of 12.
		/// </summary>
		[MyTypeAttribute(12)]
		public Int32 [] SelfAreaNotes;
		public Int32 SelfTotalNotes;
	};

    public struct SoundNoticeStruct
    {
        public Int32 DestObject;//一个物体的编号 1 2,3,4,5 各种不同物体
        public Int32 SoundId;//一个对应的声音的编号
        public Int32 iLoop;//是否循环播放
    }

	public struct Suppertag
    {
        public Byte nDeskStation;
        public Byte Prize;
        public Byte State;
    };

    public struct TreeItem
    {
        public float Position;
    }

    public struct UserArgeeGame
    {
        public byte iPlayCount;		//轮循环次数
        public byte iCardCount;		//游戏手数
    };

	public struct UserNoteInfotag
	{
		public Int32 mUserCount;
	};
}
