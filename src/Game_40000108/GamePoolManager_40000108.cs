/*
 * Keeps one scene-wide holder of the spawn pools and their prefabs, which Instance finds lazily.
 * Each Init call registers prefab pools with a fixed preload count. Each Init method should run
 * once for its pool before anything is spawned from that pool.
 */
using UnityEngine;

namespace Game_40000108
{
	public class GamePoolManager_40000108 : MonoBehaviour
	{
		public SpawnPool BulletSpawnPool;
		public SpawnPool NetSpawnPool;
		public SpawnPool GoldSpawnPool;
		public SpawnPool GoldNumSpawnPool;
		public SpawnPool ThunderSpawnPool;

		public Transform Trans_Bullet_2;
		public Transform Trans_Bullet_3;
		public Transform Trans_BulletBlue_2;
		public Transform Trans_BulletBlue_3;
		public Transform Trans_Net_2;
		public Transform Trans_Net_3;
		public Transform Trans_MoneyNum;
		public Transform Money1Assets;
		public Transform Money5Assets;
		public Transform Trans_ThunderBlue;
		public Transform Trans_ThunderPink;
		public Transform Trans_ThunderYellow;

		/// <summary>
		/// Instance caches this on first use and OnDestroy clears it, so a manager in a later scene
		/// is looked up again instead of the destroyed one being returned.
		/// </summary>
		private static GamePoolManager_40000108 myInstance;

		public static GamePoolManager_40000108 Instance
		{
			get
			{
				if (myInstance == null)
				{
					myInstance = FindObjectOfType(typeof(GamePoolManager_40000108)) as GamePoolManager_40000108;
				}
				return myInstance;
			}
		}

		public void InitAsset()
		{
		}

		public void InitMoneyNumPool()
		{
			CreatePool(GoldNumSpawnPool, Trans_MoneyNum, 50);
		}

		public void InitMoneyGoldPool()
		{
			// Both coin kinds go into the same GoldSpawnPool as two separate prefab pools, with
			// 100 of each preloaded.
			CreatePool(GoldSpawnPool, Money1Assets, 100);
			CreatePool(GoldSpawnPool, Money5Assets, 100);
		}

		public void InitNetPool()
		{
			CreatePool(NetSpawnPool, Trans_Net_2, 30);
			CreatePool(NetSpawnPool, Trans_Net_3, 30);
		}

		public void InitBulletPool()
		{
			CreatePool(BulletSpawnPool, Trans_Bullet_2, 50);
			CreatePool(BulletSpawnPool, Trans_Bullet_3, 50);
			CreatePool(BulletSpawnPool, Trans_BulletBlue_2, 25);
			CreatePool(BulletSpawnPool, Trans_BulletBlue_3, 25);
		}

		private void CreatePool(SpawnPool spawnPool, Transform prefab, int preloadAmount)
		{
			// Wraps one prefab in its own PrefabPool, with logging off. The preload count is how
			// many instances the pool prepares before the first Spawn.
			PrefabPool pool = new PrefabPool(prefab);
			pool.preloadAmount = preloadAmount;
			pool._logMessages = false;
			spawnPool.CreatePrefabPool(pool);
		}

		private void OnDestroy()
		{
			myInstance = null;
		}
	}
}
