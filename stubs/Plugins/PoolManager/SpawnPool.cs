// Replaces the PoolManager asset's SpawnPool: per-prefab pools of instances made with Object.Instantiate, switched with SetActive.
using System.Collections.Generic;
using UnityEngine;

public class SpawnPool : MonoBehaviour
{
	readonly Dictionary<Transform, PrefabPool> prefabPools = new Dictionary<Transform, PrefabPool>();
	readonly Dictionary<Transform, PrefabPool> spawned = new Dictionary<Transform, PrefabPool>();
	readonly List<KeyValuePair<Transform, float>> timedDespawns = new List<KeyValuePair<Transform, float>>();

	/// <summary>Registers the pool and makes its preloadAmount instances, inactive under this pool.</summary>
	public void CreatePrefabPool(PrefabPool prefabPool)
	{
		if (prefabPools.ContainsKey(prefabPool.prefab))
		{
			Debug.LogWarning("SpawnPool " + name + ": a PrefabPool for " + prefabPool.prefab.name + " already exists");
			return;
		}
		prefabPools.Add(prefabPool.prefab, prefabPool);
		for (int i = prefabPool.despawned.Count; i < prefabPool.preloadAmount; i++)
		{
			Transform inst = NewInstance(prefabPool);
			inst.gameObject.SetActive(false);
			prefabPool.despawned.Add(inst);
		}
	}

	/// <summary>Takes an inactive instance of the prefab (or makes one) and activates it under this pool.</summary>
	public Transform Spawn(Transform prefab)
	{
		PrefabPool pool;
		if (!prefabPools.TryGetValue(prefab, out pool))
		{
			pool = new PrefabPool(prefab);
			prefabPools.Add(prefab, pool);
		}
		Transform inst = null;
		while (inst == null && pool.despawned.Count > 0)
		{
			inst = pool.despawned[pool.despawned.Count - 1];
			pool.despawned.RemoveAt(pool.despawned.Count - 1);
		}
		if (inst == null)
			inst = NewInstance(pool);
		spawned[inst] = pool;
		inst.gameObject.SetActive(true);
		if (pool._logMessages)
			Debug.Log("SpawnPool " + name + ": spawned " + inst.name);
		return inst;
	}

	public void Despawn(Transform instance)
	{
		PrefabPool pool;
		if (instance == null || !spawned.TryGetValue(instance, out pool))
		{
			Debug.LogWarning("SpawnPool " + name + ": " + (instance == null ? "null" : instance.name) + " was not spawned by this pool");
			return;
		}
		spawned.Remove(instance);
		instance.gameObject.SetActive(false);
		instance.parent = transform;
		pool.despawned.Add(instance);
		if (pool._logMessages)
			Debug.Log("SpawnPool " + name + ": despawned " + instance.name);
	}

	/// <summary>Despawns the instance after the given seconds on the frame clock.</summary>
	public void Despawn(Transform instance, float seconds)
	{
		timedDespawns.Add(new KeyValuePair<Transform, float>(instance, Time.time + seconds));
	}

	void Update()
	{
		for (int i = timedDespawns.Count - 1; i >= 0; i--)
		{
			if (Time.time < timedDespawns[i].Value)
				continue;
			Transform inst = timedDespawns[i].Key;
			timedDespawns.RemoveAt(i);
			if (inst != null && spawned.ContainsKey(inst))
				Despawn(inst);
		}
	}

	Transform NewInstance(PrefabPool pool)
	{
		GameObject go = Instantiate(pool.prefab.gameObject);
		go.transform.parent = transform;
		return go.transform;
	}
}
