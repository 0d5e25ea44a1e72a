// A player of a game's user list (the seat fields its callers read: GameMainView_12200100, GameManager_12000100, Game_10905800, Game_11000800).
public class GameUser
{
    public uint uiUserID;
    public string szNickName;
    public byte bBoy;
    public int iDeskNO;
    public int iDeskStation;
}
