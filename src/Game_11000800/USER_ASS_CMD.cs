/*
 * Names the main message ID, taken from MAIN_MSG_TYPE, for this game.
 */
namespace Game_11000800
{
    public class USER_ASS_CMD
    {
        public const int GAME_NETWORK_MAIN = (int)MAIN_MSG_TYPE.MDM_GM_GAME_NOTIFY;
    }
}
