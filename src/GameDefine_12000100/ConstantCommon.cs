// The frame message ids GameManager_12000100 sends and checks (the station request 150/1 and the agree 180/1 of its sibling games).
public class ConstantCommon
{
    public enum GameFrame2Client
    {
        ASS_GM_GAME_INFO = 150,//游戏框架消息：请求游戏状态
        ASS_GM_GAME_FRAME = 180,//游戏消息：同意开始
        GF_AUTO_ROOM_DESK_SUC = 13,//自动配桌成功
        GF_AUTO_ROOM_DESK_FAILE = 14,//自动配桌失败
    }

    public enum GameInfo2Client
    {
        ASS_GM_GAME_STATION = 1,
    }

    public enum GF_C2S
    {
        ASS_GM_AGREE_GAME = 1,
    }
}
