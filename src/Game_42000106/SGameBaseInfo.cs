/*
 * Holds a room's base information as a message struct. Its four byte-array fields carry
 * MyTypeAttribute sizes of 122 or 600, and only the int constructor allocates them, so a
 * default-constructed value leaves all four arrays null.
 */
namespace Game_42000106
{
    //消息结构 
    ///////////////////////////////////////// 
    public struct SGameBaseInfo
    {
        public int		iDeskPeople;				 //桌子游戏人数
        public int iLessExperience;				//如果小于该经验,升级立即得1万游戏币
        public int iPower;					//重力控制参数
        public int		lRoomRule;					//桌子规则
        public int		iGameNameID;				// 游戏ID
        public int		iRoomLevel;				// 房间等级
        [MyTypeAttribute(122)]
        public byte[]    szGameRoomName;			// 房间名称
        [MyTypeAttribute(122)]
        public byte[]    szGameName;				// 游戏名称
        public byte bCanTalk;					//是否允许在GameRoom里发表言论 
        public int iContestType;			       //报名类型
        [MyTypeAttribute(600)]
        public byte[] money;//600
        [MyTypeAttribute(600)]
        public byte[] virtualMoney;//600
        public uint uTaskAwardType;				//任务奖励配置类型
        public uint uTaskAwardUnit;				//任务奖励配置值
        public int iShowRoomTab;               //选择房间界面是否显示房间, -1 表示不显示

        // 构造函数
        public SGameBaseInfo(int a) : this()
        {
            // Each length matches the MyTypeAttribute size on its field: 122 for the two names and
            // 600 for the two money buffers.
            szGameRoomName = new byte[1 * 122];
            szGameName = new byte[1 * 122];
            money =new byte[600];
            virtualMoney = new byte[600];
        }
    }
}
