/*
 * Hook for reading a game-specific struct out of received bytes; this base version returns null,
 * so subclasses override it.
 */
using UnityEngine;
using System;
/// <summary>
/// 游戏里扩展的数据解包类，把没用的服务器数据清除掉了，只剩本游戏需要的解包数据
/// </summary>
public class DataParse_GameBase
{
    
    public DataParse_GameBase()
    {
    }

    #region 游戏的特殊解包结构定义
    public virtual object DataParseGameSpecialStruct(System.Type t, int arrayLength, ref int start, byte[] receiveData)
    {
        return null;
    }
    #endregion
}
