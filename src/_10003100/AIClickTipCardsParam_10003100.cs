/*
 * Event argument type that carries one boolean flag to its handlers.
 */
using UnityEngine;
using System;

namespace _10003100
{
	/// <summary>
	/// 点击提牌按键之后呼叫AI提牌
	/// </summary>
	public class AIClickTipCardsParam_10003100 : EventArgs
	{
		/// <summary>
		/// Starts false, so a sender must set it explicitly to signal true.
		/// </summary>
		public bool IsPlayerClickedSingleCards = false;
	}
}
