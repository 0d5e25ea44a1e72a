/*
 * Declares the VIP and roulette request and reply structs as plain value records. This file is in
 * the global namespace, so a name declared both here and in Define_100003300 resolves to the
 * global type despite the using directive.
 */
using UnityEngine;
using Define_100003300;

public struct MSG_C_OPEN_VIP_GOLDSPREE_REQ
{
    public int iUserID;
};

public struct MSG_C_OPEN_VIP_DIAMONDSPREE_REQ
{
    public int iUserID;
};

public struct MSG_C_UNLOCK_GIVE_MONEY
{
    public int iUserID;
    public int iUnlockMoneyCnt;
}

public struct MSG_VIP_INFO_DATA_ITEM
{
    public byte ucExpAddStatus;
    public int iCarUseLeftDays;
}

public struct MSG_S_DW_ROULETTE_INFO
{
    public int iShowRoulette;
    public int iRewardConfigCnt;
}

public struct MSG_S_DW_ROULETTE_OPEN_REWARD
{
    public int iUserID;
    public int iRewardIndex;
    public int iGameMoeny;
    public int iUIIndex;
}

/// <summary>
/// Stores iGameMoeny as a 64-bit long, where MSG_S_DW_ROULETTE_OPEN_REWARD uses an int, and adds a
/// string reference, so this struct is not made only of fixed-size fields.
/// </summary>
public struct TagDWRouletteInfo
{
    public int iRewardIndex;
    public long iGameMoeny;
    public int iUIIndex;
    public string Note;
}

public struct MSG_C_DW_ROULETTE_GETINFO
{
    public int iUsreID;
};

public struct MSG_S_REFRASH_VIP_INFO_RSP
{
    public int iUserID;
    public int iVipLevel;
    public int iLevelTreasure;
    public int iNexVipLevel;
    public int iNextLevelTreasure;
    public int iRechangeNum;
    public int iDiamondRewardMomey;
    public int iDiamondTrearsure;
    public byte ucGoldSpreeStatus;
    public byte ucDiamonSpreeStatus;
    public byte ucVipFace;
    public byte ucVipAnimation;
    public int iCurUseCarLevel;
    /// <summary>
    /// The array has no C# length; the tag of 15 is its only count, and each item is a byte
    /// followed by an int.
    /// </summary>
    [MyType(15)]
    public MSG_VIP_INFO_DATA_ITEM[] vipListData;
};
