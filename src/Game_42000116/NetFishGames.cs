/*
 * Maps this fish game's server sub ids onto its own names, mostly by casting ASS_GAME_TYPE members
 * so they follow that shared enum. It also names the main and sub ids of the eat-fish hit request
 * and the gun states shared with the seat UI. Several names differ from the member they take, so
 * handlers must go by the value cast here, not by the name.
 */
namespace Game_42000116
{
    public enum NetFishGames
    {
        /// <summary>
        /// Plain ids outside ASS_GAME_TYPE. 0 is also the enum's default, so an unset NetFishGames
        /// reads as SP_PAODIAN_CONFIG.
        /// </summary>
        SP_PAODIAN_CONFIG = 0,
        SC_UPDATE_LEFTTIME = 1,

        SP_GameScene = (int)ASS_GAME_TYPE.SUB_S_GAME_SCENE,
        SUB_S_CONFIG_INFO = (int)ASS_GAME_TYPE.SUB_S_CONFIG_INFO,
        SUB_S_CHANGE_SCENE = (int)ASS_GAME_TYPE.SUB_S_CHANGE_SCENE,
        SUB_S_MONEY_NOTIFY = (int)ASS_GAME_TYPE.SUB_S_MONEY_NOTIFY,
        /// <summary>
        /// The special names are shifted: SPECIAL1 is the normal trace point, and SPECIAL2 and
        /// SPECIAL3 are the first two special traces.
        /// </summary>
        SUB_S_FISH_SPECIAL1 = (int)ASS_GAME_TYPE.SUB_S_TRACE_POINT,
        SUB_S_FISH_SPECIAL2 = (int)ASS_GAME_TYPE.SUB_S_SPECIAL_TRACE1,
        SUB_S_FISH_SPECIAL3 = (int)ASS_GAME_TYPE.SUB_S_SPECIAL_TRACE2,
        SUB_S_DIAN_PAO = (int)ASS_GAME_TYPE.SUB_S_USER_SHOOT,
        SUB_S_HIT_FISH = (int)ASS_GAME_TYPE.SUB_S_HIT_FISH,
        SUB_S_SET_ENERGY = (int)ASS_GAME_TYPE.SUB_S_CANNON_EN_ZL,
        SUB_S_CAICHOU_OVER = (int)ASS_GAME_TYPE.SUB_S_FISH_CAPTURED_COUNT,
        /// <summary>
        /// Carries the lock-fish notice id despite its trace name.
        /// </summary>
        SUB_S_FISH_TRACE = (int)ASS_GAME_TYPE.SUB_S_LOCK_FISH_NOTIFY,
        SUB_S_SEND_PARTBOMB_KILLED_LT = (int)ASS_GAME_TYPE.SUB_S_SEND_PARTBOMB_KILLED_LT,
        SUB_S_EATFISH_TIAOJIAN = (int)ASS_GAME_TYPE.SUB_S_LIKUI_EATFISH_CONFIG,
        SUB_S_EATFISH_SPECIAL = (int)ASS_GAME_TYPE.SUB_S_LIKUI_EATFISH_BROADCAST,
        SUB_S_FISH_BOSS_TRACE = (int)ASS_GAME_TYPE.SUB_S_SPECIAL_BOSS_TRACE,
        SUB_S_FISH_7_ATTACH = (int)ASS_GAME_TYPE.SUB_S_DLX_TRACE_POINT,
        SUB_S_FISH_28_CHANGE = (int)ASS_GAME_TYPE.SUB_S_CHANGE_BOSS,
        SUB_S_FISH_INVALID = (int)ASS_GAME_TYPE.SUB_S_NOTIFY_FISH_INVALID,
        SUB_S_SWITCH_CANNON = (int)ASS_GAME_TYPE.SUB_S_CANNON_TYPE_CHANGED,
        SUB_S_LASER_TURRET_END = (int)ASS_GAME_TYPE.SUB_S_LYFB_FREE_END_NOTIFY,
        SUB_S_FIFHT_CAPTURETFISH = (int)ASS_GAME_TYPE.SUB_S_SDLS_CAPTURE_FISH_NOTIFY,
        SUB_S_NOTIFY_SEND_ZTP_TIMEOUT = (int)ASS_GAME_TYPE.SUB_S_ZTP_FREE_END_NOTIFY,
        SUB_S_SEND_LHZDX_PRIZE = (int)ASS_GAME_TYPE.SUB_S_LHZDX_HIT_FISH,
        SUB_S_FISH_SPECIAL4 = (int)ASS_GAME_TYPE.SUB_S_SPECIAL_TRACE3,
        SUB_S_FISH_SPECIAL5 = (int)ASS_GAME_TYPE.SUB_S_SPECIAL_TRACE4,
        SUB_S_CHANGE_COMPETITION = (int)ASS_GAME_TYPE.SUB_S_CHANGE_COMPETITION,
        SUB_S_COMPETITION_GAMEOVER = (int)ASS_GAME_TYPE.SUB_S_AWAD_COMPEIION,
        SUB_S_COMEPTITION_GETSCORE = (int)ASS_GAME_TYPE.SUB_S_COMPETITION_SCORES,
        SUB_S_COMPETITION_RULE = (int)ASS_GAME_TYPE.SUB_S_COMPETITION_RULE,
        SUB_GR_COMPETITIONGAME_STATE = (int)ASS_GAME_TYPE.SUB_S_RSP_GAME_STATE,
        /// <summary>
        /// A literal, not an ASS_GAME_TYPE member, with the same value as
        /// GameMessageDefine.SUB_S_LUCK_FISH_BOOM in Game_42000106.
        /// </summary>
        SUB_S_FISH_LUCK_BOMB_RESPONSE = 553648129,  //幸运炸弹回复, as in FishGameButtonManager.LuckBoomResponseHandler
    }

    /// <summary>
    /// Main and sub ids of the requests FishEatFish_42000116 sends.
    /// </summary>
    public static class GameClientBase_42000116
    {
        public static class Main
        {
            public enum GameSocketCmd
            {
                /// <summary>
                /// The same main id 180 that Game_42000106 uses for its requests.
                /// </summary>
                MDM_GF_GAME = 180,
            }
        }

        public static class Main_Fish
        {
            public enum GameSocketCmd
            {
                SUB_C_LIKUI_EATFISH_HIT = (int)ASS_GAME_TYPE.SUB_C_LIKUI_EATFISH_HIT,
            }
        }
    }

    /// <summary>
    /// Gun states as UIPlayerGroup_42000116.GunStatusEnum numbers them: normal 0, missile 1, energy (fire) 2.
    /// </summary>
    public enum GunStatus
    {
        /// <summary>
        /// Taken from the seat's own enum, so casts between GunStatus and GunStatusEnum keep the
        /// value, and changing one changes the other.
        /// </summary>
        GunStatus_Normal = (int)UIPlayerGroup_42000116.GunStatusEnum.Normal,
        GunStatus_Big = (int)UIPlayerGroup_42000116.GunStatusEnum.DaoDan,
        GunStatus_Energy = (int)UIPlayerGroup_42000116.GunStatusEnum.Fire,
    }
}
