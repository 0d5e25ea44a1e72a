/*
 * Carries one game room's settings as public fields that other code fills in. Sorting uses
 * iRoomLevel, while equality, hashing and ToString use uRoomID. Two rooms of the same level
 * therefore sort side by side, yet they are unequal unless their IDs match.
 */
using System;

namespace Library_100003300
{
    /// <summary>
    /// 游戏房间
    /// </summary>
    public class RoomInfo : IComparable<RoomInfo>
    {
        public uint uComType;		//游戏类型
        public uint uKindID;		//游戏kind id
        public uint uNameID;		//游戏名ID
        public int uRoomID;		//房间ID
        public uint uPeopleCount;	//房间人数
        public uint uDeskPeople;	//游戏桌玩家人数
        public uint uDeskCount;	//游戏桌张数
        public uint uServicePort;	//服务器端口
        public uint szServiceIP;	//房间IP
        public string szGameRoomName; //房间名
        public uint uVirtualUser;	//每个桌子虚拟玩家
        public int uVirtualGameTime;	//虚拟玩家玩的时间
        public uint uVer;		//游戏版本号
        public uint dwRoomRule;	//游戏房间规则
        public bool bVIPRoom;	//VIP房
        public int iLessPoint;	//VIP房最低分
        public int iBasePoint;	//VIP房底分
        public int iLessMoney2Enter; //房间最低进入金额
        public int iMaxMoney2Enter;	//房间最大进入金额
        public uint uBattleRoomID;     //提供的比赛对应的房间ID
        public uint uBattleIndex;      //比赛中的第几轮

        public int iMatchID; //匹配ID
        public int iMatchTpye;
        public int iContestType; //竞赛类型
        public int iContesPropID; //报名费道具ID
        public int iContesPropCount; //报名费道具数量
        public int iContesMoney;      //报名费
        public int iContestID; //竞赛ID
        public int iContestMaxPeople;  //比赛开始最大人数
        public int iContestStatus;	   //竞赛状态
        public uint[] szProxySrvIP; //统一出口中心IP
        public int iRoomLevel;          // 房间等级
        public int iShowRoomTab;        // 显示不同类型的房间

        public int CompareTo(RoomInfo other)
        {
            // Sorts by iRoomLevel, lowest first: level 1 against level 3 gives -1, so List.Sort
            // puts lower levels first. Equal levels give 0 whatever the IDs are.
            if (this.iRoomLevel > other.iRoomLevel)
            {
                return 1;
            }
            else if (this.iRoomLevel == other.iRoomLevel)
            {
                return 0;
            }
            return -1;
        }

        public override bool Equals(object obj)
        {
            if (obj is RoomInfo)
            {
                RoomInfo info = obj as RoomInfo;
                // Only uRoomID is compared, so lists and sets treat two objects with the same ID
                // as one room even if every other field differs. Null and non-RoomInfo objects
                // give false.
                return info.uRoomID == this.uRoomID;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the same field that Equals compares, so equal rooms land in the same hash
            // bucket.
            return this.uRoomID.GetHashCode();
        }

        public override string ToString()
        {
            // A room with uRoomID 12 and the name Hall gives "12|Hall". A null name leaves "12|".
            return this.uRoomID.ToString() + "|" + this.szGameRoomName;
        }
    }
}
