/*
 * Extends the base parser so it can read arrays of game-specific structs from received bytes. The
 * override takes the array's element type name and hands off to DataParse.GetStructValue with the
 * matching struct type. It passes start by reference, so the caller sees whatever read offset
 * GetStructValue leaves.
 */
using UnityEngine;
using System;

namespace Game_20600400
{
    /// <summary>
    /// 游戏数据解析
    /// </summary>
    public class GameDataParse : DataParse_GameBase
    {

        public GameDataParse()
            : base()
        {

        }

        /// <summary>
        /// 游戏中特殊结构体解析
        /// </summary>
        /// <param name="t">用到名字</param>
        /// <param name="arrayLength">数组长度</param>
        /// <param name="start">解析的起始数据地址</param>
        /// <param name="receiveData">接受到的数据</param>
        public override object DataParseGameSpecialStruct(Type t, int arrayLength, ref int start, byte[] receiveData)
        {
            Debug.Log("解析特殊的结构体 DataParseGameSpecialStruct");
            object value = null;
            // t must carry an element type, such as an array. For a plain type, GetElementType
            // returns null and reading Name throws.
            if (t.GetElementType().Name.Equals("stOneUserEndInfo"))
            {
                value = DataParse.GetStructValue<stOneUserEndInfo>(arrayLength, t.GetElementType(), ref start, receiveData);
            }
            else if (t.GetElementType().Name.Equals("stZhuaNiaoCard"))
            {
                value = DataParse.GetStructValue<stZhuaNiaoCard>(arrayLength, t.GetElementType(), ref start, receiveData);
            }
            else if (t.GetElementType().Name.Equals("CMD_S_GameEnd"))
            {
                value = DataParse.GetStructValue<CMD_S_GameEnd>(arrayLength, t.GetElementType(), ref start, receiveData);
            }
            // Covers both an unmatched name and a matched one whose parse returned null. The
            // caller receives null rather than an exception.
            if (value == null)
            {
                Debug.LogError(" DataParse解析包的时候错误！！  " + "Name:" + t.GetElementType().Name);
            }
            return value;
        }

    }
}
