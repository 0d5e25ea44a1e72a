/*
 * Room record with server address, capacity, entry limits and match and contest settings. Sorting
 * and equality use different keys: CompareTo orders by iRoomLevel, while Equals and GetHashCode
 * use uRoomID. Two rooms at the same level therefore compare as 0 when sorting yet stay unequal
 * for Contains, IndexOf and hash lookups. ToString combines the room ID and name, for example
 * "7|Hall".
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// 房间类
/// </summary>
public class RoomInfo : IComparable<RoomInfo>
{
    public uint uComType;
    public uint uKindID;
    public uint uNameID;
    public int uRoomID;
    public uint uPeopleCount;
    public uint uDeskPeople;
    public uint uDeskCount;
    public uint uServicePort;
    public uint szServiceIP;
    public string szGameRoomName;
    public uint uVirtualUser;
    public int uVirtualGameTime;
    public uint uVer;
    public uint dwRoomRule;
    public bool bVIPRoom;
    public int iLessPoint;
    public int iBasePoint;
    public int iMoneyPoint;
    public int iLessMoney2Enter;
    public int iMaxMoney2Enter;
    public uint uBattleRoomID;
    public uint uBattleIndex;
    public int iMatchID;
    public int iMatchTpye;
    public int iContestType;
    public int iContesPropID;
    public int iContesPropCount;
    public int iContesMoney;
    public int iContestID;
    public int iContestMaxPeople;
    public int iContestStatus;
    /// <summary>
    /// Null until assigned.
    /// </summary>
    public uint[] szProxySrvIP;
    public int iRoomType;
    public int iRoomLevel;
    public int iShowRoomTab;
    public byte bDstFE;

    public int mMsgID;












    //IComparable下面是实现了接口后必须重载的函数,由于采用了List保存数据,因此只实现了排序的API
    #region IComparable Members

    public int CompareTo(RoomInfo other)
    {
        // Ascending by level: levels 3, 1, 2 sort to 1, 2, 3. List.Sort is unstable, so rooms with
        // equal levels keep no guaranteed order.
        if (this.iRoomLevel > other.iRoomLevel) return 1;
        else if (this.iRoomLevel == other.iRoomLevel) return 0;
        else return -1;
    }

    public override bool Equals(object obj)
    {
        if (!(obj is RoomInfo)) return false;
        RoomInfo temp = obj as RoomInfo;

        // Only the room ID counts; a different name or level does not make two rooms unequal.
        return temp.uRoomID == this.uRoomID;
    }

    public override int GetHashCode()
    {
        return uRoomID.GetHashCode();
    }


    public override string ToString()
    {
        return uRoomID.ToString() + "|" + szGameRoomName;
    }
    #endregion
}
