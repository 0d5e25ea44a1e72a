// The car-logo wheel's view data: a seat shown at the table, a history entry and the settlement shown after a round (GameMainView_12200100, GameMainViewMediator).
namespace Game_12200100
{
    /// <summary>
    /// 桌上座位的玩家（0..7）
    /// </summary>
    public class PlayerTable
    {
        public bool bBoy;
        public string iNick;
        public int Index;
    }

    /// <summary>
    /// 一局的开奖记录
    /// </summary>
    public class ResultIterm
    {
        public int byZXHType;       //庄闲和
        public int byResultIndex;   //开奖区域 0..11
        public int bySpecailIndex;  //特殊奖，-1为无

        public ResultIterm(int byZXHType, int byResultIndex, int bySpecailIndex)
        {
            this.byZXHType = byZXHType;
            this.byResultIndex = byResultIndex;
            this.bySpecailIndex = bySpecailIndex;
        }
    }

    /// <summary>
    /// 结算显示
    /// </summary>
    public class SprizeResult
    {
        public CAR_TYPE type1;
        public CAR_TYPE type2;
        public CAR_TYPE type3;
        public CAR_TYPE type4;
        public int BetCar1;
        public int BetCar2;
        public int BetCar3;
        public int BetCar4;
        public int PrizeSpecial;
        public RRP_TYPE rrp;
        public int BetRRp;
        public int PlayerScore;
    }
}
