/*
 * Game list entries. GameInfo pairs a sort index with a GameItemInfo, and a GameItemInfo's
 * identity is its GameID alone.
 */
using System;
using System.Xml.Serialization;
public class GameInfo
{
    public int SortIndex;
    public GameItemInfo GameStruct;
}

/// <summary>
/// 游戏ITEM类
/// </summary>
public class GameItemInfo : IComparable<GameItemInfo>
{
    public int SortIndex;
    public string GameName;     //游戏名称
    public uint GameID;         //游戏ID
    public int IconVersion;     //ICON 版本
    public int GameVersion;     //游戏版本
    public string PackageName;  //包国名
    public string GameUrl;      //游戏下载地址
    public string ActionName;   //动作名
    public string ClassName;    //类名
    public bool IsOtherGame;    //是否为Android系统独有的游戏



    //IComparable下面是实现了接口后必须重载的函数,由于采用了List保存数据,因此只实现了排序的API
    #region IComparable Members

    public int CompareTo(GameItemInfo other)
    {
        // Sorts by GameID ascending; SortIndex plays no part in the order.
        if (GameID > other.GameID) return 1;
        else if (GameID == other.GameID) return 0;
        else return -1;
    }

    public override bool Equals(object obj)
    {
        if (!(obj is GameItemInfo)) return false;
        GameItemInfo temp = obj as GameItemInfo;
        // Two items with the same GameID are equal even if their names or URLs differ, which is
        // what List.Contains and hash sets rely on.
        return temp.GameID == GameID;
    }

    public override int GetHashCode()
    {
        // Matches Equals, so items with equal GameIDs land in the same hash bucket.
        return GameID.GetHashCode();
    }


    public override string ToString()
    {
        // For example GameID 12 named "Poker" gives "12|Poker".
        return GameID.ToString() + "|" + GameName;
    }

    #endregion
}
