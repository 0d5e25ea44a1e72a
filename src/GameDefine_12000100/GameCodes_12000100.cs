// The gem game's message codes, gem table entry, treasure reward and jackpot notice, written from their callers (GameManager_12000100, GameUIManager_12000100).
using System;

namespace GameDefine_12000100
{
    /// <summary>
    /// 游戏场景（服务器回复的游戏状态消息）
    /// </summary>
    public enum CodeStation
    {
        /// <summary>
        /// Same number as ASS_GM_GAME_STATION, so the station reply can be matched by either name.
        /// </summary>
        GS_NORMAL = (int)ASS_GAME_TYPE.ASS_GM_GAME_STATION,
    }

    /// <summary>
    /// 服务器发来的游戏消息（与 ASS_GAME_TYPE 同值）
    /// </summary>
    public enum ConfigHandleCode
    {
        /// <summary>
        /// Each code is an ASS_GAME_TYPE value, so an incoming assistant id can be switched on
        /// after a cast to ConfigHandleCode.
        /// </summary>
        UPDATE_GAME_DATA = (int)ASS_GAME_TYPE.ASS_Send_PlayInfo,//游戏玩耍信息
        UPDATE_REWARD_INFO = (int)ASS_GAME_TYPE.ASS_SEND_RewardInfo,//奖金信息
        UPDATE_USER_GET_REWARD = (int)ASS_GAME_TYPE.ASS_GetReward_End,//领取宝箱奖励结束
        WAIT_TOO_LONG = (int)ASS_GAME_TYPE.ASS_KeepState_Exit,//离开游戏
        NOTE_USER_NO_MONEY = (int)ASS_GAME_TYPE.ASS_USERMONEY_NOTENOUGH,//玩家钱不够
        SERVER_UPDATE_USER_INFO = (int)ASS_GAME_TYPE.ASS_GAMEUPDATEINFO,//游戏更新信息
    }

    /// <summary>
    /// 宝石参数
    /// </summary>
    public struct GemInfo
    {
        public int nFrameRate;//动画帧率
        public string strGemName;//宝石名称
        public string strGemPrefix;//图片前缀

        /// <summary>
        /// Sets all three fields; default(GemInfo) leaves the strings null and the frame rate at 0.
        /// </summary>
        public GemInfo(int nFrameRate, string strGemName, string strGemPrefix)
        {
            this.nFrameRate = nFrameRate;
            this.strGemName = strGemName;
            this.strGemPrefix = strGemPrefix;
        }
    }

    /// <summary>
    /// 探宝奖励信息
    /// </summary>
    public struct RewardInfo
    {
        public byte bCanSend;//1：中奖，进入探宝
        public int iRewardIndex;//获奖下标
        [MyType(5)]
        public int[] iRewardVal;//各宝箱奖励

        /// <summary>
        /// nIndex becomes iRewardIndex; bCanSend starts at 0 and the five reward slots at 0,
        /// matching MyType(5).
        /// </summary>
        public RewardInfo(int nIndex)
        {
            bCanSend = 0;
            iRewardIndex = nIndex;
            iRewardVal = new int[5];
        }
    }

    /// <summary>
    /// 广播玩家获得大奖
    /// </summary>
    public struct MSG_LHDB_NoteUserReward
    {
        /// <summary>
        /// The id and amounts are int; szName is a 32-element char array per MyType(32).
        /// </summary>
        public int uUserID;//玩家ID
        public int uRewardPoint;//获奖点数
        public int uLuckRewardCount;//机遇奖池
        [MyType(32)]
        public char[] szName;//玩家昵称
    }
}
