/*
 * Prepares object pools for bullets, nets, gold coins, floating money numbers and thunder effects,
 * so these objects can be spawned in play without being created on demand. A single scene instance
 * is reached through a static accessor that finds and caches it on first use. Each Init method
 * wraps one or more prefab transforms in a PrefabPool with a fixed preload count, turns off its
 * logging, and registers it with one of five SpawnPool fields. The Init methods are independent of
 * one another, and each pool exists only after its Init method has run.
 */
using UnityEngine;

namespace Game_42000106
{
    public class GamePoolManager_42000106 : MonoBehaviour
    {
        /// <summary>
        /// Each Init method calls CreatePrefabPool on one of these fields without a null check, so
        /// the field must be assigned before that method runs.
        /// </summary>
        public SpawnPool BulletSpawnPool;
        public SpawnPool NetSpawnPool;
        public SpawnPool GoldSpawnPool;
        public SpawnPool GoldNumSpawnPool;
        public SpawnPool ThunderSpawnPool;

        /// <summary>
        /// The _2 and _3 variants are separate prefabs, and each one gets its own PrefabPool in
        /// BulletSpawnPool.
        /// </summary>
        public Transform Trans_Bullet_2;
        public Transform Trans_Bullet_3;
        public Transform Trans_BulletBlue_2;
        public Transform Trans_BulletBlue_3;
        public Transform Trans_BulletRed_2;
        public Transform Trans_BulletRed_3;

        public Transform Trans_Net_2;
        public Transform Trans_Net_3;

        public Transform Trans_NetBlue_2;
        public Transform Trans_NetBlue_3;
        public Transform Trans_NetRed_2;
        public Transform Trans_NetRed_3;
        public Transform Trans_NetGreen_2;
        public Transform Trans_NetGreen_3;
        public Transform Trans_NetYellow_2;
        public Transform Trans_NetYellow_3;
        public Transform Trans_NetPurple_2;
        public Transform Trans_NetPurple_3;
        public Transform Trans_NetPink_2;
        public Transform Trans_NetPink_3;
        public Transform Trans_NetOrange_2;
        public Transform Trans_NetOrange_3;

        public Transform Trans_MoneyNum;
        public Transform Trans_ThunderBlue;
        public Transform Trans_ThunderPink;
        public Transform Trans_ThunderYellow;

        public Transform Money1Assets;
        public Transform Money5Assets;

        /// <summary>
        /// Cached by Instance and cleared in OnDestroy.
        /// </summary>
        private static GamePoolManager_42000106 myInstance;

        public static GamePoolManager_42000106 Instance
        {
            get
            {
                // Unity's overloaded equality also treats a destroyed object as null, so a stale
                // reference triggers a fresh search. If no instance is in the scene, Instance
                // returns null and the next call searches again.
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(GamePoolManager_42000106)) as GamePoolManager_42000106;
                }
                return myInstance;
            }
        }

        public void InitAsset()
        {

        }
        /// <summary>
        /// Registers two thunder prefabs of 50 each in ThunderSpawnPool.
        /// </summary>
        public void InitThunderPool()
        {
            PrefabPool threderBlue = new PrefabPool(Trans_ThunderBlue);
            // The preload count sets how many instances the pool prepares up front; logging is
            // disabled for every pool in this class.
            threderBlue.preloadAmount = 50;
            threderBlue._logMessages = false;
            ThunderSpawnPool.CreatePrefabPool(threderBlue);
            PrefabPool threderPink = new PrefabPool(Trans_ThunderPink);
            threderPink.preloadAmount = 50;
            threderPink._logMessages = false;
            ThunderSpawnPool.CreatePrefabPool(threderPink);
        }
        public void InitMoneyNumPool()
        {
            PrefabPool pool = new PrefabPool(Trans_MoneyNum);
            pool.preloadAmount = 50;
            pool._logMessages = false;
            GoldNumSpawnPool.CreatePrefabPool(pool);
        }
        /// <summary>
        /// Two coin prefabs of 100 each, so GoldSpawnPool prepares 200 instances in total.
        /// </summary>
        public void InitMoneyGoldPool()
        {
            PrefabPool _money1 = new PrefabPool(Money1Assets);
            _money1.preloadAmount = 100;
            _money1._logMessages = false;
            GoldSpawnPool.CreatePrefabPool(_money1);
            PrefabPool _money5 = new PrefabPool(Money5Assets);
            _money5.preloadAmount = 100;
            _money5._logMessages = false;
            GoldSpawnPool.CreatePrefabPool(_money5);
        }

        /// <summary>
        /// Plain nets get 30 per variant, and each of the seven colours gets 20 per variant: 2×30 +
        /// 14×20 = 340 net instances. The blue and red pools are built inline, and the remaining
        /// colours go through the private overload. Both routes produce identical pools.
        /// </summary>
        public void InitNetPool()
        {
            PrefabPool _net_2 = new PrefabPool(Trans_Net_2);
            _net_2.preloadAmount = 30;
            _net_2._logMessages = false;
            NetSpawnPool.CreatePrefabPool(_net_2);
            PrefabPool _net_3 = new PrefabPool(Trans_Net_3);
            _net_3.preloadAmount = 30;
            _net_3._logMessages = false;
            NetSpawnPool.CreatePrefabPool(_net_3);

            PrefabPool _netblue_2 = new PrefabPool(Trans_NetBlue_2);
            _netblue_2.preloadAmount = 20;
            _netblue_2._logMessages = false;
            NetSpawnPool.CreatePrefabPool(_netblue_2);
            PrefabPool _netblue_3 = new PrefabPool(Trans_NetBlue_3);
            _netblue_3.preloadAmount = 20;
            _netblue_3._logMessages = false;
            NetSpawnPool.CreatePrefabPool(_netblue_3);

            PrefabPool _netred_2 = new PrefabPool(Trans_NetRed_2);
            _netred_2.preloadAmount = 20;
            _netred_2._logMessages = false;
            NetSpawnPool.CreatePrefabPool(_netred_2);
            PrefabPool _netred_3 = new PrefabPool(Trans_NetRed_3);
            _netred_3.preloadAmount = 20;
            _netred_3._logMessages = false;
            NetSpawnPool.CreatePrefabPool(_netred_3);

            InitNetPool(Trans_NetGreen_2, 20);
            InitNetPool(Trans_NetGreen_3, 20);

            InitNetPool(Trans_NetYellow_2, 20);
            InitNetPool(Trans_NetYellow_3, 20);

            InitNetPool(Trans_NetPurple_2, 20);
            InitNetPool(Trans_NetPurple_3, 20);

            InitNetPool(Trans_NetPink_2, 20);
            InitNetPool(Trans_NetPink_3, 20);

            InitNetPool(Trans_NetOrange_2, 20);
            InitNetPool(Trans_NetOrange_3, 20);
        }

        /// <summary>
        /// Always targets NetSpawnPool, so it cannot be reused for other categories without adding
        /// a pool parameter.
        /// </summary>
        private void InitNetPool(Transform _net, int num)
        {
            PrefabPool _netpool = new PrefabPool(_net);
            _netpool.preloadAmount = num;
            _netpool._logMessages = false;
            NetSpawnPool.CreatePrefabPool(_netpool);
        }
        /// <summary>
        /// Plain bullets get 50 per variant and blue and red get 25 per variant: 2×50 + 4×25 = 200
        /// bullet instances in BulletSpawnPool.
        /// </summary>
        public void InitBulletPool()
        {
            PrefabPool _bullet_2 = new PrefabPool(Trans_Bullet_2);
            _bullet_2.preloadAmount = 50;
            _bullet_2._logMessages = false;
            BulletSpawnPool.CreatePrefabPool(_bullet_2);
            PrefabPool _bullet_3 = new PrefabPool(Trans_Bullet_3);
            _bullet_3.preloadAmount = 50;
            _bullet_3._logMessages = false;
            BulletSpawnPool.CreatePrefabPool(_bullet_3);

            PrefabPool _bulletBlue_2 = new PrefabPool(Trans_BulletBlue_2);
            _bulletBlue_2.preloadAmount = 25;
            _bulletBlue_2._logMessages = false;
            BulletSpawnPool.CreatePrefabPool(_bulletBlue_2);
            PrefabPool _bulletBlue_3 = new PrefabPool(Trans_BulletBlue_3);
            _bulletBlue_3.preloadAmount = 25;
            _bulletBlue_3._logMessages = false;
            BulletSpawnPool.CreatePrefabPool(_bulletBlue_3);

            PrefabPool _bulletRed_2 = new PrefabPool(Trans_BulletRed_2);
            _bulletRed_2.preloadAmount = 25;
            _bulletRed_2._logMessages = false;
            BulletSpawnPool.CreatePrefabPool(_bulletRed_2);
            PrefabPool _bulletRed_3 = new PrefabPool(Trans_BulletRed_3);
            _bulletRed_3.preloadAmount = 25;
            _bulletRed_3._logMessages = false;
            BulletSpawnPool.CreatePrefabPool(_bulletRed_3);
        }

        /// <summary>
        /// Clearing the static reference makes the next Instance access search the scene again
        /// instead of holding a destroyed object.
        /// </summary>
        void OnDestroy()
        {
            myInstance = null;
        }
    }

}
