/*
 * Serializable pairing of a fish trace with its path points.
 */
using System;
using System.Collections.Generic;

namespace Game_Fish
{
	[Serializable]
	public class FishData
	{
		public CMD_S_FishTrace FishTrace;

		public List<FishPoint> FishPointList;
	}
}
