/*
 * Fixed-layout value types for this game's messages: a draw record, the scene snapshot with its
 * result and record arrays, bet snapshots, repeat-bet and bet-change packets, and prize
 * statistics. Each array field carries a MyTypeAttribute whose argument equals the length its
 * constructor allocates, so the two must be changed together. A struct made with its parameterless
 * default has null arrays; only the int-argument constructors allocate them.
 */
using UnityEngine;

namespace Game_10905800
{
    //记录结构
    public struct RecordIterm
    {
        /// <summary>
        /// Each int is narrowed to a byte. In C#'s default unchecked context this keeps the low 8
        /// bits, so 300 is stored as 44.
        /// </summary>
        public RecordIterm(int animaltype, int colortype, int nZXHtype, int nSpecial)
        {
            this.animaltype = (byte)animaltype;
            this.colortype = (byte)colortype;
            this.bettype = (byte)nZXHtype;
            this.special = (byte)nSpecial;
        }
        /// <summary>
        /// Does the same as the constructor on an existing value, so a record slot can be refilled
        /// in place.
        /// </summary>
        public void Init(int animaltype, int colortype, int nZXHtype, int nSpecial)
        {
            this.animaltype = (byte)animaltype;
            this.colortype = (byte)colortype;
            this.bettype = (byte)nZXHtype;
            this.special = (byte)nSpecial;
        }
        public byte animaltype; 	//动物类型 
        public byte colortype; 	//颜色类型
        public byte bettype;    //类型 
        public byte special;     //是否是特殊
    }
    //场景数据
    public struct GameStation
    {
        /// <summary>
        /// Private, so plain code outside the struct can't call it. `: this()` zeroes every field
        /// before the arrays are allocated.
        /// </summary>
        private GameStation(int a) : this()
        {
            this.byBase = new byte[15];
            this.Chips = new int[6];	//下注的金币
            byColor = new byte[24]; // 颜色飞镖结果
            byAnimal = new byte[24];// 动物3D转盘结果
            byRecordCount = 0;// 记录数
            stRecord = new RecordIterm[20];// 记录
            // Writes a zeroed RecordIterm into each of the 20 slots, so byRecordCount tells how
            // many slots hold real entries.
            for (int i = 0; i < stRecord.Length; i++)
            {
                stRecord[i] = new RecordIterm();
            }
        }

        public byte bStation;	//
        public byte iVersion;		// 服务端版本号(本程序必须和服务器相匹配的版本号 1) 
        public byte iVersion2;	// 客户端版本号(本程序必须和服务器相匹配的版本号 1) 

        public int iBeginTime;	//游戏开始时间
        public int iLeaveTime;	//游戏剩余时间

        //下面三个一般不用作判断
        [MyTypeAttribute(15)]
        public byte[] byBase;
        [MyTypeAttribute(24)]
        public byte[] byColor; // 颜色飞镖结果
        [MyTypeAttribute(24)]
        public byte[] byAnimal;// 动物3D转盘结果

        [MyTypeAttribute(6)]
        public int[] Chips;	//下注的金币
        /// <summary>
        /// Number of valid entries in stRecord, which has 20 slots.
        /// </summary>
        public byte byRecordCount; // 记录数
        [MyTypeAttribute(20)]
        public RecordIterm[] stRecord;// 记录
    }


    public struct NoteUserBet
    {
        private NoteUserBet(int a) : this()
        {
            this.Base = new byte[15];
            this.Chips = new int[6];
            byColor = new byte[24];
            byAnimal = new byte[24];
        }
        public byte bStation;
        public int nLeave;

        [MyTypeAttribute(15)]
        public byte[] Base;
        [MyTypeAttribute(6)]
        public int[] Chips;
        [MyTypeAttribute(24)]
        public byte[] byColor; // 颜色飞镖结果
        [MyTypeAttribute(24)]
        public byte[] byAnimal;// 动物3D转盘结果
    }

    //继续下注
    public struct UserContinueBetReq
    {
        /// <summary>
        /// Allocates MyBet with 15 slots to match its attribute. A default-constructed value leaves
        /// MyBet null.
        /// </summary>
        public UserContinueBetReq(int a) : this()
        {
            MyBet = new long[15];
        }
        public int nDeskStation;
        [MyTypeAttribute(15)]
        public long[] MyBet;
    }
    //下注变化()
    public struct UserChangeBet
    {
        public UserChangeBet(int a) : this()
        {
            MyBet = new long[15];
            TotalBet = new long[15];
        }
        /// <summary>
        /// 0 means the player may still bet. 1, 2 and 3 each mean a bet total is full: the player's
        /// own, all robots' in the room, or all players' in the room.
        /// </summary>
        public int nResult;//0表示自己可以下注，1表示自己下注总数满，让庄家通杀，2表示房间所有机器人下注总数满，让庄家通杀，3房间所有玩家下注总数满，
        public int nType;//下注的类型
        public int nDeskStation;//
        public int nUserChangMoney;//用户变化的金币，可能变大，也可能变小
        public int nUserID;

        [MyTypeAttribute(15)]
        public long[] MyBet;		//下注的金币
        [MyTypeAttribute(15)]
        public long[] TotalBet;	//总共下的金币数
    }

    public struct GameStatistics
    {
        /// <summary>
        /// Doesn't chain to this(), but assigns both fields, so the struct is fully set up.
        /// </summary>
        public GameStatistics(int a)
        {
            m_PrizesCount = new int[12];
            m_CurGameCount = 0;//当前是第几局 0 到 80
        }
        [MyTypeAttribute(12)]
        public int[] m_PrizesCount;//历史记录 12个奖池
        public int m_CurGameCount;//当前是第几局 0 到 80
    }
}
