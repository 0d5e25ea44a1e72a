/*
 * Two room message records: a seat's agreement to play, with desk, seat and flag all as bytes, and
 * a user's point update with score, experience, money, result counters, fee, task and play-count
 * values.
 */
using System;
namespace Game_11301800
{
    public struct MSG_GR_R_UserAgree
    {
        public byte bDeskNO;
        public byte bDeskStation;
        public byte bAgreeGame;
    };

    public struct MSG_GR_R_UserPoint
    {
        public Int32 dwUserID;		//用户 I D
        public Int32 dwPoint;			//用户积分
        public Int32 nExp;			//用户经验值
        public Int32 dwMoney;
        /// <summary>
        /// The four result counters are bytes, so each holds at most 255 games.
        /// </summary>
        public Byte bWinCount;		//胜利盘数
        public Byte bLostCount;		//失败盘数
        public Byte bMidCount;		//和局盘数
        public Byte bCutCount;		//断线数目

        public Int32 iTaxCom;  // 服务费
        public Int32 iState;

        public Int32 iTaskIndex;  // 新手礼包任务值
        public Int32 iTaskAwardUnit;  // 新手礼包领奖次数

        public Int32 iPerformLevel;
        public Int32 iPlayerPlayCnt; // 更新玩家游玩局数
    };
}
