/*
 * Serializable path point: position, move speed and stop time.
 */
using System;
using UnityEngine;

namespace Game_Fish
{
	[Serializable]
	public class FishPoint
	{
		public Vector3 MovePoint;

		public float MoveSpeed;

		public float StopTime;
	}
}
