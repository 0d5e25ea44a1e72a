namespace _10003100
{

    public enum ASS_GAME_TYPE
    {
        /// <summary>
        /// Server codes run from 0x33 to 0x4B (51–75) and client codes from 0x65 to 0x6E (101–110),
        /// apart from scene code 2.
        /// </summary>
        SUB_S_GAME_SCENE = 2,

        //下注状态 XIAJIANGZHU
        SUB_S_PLAYER_BET_SCORE = 0x33,	//玩家下注

        //发牌状态
        SUB_S_SEND_ALL_CARD = 0x34,	//开始发牌

        //抢地主发牌
        SUB_S_SEND_FINISH = 0x35,	//发牌完毕

        //摇摆庄家状态 QIANGDIZHU
        SUB_S_CALL_SCORE_REQUEST = 0x36,	//叫分请求
        SUB_S_CALL_SCORE_RESULT = 0x37,	//叫分结果
        SUB_S_CALL_SCORE_FINISH = 0x38,	//叫分结束
        SUB_S_NO_CALL_SCORE_END = 0x39,	//所有玩家都不叫庄

        SUB_S_SEND_BACK_CARDS = 0x3A,	//庄家补牌

        //摇摆换牌
        SUB_S_GAME_BEGIN_PLAY = 0x3B,  //游戏正式开始
        SUB_S_CHANGE_CARD = 0x3C,	//可以换牌
        SUB_S_CHANGE_CARD_RESULT = 0x3D,	//换牌结果

        //庄家出牌状态 CHUPAI
        SUB_S_PLAYER_OPERATE = 0x3E,  //通知出牌方开牌
        SUB_S_CARDS_COUNT_WARN = 0x3F,	//剩余数量警告

        SUB_S_PLAYER_OUT_CARDS = 0x40,	//玩家出牌
        SUB_S_PLAYER_PASS_CARDS = 0x41,	//玩家放弃出牌
        SUB_S_SHOW_PLAYER_CARDS = 0x42,	//显示明牌玩家的牌
        SUB_S_NEW_ROUND = 0x43,	//新一轮出牌　

        //结束状态	JIEMSAGN
        SUB_S_GAME_FINISH = 0x44,	//游戏结束
        SUB_S_GAME_FINISH_SAFE = 0x45,  //游戏结束(隐藏他人牌)
        SUB_S_GAME_BONUS_STATE = 0x46,	//进入奖励倍数状态
        SUB_S_PLAYER_GET_BONUS = 0x47,	//玩家获取奖金若干
        SUB_S_PLAYER_BONUS_FINISH = 0x48,	//玩家点完后状态,可能轮循

        //翻倍玩法
        SUB_S_INTO_GAMBLE_STATE = 0x49,  //进入翻倍状态
        SUB_S_PLAYER_GAMBLE_RESULT=0x4A, //玩家翻倍的结果
        SUB_S_PLAYER_GAMBLE_FINISH=0x4B, //玩家状态

        /// <summary>
        /// Client requests start at 0x65 (101), above every server code.
        /// </summary>
        SUB_C_PLAYER_BET_SCORE = 0x65,	//玩家下注
        SUB_C_PLYAER_CALL_SCORE = 0x66,	//玩家叫地主
        SUB_C_PLYAER_OUT_CARDS = 0x67,	//玩家出牌
        SUB_C_PLYAER_PASS_CARDS = 0x68,	//玩家放弃出牌
        SUB_C_PLYAER_CHANGE_CARD = 0x69,	//玩家换牌
        SUB_C_PLYAER_FNISH_CHOOSE = 0x6A,	//玩家选牌完毕
        SUB_C_PLYAER_REQUEST_BONUS = 0x6B,	//玩家请求获取奖金
        SUB_C_PLYAER_GET_BONUS = 0x6C,	//玩家获得倍数
        SUB_C_PLYAER_REQUEST_GAMBEL = 0x6D,  //玩家请求翻倍 
        SUB_C_PLYAER_GAMBEL_BET = 0x6E,  //玩家翻倍下注
    };
}
