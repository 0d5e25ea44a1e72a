/*
 * Serializable record of fish position, target position and FishBeilv.
 */
using System;
using UnityEngine;

namespace Game_Fish
{
	[Serializable]
	public class MoneyPoint
	{
		public Vector3 FishPos;

		public Vector3 TargetPos;

		public int FishBeilv;
	}
}
