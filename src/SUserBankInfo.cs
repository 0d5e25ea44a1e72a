
/// <summary>
/// The player's balances: coins, bank, treasure, lucky bombs, match tickets, exchange bills and
/// experience, inherited by the base and detail user info classes.
/// </summary>
public class SUserBankInfo
{
    public int iExperience;			//经验值
    public long iMoney;				//游戏币 
    public long iBank;         //银行币
    public long iTreasure; //工资 
    public long iLuckyBomb; //幸运炸弹
    public int iMatchTicket; //比赛券
    public int iExchangeBill;		//兑换券

}
