/*
 * Declares numbered user state codes and a struct that pairs an unread email count with a flag.
 */
using System;

namespace Define_100003300
{
    public enum USER_STATE
    {
               USER_NO_STATE = 0,//默认状态
        USER_LOOK_STATE = 1,//闲逛状态
        USER_SITTING = 2,//坐在游戏桌子上（不管游戏开始否）
        USER_ARGEE = 3,//同意游戏
        USER_WATCH_GAME = 4,//旁观
        /// <summary>
        /// Value 6 is listed before 5; the explicit values, not the listing order, decide what a
        /// cast gives.
        /// </summary>
        USER_WATCH_SIT = 6,//旁观以后坐下来
        USER_DESK_AGREE = 5,//设置为桌子是同意，然后遍历所有玩家的桌子
        USER_CUT_GAME = 20,//断线了
        USER_PLAY_GAME = 21,//正在玩游戏

    }
    public struct UnReadEmailNotify
    {
        public Int32 iUnReadCount;
        public Int32 iFlag;
    }
}
