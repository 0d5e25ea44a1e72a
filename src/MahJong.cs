/*
 * Splits a tile byte into a high-nibble Color and a low-nibble Num, and orders tiles by Color and
 * then Num, both descending.
 */
using UnityEngine;

using System;

/** 通用麻将类 */
/// 麻将数据字节由两部分包涵，前四位是花色判断，后四位用于判断是属于什么麻将 
/// 例如如果想知道某张牌是什么花色则是 data/16；
/// 例如如果想知道某张牌是属于什么几麻将则是 data% 16

public class MahJong : IComparable<MahJong> //自定义排序
{
				public int Color;
				public int Num;
				public byte Data;

				//注意到MahJong中0X01~0X09表示万子牌，0X11~0X19表示通子牌，0X21~0X29表示索子牌，0X31~0X37表示字牌，东南西北中发白依次用0X31~0X37表示

				public MahJong(byte data)
				{
								this.Data = data;
								// For example, 0x23 gives Color 2 and Num 3.
								this.Color = ((data & 0xf0) >> 4);
								this.Num = (data & 0x0f);
				}

				//比较接口
				public int CompareTo(MahJong other)
				{
								// Returning -1 for the larger value puts higher Color first and,
								// within one Color, higher Num first. A null other throws here.
								if (this.Color > other.Color)
								{
												return -1;
								}
								else if (this.Color == other.Color)
								{
												if (this.Num > other.Num)
												{
																return -1;
												}
												else if (this.Num == other.Num)
												{
																return 0;
												}
												else
												{
																return 1;
												}
								}
								else
								{
												return 1;
								}
				}
}
