/*
 * Three Int32 fields for one sound cue: a target object number, a sound id and a loop flag.
 */
using System;
namespace Game_11301800
{
    public struct SoundNoticeStruct
    {
        public Int32 DestObject;//一个物体的编号 1 2,3,4,5 各种不同物体
        public Int32 SoundId;//一个对应的声音的编号
        public Int32 iLoop;//是否循环播放
    }
}
