// Stand-in for this game's message and kind names that GameManager_40000118 and GameUIManager_40000118 use (not in the sources);
// each message name is the ASS_GAME_TYPE id its handler reads.
namespace Game_40000118
{
    public enum NotifyTypeCode
    {
        SUB_S_PAODIAN_CONFIG = 0,
        SUB_S_PAODIAN_AWARD = 1,

        GAME_STATUS_PLAY = (int)ASS_GAME_TYPE.SUB_S_GAME_SCENE,
        ASS_GAME_CONFIG = (int)ASS_GAME_TYPE.SUB_S_CONFIG_INFO,
        ASS_CHANGE_SCENE = (int)ASS_GAME_TYPE.SUB_S_CHANGE_SCENE,
        ASS_GAME_MONEY_NOTIFY = (int)ASS_GAME_TYPE.SUB_S_MONEY_NOTIFY,
        ASS_GAME_SCENE = (int)ASS_GAME_TYPE.SUB_S_TRACE_POINT,
        ASS_GAME_SCENE_SPECIAL = (int)ASS_GAME_TYPE.SUB_S_SPECIAL_TRACE1,
        ASS_SPECIAL_TRACE1 = (int)ASS_GAME_TYPE.SUB_S_SPECIAL_TRACE2,
        ASS_HIT_FISH_RESULT = (int)ASS_GAME_TYPE.SUB_S_HIT_FISH,
        ASS_USER_SHOOT = (int)ASS_GAME_TYPE.SUB_S_USER_SHOOT,
        ASS_CHANGE_ENEMGY = (int)ASS_GAME_TYPE.SUB_S_CANNON_EN_ZL,
        ASS_CATCHED_FISH_INFO = (int)ASS_GAME_TYPE.SUB_S_FISH_CAPTURED_COUNT,
        ASS_GAME_LOCK_NOTIFY = (int)ASS_GAME_TYPE.SUB_S_LOCK_FISH_NOTIFY,
        SUB_S_ROBOT_USER_SHOOT = (int)ASS_GAME_TYPE.SUB_S_ROBOT_SHOOT,
        SUB_S_SEND_PARTBOMB_KILLED_LT = (int)ASS_GAME_TYPE.SUB_S_SEND_PARTBOMB_KILLED_LT,
        SUB_S_LIKUI_EATFISH_CONFIG = (int)ASS_GAME_TYPE.SUB_S_LIKUI_EATFISH_CONFIG,
        SUB_S_CHANGEGUNKIND = (int)ASS_GAME_TYPE.SUB_S_CANNON_TYPE_CHANGED,
        SUB_S_ZTP_ENDSHOOT_NOTIFY = (int)ASS_GAME_TYPE.SUB_S_ZTP_FREE_END_NOTIFY,
        ASS_GAME_SCENE_RAND = (int)ASS_GAME_TYPE.SUB_S_SPECIAL_TRACE3,
        ASS_GAME_SCENE_CIRCLE = (int)ASS_GAME_TYPE.SUB_S_SPECIAL_TRACE4,
        SUB_S_KILL_FISK60060_START = (int)ASS_GAME_TYPE.SUB_S_KILL_FISH_GU_NTF,
        SUB_S_KILL_FISK60060_CREATEGOLD = (int)ASS_GAME_TYPE.SUB_S_PAI_GU_NTF,
        SUB_S_KILL_FISK60060_END = (int)ASS_GAME_TYPE.SUB_S_PAI_GU_END_NTF,
        SUB_S_KILL_FISK60061_START = (int)ASS_GAME_TYPE.SUB_S_KILL_FISH_EYU_NTF,
        SUB_S_KILL_FISK60061_END = (int)ASS_GAME_TYPE.SUB_S_EYU_EAT_FISH_NTF,
        SUB_S_KILL_FISK60062_START = (int)ASS_GAME_TYPE.SUB_S_KILL_FISH_HJLP_NTF,
        SUB_S_KILL_FISK60064 = (int)ASS_GAME_TYPE.SUB_S_KILL_FISH_LUCK_SEAT_NTF,
        SUB_S_KILL_FISK60065_SORECHG = (int)ASS_GAME_TYPE.SUB_S_DACAIJIN_SCORE_CHG_NTF,
        SUB_S_KILL_FISK60065 = (int)ASS_GAME_TYPE.SUB_S_KILL_FISH_DACAIJIN_NTF,
        SUB_S_CHANGSCENE_COMPETITION = (int)ASS_GAME_TYPE.SUB_S_CHANGE_COMPETITION,
        SUB_S_GAMING_RESULT = (int)ASS_GAME_TYPE.SUB_S_AWAD_COMPEIION,
        SUB_S_REFRESH_INTEGRAL = (int)ASS_GAME_TYPE.SUB_S_COMPETITION_SCORES,
        SUB_S_COMPETITION_RULES = (int)ASS_GAME_TYPE.SUB_S_COMPETITION_RULE,
        SUB_S_GAME_STATE = (int)ASS_GAME_TYPE.SUB_S_RSP_GAME_STATE,
        SUB_S_USEWPPRIZEEX = 553648129,  //幸运炸弹回复, as in FishGameButtonManager.LuckBoomResponseHandler

        SUB_C_COMPETITION_RULES = (int)ASS_GAME_TYPE.SUB_C_GET_COMETITION_RULE,
        SUB_C_GAME_STATE_RQ = (int)ASS_GAME_TYPE.SUB_C_GET_GAME_STATE,
    }

    /// <summary>
    /// Fish kinds named in code: 22 takes its path points as sent, 26 carries the kind of its group, and 65 is the
    /// draw depth the sibling games give the circle formation.
    /// </summary>
    public enum FishKindType
    {
        FishKind_Turret = 22,
        FishKind_EX_XINGFU = 26,
        FishKind_LKKC = 65,
    }

    /// <summary>
    /// 炮的类型: 0=普通子弹, 1=礼券子弹, 2=cd中.
    /// </summary>
    public enum RoomLevelCannorType
    {
        Broder_NORMAL = 0,
        Broder_LI_KUI = 1,
        Broder_CoolDown = 2,
    }

    public enum GAMECARDTYPE
    {
        STATECOMPETITION = (int)GameState_40000118.GameState_FishCompetition,
    }
}
