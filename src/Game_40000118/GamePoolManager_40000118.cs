/*
 * Keeps the scene's prefab references for bullets, nets, gold, number pop-ups and effects, and
 * registers some of them with SpawnPool instances as PrefabPool entries with preload counts and
 * logging turned off. It also maps a gun status and level to a bullet prefab, and a level and
 * direction to a net prefab. The bullet lookup reads a table built by InitAsset, so InitAsset must
 * run before any non-railgun lookup. A static reference to the component is found lazily, cached,
 * and cleared when the component is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game_40000118
{
    public class GamePoolManager_40000118 : MonoBehaviour
    {
            #region Publics
            public SpawnPool BulletSpawnPool;
            public SpawnPool NetSpawnPool;
            public SpawnPool GoldSpawnPool;
            public SpawnPool GoldNumSpawnPool;

            public List<Transform> bulleTransList;
            public Transform bulletRailgun;
            public Transform bulletZTP;

            /// <summary>
            /// Two groups of four bullet prefabs, filled by InitAsset; it stays null until then.
            /// </summary>
            private List<List<Transform>> _transBulletList; 
            #endregion

            #region net
            public List<Transform> netTransList;
            public List<Transform> green_netTransList;
            public List<Transform> yellow_netTransList;
            public List<Transform> purple_netTransList;
            public Transform netZTP;
            #endregion

            #region Money

            public Transform Trans_MoneyNum;

            public Transform Money1Assets;
            public Transform Money5Assets;
            public Transform MoneyAnimation_Up;
            public Transform MoneyAnimation;
            #endregion

            #region EfftcDead Prefab
            public Transform Fish26DeadEffectPrefab;
            public Transform Fish26GunEffectPrefab;

            public Transform Fish27DeadSmallPrefab;
            public Transform Fish27GunEffectPrefab;

            public Transform Fish28DeadBombControlPrefab;

            public Transform Fish29GunEffectPrefab;

            public Transform Fish30DeadRailgunEffect;

            public Transform Fish30DeadZDXEffect;

            public Transform Fish31DeadEffectPrefab;
            #endregion

            #region Luckchain
            public Transform LuckChairControlPrefab;
            public Transform LuckChairIconPrefab;
            #endregion

            /// <summary>
            /// Cached result of the scene search in Instance.
            /// </summary>
            private static GamePoolManager_40000118 myInstance;
        

            /// <summary>
            /// Splits the first eight entries of bulleTransList into two groups of four, in order:
            /// entries 0 to 3 become group 0 and entries 4 to 7 become group 1. Fewer than eight
            /// entries throws an index exception.
            /// </summary>
            public void InitAsset()
            {
                _transBulletList = new List<List<Transform>>();
                int temp = 0;
                for (int i = 1; i <= 2; i++)
                {
                    List<Transform> rl = new List<Transform>();
                    for (int j = 1; j <= 4; j++)
                    {
                        rl.Add(bulleTransList[temp]);
                        temp++;
                    }
                    _transBulletList.Add(rl);
                }
            }

            public void InitMoneyNumPool()
            {
                // Preloads 30 number pop-ups into the number pool.
                PrefabPool p = new PrefabPool(Trans_MoneyNum);
                p.preloadAmount = 30;
                p._logMessages = false;
                GoldNumSpawnPool.CreatePrefabPool(p);
            }

            public void InitMoneyGoldPool()
            {
                // Preloads 100 instances of the one-coin prefab; Money5Assets is not registered
                // here.
                PrefabPool p = new PrefabPool(Money1Assets);
                p.preloadAmount = 100;
                p._logMessages = false;
                GoldSpawnPool.CreatePrefabPool(p);
            }


            public void InitNetPool()
            {
                // Registers each base net with 15 instances, then netZTP with 10; the green,
                // yellow and purple lists are not registered by this method.
                for (int i = 0, len = netTransList.Count; i < len; i++)
                {
                    InitNetPoolCreate(netTransList[i], 15);
                }

                InitNetPoolCreate(netZTP, 10);
            }

            private void InitNetPoolCreate(Transform net, int preloadAmout = 15, bool logMessages = false)
            {
                PrefabPool p = new PrefabPool(net);
                p.preloadAmount = preloadAmout;
                p._logMessages = logMessages;
                NetSpawnPool.CreatePrefabPool(p);
            }

            public void InitBulletPool()
            {
                for (int i = 0, len = bulleTransList.Count; i < len; i++)
                {
                    // Each bullet preloads 15 instances, except list index 3, which preloads 2.
                    InitBulletPoolCreate(bulleTransList[i], i == 3 ? 2 : 15);
                }
            }

            private void InitBulletPoolCreate(Transform bullet, int preloadAmout = 15, bool logMessages = false)
            {
                PrefabPool p = new PrefabPool(bullet);
                p.preloadAmount = preloadAmout;
                p._logMessages = logMessages;
                BulletSpawnPool.CreatePrefabPool(p);
            }

            public Transform GetBulletTransformByGunStatus(int gunStatus, int level)
            {
                // Status 3 returns the railgun before the table is indexed, so it works even if
                // InitAsset has not run.
                if (gunStatus == 3)
                {
                    return bulletRailgun;
                }

                // Status picks the group and level is 1-based, so status 1 with level 2 gives
                // _transBulletList[1][1], which is bulleTransList[5].
                return _transBulletList[gunStatus][level - 1];
            }

            public Transform GetNetTransformByGunStatus(int level,int _direction)
            {
                // This runs for every direction, so level must be valid in netTransList even when
                // a coloured list is chosen. Directions outside 0 to 3 keep this base net.
                Transform nslevel = netTransList[level - 1];
                switch (_direction)
                {
                    case 0:
                        nslevel = netTransList[level - 1];
                        break;
                    case 1:
                        nslevel = green_netTransList[level - 1];
                        break;
                    case 2:
                        nslevel = purple_netTransList[level - 1];
                        break;
                    case 3:
                        nslevel = yellow_netTransList[level - 1];
                        break;
                }

                return nslevel;
            }

            void OnDestroy()
            {
                // Clears the cache so the next Instance access searches the scene again.
                myInstance = null;
            }

            public static GamePoolManager_40000118 Instance
            {
                get
                {
                    if (myInstance == null)
                    {
                        // FindObjectOfType returns null when no such component is active, so
                        // callers can get null.
                        myInstance = FindObjectOfType(typeof(GamePoolManager_40000118)) as GamePoolManager_40000118;
                    }
                    return myInstance;
                }
            }
    }
}
