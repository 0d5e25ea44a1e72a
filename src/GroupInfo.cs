/*
 * Holds one group's details and makes groups compare, hash and test equal by uGroupID alone, so
 * sorting orders them by ID and two instances with the same ID count as one.
 */
using UnityEngine;
using System;

public class GroupInfo : IComparable<GroupInfo>
{
    public int uAreaID;
    public int uGroupID;
    public int uMasterID;
    public int uGroupPersonNum;
    public string uMasterNick;
    public string szGroupName;
    public string szGroupSign;
    public string szGroupNote;
    public byte btChatNumType;
    public string szWebChatNum;

    #region 接口实现

    /// <summary>
    /// Sorts ascending by ID, so IDs 3 and 7 give -1.
    /// </summary>
    public int CompareTo(GroupInfo other)
    {
        if (this.uGroupID > other.uGroupID)
            return 1;
        else if (this.uGroupID == other.uGroupID)
            return 0;
        else
            return -1;
    }

    #endregion 接口实现

    #region 重载

    public override bool Equals(object obj)
    {
        if (!(obj is GroupInfo))
            return false;
        GroupInfo other = obj as GroupInfo;
        return other.uGroupID == this.uGroupID;
    }

    public override int GetHashCode()
    {
        return uGroupID.GetHashCode();
    }

    public override string ToString()
    {
        // A group with ID 12 and name "A" prints as "12|A".
        return uGroupID.ToString() + "|" + szGroupName;
    }
    #endregion 重载
}
