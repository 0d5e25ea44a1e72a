// Stand-in for the missing Game_11000800.USER_ASS_CMD: the main id of the game's own messages, as GameUIManager_11000800 passes it to SendGameData.
namespace Game_11000800
{
    public class USER_ASS_CMD
    {
        public const int GAME_NETWORK_MAIN = (int)MAIN_MSG_TYPE.MDM_GM_GAME_NOTIFY;
    }
}
