using UnityEngine;

/// <summary>
/// ActionTypeInfo,
/// 组合动作信息了、用于检测手牌是否存在组合动作
/// </summary>
public class ActionTypeInfo
{
				// 玩家的动作  
				public E_ACTION_TYPE ActionType;
				// 动作的牌
				public byte[] ActionCards;  //每种动作的牌数量不同(一个二进制表示如（0111111000000000）77（前四位表示花色，后四位表示数字）)

				public ActionTypeInfo()
				{
								// Four slots fit the largest combo; shorter combos leave trailing
								// zero bytes.
								ActionCards = new byte[4];
				}
}
