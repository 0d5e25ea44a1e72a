// Replaces the PoolManager asset's PrefabPool: the settings and idle instances of one prefab in a SpawnPool.
using System.Collections.Generic;
using UnityEngine;

public class PrefabPool
{
	public int preloadAmount = 1;
	public bool _logMessages;

	internal readonly Transform prefab;
	internal readonly List<Transform> despawned = new List<Transform>();

	public PrefabPool(Transform prefab)
	{
		this.prefab = prefab;
	}
}
