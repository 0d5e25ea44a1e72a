/*
 * Sets up object pools for bullets, nets, coins and coin-number prefabs, and maps a net colour
 * index to its prefab. Each Init method wraps inspector-assigned prefab transforms in PrefabPool
 * objects and registers them with one of the SpawnPool fields. Instance finds the scene component
 * on demand and caches it in a static field, which OnDestroy clears. GetNetTransformByIndex
 * chooses between the small (_2) and big (_3) net sets.
 */
using UnityEngine;

namespace Game_40000112
{
    /// <summary>
    /// 木瓜大海对象池
    /// </summary>
	public class GamePoolManager_40000112 : MonoBehaviour
	{
		/// <summary>
		/// Target pools are assigned in the inspector. Each Init method calls CreatePrefabPool on
		/// one of them, so that pool must be set before its Init runs.
		/// </summary>
		public SpawnPool BulletSpawnPool;
		public SpawnPool NetSpawnPool;
		public SpawnPool GoldSpawnPool;
		public SpawnPool GoldNumSpawnPool;
		public SpawnPool ThunderSpawnPool;

		//Aseet 整合
		public Transform Trans_Bullet_2;
		public Transform Trans_Bullet_3;
		public Transform Trans_BulletBlue_2;
		public Transform Trans_BulletBlue_3;
		public Transform Trans_NetBlue_2;
		public Transform Trans_NetBlue_3;
		public Transform Trans_NetGold_2;
		public Transform Trans_NetGold_3;
		public Transform Trans_NetGreen_2;
		public Transform Trans_NetGreen_3;
		public Transform Trans_NetRed_2;
		public Transform Trans_NetRed_3;
		public Transform Trans_NetYellow_2;
		public Transform Trans_NetYellow_3;
		public Transform Trans_NetPink_2;
		public Transform Trans_NetPink_3;
		public Transform Trans_MoneyNum;
		public Transform Money1Assets;
		public Transform Money5Assets;
		public Transform EnergyGunIcon;
		public Transform Tooth_Animations;
		public Transform MoneyAnimation_Up;
		public Transform MoneyAnimation;

		/// <summary>
		/// Cached singleton, filled lazily by Instance and reset in OnDestroy.
		/// </summary>
		private static GamePoolManager_40000112 myInstance = null;

		public static GamePoolManager_40000112 Instance
		{
			get
			{
				if (myInstance == null)
				{
					// Unity's overloaded == reports a destroyed component as null, so the search
					// runs again after destruction. The result stays null if no such component
					// exists in the scene.
					myInstance = FindObjectOfType(typeof(GamePoolManager_40000112)) as GamePoolManager_40000112;
				}
				return myInstance;
			}
		}

		public void InitAsset()
		{
		}

		public void InitThunderPool()
		{
		}

		/// <summary>
		/// 金币数Pool
		/// </summary>
		public void InitMoneyNumPool()
		{
			// Preloads 50 coin-number instances, with pool logging switched off.
			PrefabPool moneyNumPool = new PrefabPool(Trans_MoneyNum);
			moneyNumPool.preloadAmount = 50;
			moneyNumPool._logMessages = false;
			GoldNumSpawnPool.CreatePrefabPool(moneyNumPool);
		}

		/// <summary>
		/// 金币预设
		/// </summary>
		public void InitMoneyGoldPool()
		{
			// Both coin prefabs share GoldSpawnPool with 100 preloaded each, 200 in total.
			PrefabPool pool1 = new PrefabPool(Money1Assets);
			pool1.preloadAmount = 100;
			pool1._logMessages = false;
			GoldSpawnPool.CreatePrefabPool(pool1);

			PrefabPool pool5 = new PrefabPool(Money5Assets);
			pool5.preloadAmount = 100;
			pool5._logMessages = false;
			GoldSpawnPool.CreatePrefabPool(pool5);
		}

		/// <summary>
		/// 渔网Pool
		/// </summary>
		public void InitNetPool()
		{
			// Registers six colours in two sizes, twelve pools of 15 each by default, 180 nets in
			// total.
			InitNetPoolCreate(Trans_NetBlue_2);
			InitNetPoolCreate(Trans_NetBlue_3);
			InitNetPoolCreate(Trans_NetGold_2);
			InitNetPoolCreate(Trans_NetGold_3);
			InitNetPoolCreate(Trans_NetGreen_2);
			InitNetPoolCreate(Trans_NetGreen_3);
			InitNetPoolCreate(Trans_NetRed_2);
			InitNetPoolCreate(Trans_NetRed_3);
			InitNetPoolCreate(Trans_NetYellow_2);
			InitNetPoolCreate(Trans_NetYellow_3);
			InitNetPoolCreate(Trans_NetPink_2);
			InitNetPoolCreate(Trans_NetPink_3);
		}

		/// <summary>
		/// Defaults are 15 preloaded instances with logging off; every call in InitNetPool uses the
		/// defaults.
		/// </summary>
		private void InitNetPoolCreate(Transform net, int preloadAmout = 15, bool logMessages = false)
		{
			PrefabPool pool1 = new PrefabPool(net);
			pool1.preloadAmount = preloadAmout;
			pool1._logMessages = logMessages;
			NetSpawnPool.CreatePrefabPool(pool1);
		}

		/// <summary>
		/// 子弹Pool
		/// </summary>
		public void InitBulletPool()
		{
			// Two plain bullets at 50 each and two blue bullets at 25 each, 150 preloaded in
			// total.
			PrefabPool pool1 = new PrefabPool(Trans_Bullet_2);
			pool1.preloadAmount = 50;
			pool1._logMessages = false;
			BulletSpawnPool.CreatePrefabPool(pool1);
			
			PrefabPool pool2 = new PrefabPool(Trans_Bullet_3);
			pool2.preloadAmount = 50;
			pool2._logMessages = false;
			BulletSpawnPool.CreatePrefabPool(pool2);
			
			PrefabPool pool3 = new PrefabPool(Trans_BulletBlue_2);
			pool3.preloadAmount = 25;
			pool3._logMessages = false;
			BulletSpawnPool.CreatePrefabPool(pool3);
			
			PrefabPool pool4 = new PrefabPool(Trans_BulletBlue_3);
			pool4.preloadAmount = 25;
			pool4._logMessages = false;
			BulletSpawnPool.CreatePrefabPool(pool4);
		}


		public Transform GetNetTransformByIndex(int index, bool isBig = false)
		{
			// For example, index 3 returns Trans_NetRed_3 when isBig is true and Trans_NetRed_2
			// when it is false.
			return isBig ? GetBigNetByIndex(index) : GetNetByIndex(index);
		}

		private Transform GetNetByIndex(int index)
		{
			Transform net;
			switch (index)
			{
			case 0:
				net = Trans_NetBlue_2;
				break;
			case 1: net = Trans_NetGold_2;
				break;
			case 2: net = Trans_NetGreen_2;
				break;
			case 3: net = Trans_NetRed_2;
				break;
			case 4: net = Trans_NetYellow_2;
				break;
			case 5: net = Trans_NetPink_2;
				break;
			// Any index outside 0 to 5, negatives included, falls back to the blue net.
			default:
				net = Trans_NetBlue_2;
				break;
			}
			return net;
		}

		private Transform GetBigNetByIndex(int index)
		{
			Transform
				net;
			switch (index)
			{
			case 0:
				net =
					Trans_NetBlue_3;
				break;
			case 1:
				net = Trans_NetGold_3;
				break;
			case 2:
				net = Trans_NetGreen_3;
				break;
			case 3:
				net = Trans_NetRed_3;
				break;
			case 4:
				net = Trans_NetYellow_3;
				break;
			case 5:
				net = Trans_NetPink_3;
				break;
			// Same blue fallback as the small set, here returning the big blue net.
			default:
				net = Trans_NetBlue_3;
				break;
			}
			return net;
		}



		private void OnDestroy()
		{
			// Clears the static cache so the next Instance access searches the scene again.
			myInstance = null;
		}
	}
}
