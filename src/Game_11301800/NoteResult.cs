/*
 * Defines the room login result codes, the bet rejection codes and NoteResult, which records one
 * bet's seat, area, kind, Int64 amount, a uint error code and a hidden-note byte.
 */
using System;
namespace Game_11301800
{
    public enum LOGIN_ERROR_TYPE
    {
        ERR_GR_ERROR_UNKNOW = 0,
        ERR_GR_LOGON_SUCCESS = 1,
        ERR_GR_USER_NO_FIND = 2,
        ERR_GR_USER_PASS_ERROR = 3,
        ERR_GR_USER_VALIDATA = 4,
        ERR_GR_USER_IP_LIMITED = 5,
        ERR_GR_IP_NO_ORDER = 6,
        ERR_GR_ONLY_MEMBER = 7,		//会员身份 才可以进入此房间
        ERR_GR_IN_OTHER_ROOM = 8,	//用户已经再其他房间
        ERR_GR_ACCOUNTS_IN_USE = 9,	//已经上线
        ERR_GR_PEOPLE_FULL = 10, //房间已满，不能再进入
        ERR_GR_LIST_PART = 11,
        ERR_GR_LIST_FINISH = 12,
        ERR_GR_STOP_LOGON = 13,
        ERR_GR_NOMONEY = 14,  //游戏币不足，无法完成指定的操作
        ERR_GR_MATCH_LOGON = 15,  //比赛进行中
        ERR_GR_TIME_OVER = 16, //不在游戏开放时间内
        ERR_GR_USER_LOCK = 17, //账号锁定
        ERR_GR_GM_LOCK = 18, //GM 后台锁定
        ERR_GR_LAWLESS = 19,//非法进入游戏, 有人开挂
        ERR_GR_MAXMONEY = 20,//筹码上限
        ERR_GR_USERLEVEL = 21,//玩家等级不够 等级
    }

    /// <summary>
    /// Only ERROR_NONE has an explicit value. Each later member counts up by one, so
    /// ERROR_MONEY_NOTENOUGH is 1, ERROR_NOTELIMIT_HE is 6 and ERROR_MAX is 7. Inserting a member
    /// shifts every value after it.
    /// </summary>
    public enum BET_ERROR
    {
        ERROR_NONE = 0,					//没有错误
        ERROR_MONEY_NOTENOUGH,				//玩家余额不足
        ERROR_NOTELIMIT_SELF,				//玩家单个区域超注
        ERROR_NOTELIMIT_TOTAL,				//总注超注
        ERROR_NOTELIMIT_SINGLE,		    	//本次下注大于区域限制
        ERROR_NOTELIMIT_LONGHU,				//龙虎区域超注 保证金不够
        ERROR_NOTELIMIT_HE,					//和超注
        ERROR_MAX
    };

    public struct NoteResult
    {
        public int nDeskStation;
        public int AreaIndex;
        public int NoteKind; 
        public Int64 NoteMoney;
        /// <summary>
        /// ErrorCode is a uint while BET_ERROR is int-based, so comparing them needs a cast; for
        /// example, (uint)BET_ERROR.ERROR_NOTELIMIT_TOTAL gives 3.
        /// </summary>
        public uint ErrorCode;
        public Byte mHideNote;
    };
}
