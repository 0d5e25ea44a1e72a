/*
 * Collects the numeric message ids: the main id, the sub ids the client sends and the sub ids it
 * handles from the server. Most come from ASS_GAME_TYPE, so they follow that shared enum. Several
 * names share one value, so these work for comparing against an incoming id, but two equal values
 * can't both be case labels in one switch.
 */
namespace Game_42000106
{
    public static class GameMessageDefine
    {
        public const int MDM_GM_GAME_NOTIFY = 180;
        /// <summary>
        /// Same value as MDM_GM_GAME_NOTIFY, so these two can't both appear as case labels in one
        /// switch.
        /// </summary>
        public const int MDM_GM_COMPETITION_REQ = 180;
        public const int C2G_ZHUN_BEI = 1;  //准备
        public const int C2G_COMPETITION_RULE = (int)ASS_GAME_TYPE.SUB_C_GET_COMETITION_RULE;
        public const int C2S_GAME_STATE = (int)ASS_GAME_TYPE.SUB_C_GET_GAME_STATE;

        /// <summary>
        /// Plain local ids, not taken from ASS_GAME_TYPE.
        /// </summary>
        public const int MSG_PAODIAN_CONFIG = 0;
        public const int MSG_PAODIAN_USERINFO = 1;

        public const int MDM_GM_GAME_FRAME_SCENE_INFO = (int)ASS_GAME_TYPE.SUB_S_GAME_SCENE;
        public const int SUB_S_CONFIG_INFO = (int)ASS_GAME_TYPE.SUB_S_CONFIG_INFO;
        public const int SUB_S_CHANGE_SCENE = (int)ASS_GAME_TYPE.SUB_S_CHANGE_SCENE;
        public const int SUB_S_MONEY_NOTIFY = (int)ASS_GAME_TYPE.SUB_S_MONEY_NOTIFY;
        public const int SUB_S_FISH_TRACE = (int)ASS_GAME_TYPE.SUB_S_TRACE_POINT;
        public const int SUB_S_SPECIAL_FISH_CON1 = (int)ASS_GAME_TYPE.SUB_S_SPECIAL_TRACE1;
        public const int SUB_S_SPECIAL_FISH_CON2 = (int)ASS_GAME_TYPE.SUB_S_SPECIAL_TRACE2;
        public const int SUB_S_USER_FIRE = (int)ASS_GAME_TYPE.SUB_S_USER_SHOOT;
        public const int SUB_S_HIT_FISH = (int)ASS_GAME_TYPE.SUB_S_HIT_FISH;
        public const int SUB_S_OTHERS_POWER = (int)ASS_GAME_TYPE.SUB_S_CANNON_EN_ZL;
        public const int SUB_S_SCORE_NUM = (int)ASS_GAME_TYPE.SUB_S_FISH_CAPTURED_COUNT;
        public const int SUB_S_LOCK_FISH = (int)ASS_GAME_TYPE.SUB_S_LOCK_FISH_NOTIFY;
        public const int SUB_S_RCANNON = (int)ASS_GAME_TYPE.SUB_S_ROBOT_SHOOT;
        public const int SUB_S_CHANGE_COMPETITION = (int)ASS_GAME_TYPE.SUB_S_CHANGE_COMPETITION;
        public const int SUB_S_COMPETITION_AWARD = (int)ASS_GAME_TYPE.SUB_S_AWAD_COMPEIION;
        public const int SUB_S_COMPEYITION_SCORES = (int)ASS_GAME_TYPE.SUB_S_COMPETITION_SCORES;
        public const int SUB_S_COMPEYITION_RULE = (int)ASS_GAME_TYPE.SUB_S_COMPETITION_RULE;
        public const int SUB_S_GAME_STATE = (int)ASS_GAME_TYPE.SUB_S_RSP_GAME_STATE;
        /// <summary>
        /// Written as a literal, not through ASS_GAME_TYPE, so it has to be kept equal to the value
        /// that handler expects.
        /// </summary>
        public const int SUB_S_LUCK_FISH_BOOM = 553648129;  //幸运炸弹回复, as in FishGameButtonManager.LuckBoomResponseHandler
    }

    /// <summary>
    /// Main id of the game's requests: both name the in-game main id 180.
    /// </summary>
    public enum EMClientToGameMsgType
    {
        MDM_GF_GAME_C = 180,
        /// <summary>
        /// Both members have the same value, so at run time the enum can't tell which name was
        /// meant.
        /// </summary>
        MDM_GF_GAME_S = 180,
    }

    public enum eMdmGfGameSub
    {
        ASS_C_USER_SHOOT = (int)ASS_GAME_TYPE.SUB_C_USER_SHOOT,
        ASS_C_LOCK_FISH = (int)ASS_GAME_TYPE.SUB_C_LOCK_FISH,
        /// <summary>
        /// The settlement request reuses the client's capture-info sub id.
        /// </summary>
        ASS_S_SETTLEMENT = (int)ASS_GAME_TYPE.SUB_C_GET_CAPTURE_INFO,
    }
}
