/*
 * Registers prefab pools with four SpawnPools (bullets, nets, gold pieces and gold-number labels)
 * and hands out bullet and net prefabs by an integer gun status. Other code reaches it through a
 * static instance that is found lazily and cleared on destroy. InitAsset must run before
 * NetHandler, because it builds the color list that NetHandler indexes. Each Init...Pool method
 * reads its SpawnPool and prefab fields, so these must be assigned before it is called.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Game_42000116
{
    public class GamePoolManager_42000116 : MonoBehaviour
    {
        public SpawnPool BulletSpawnPool = null;
        public SpawnPool NetSpawnPool = null;
        public SpawnPool GoldSpawnPool = null;
        public SpawnPool GoldNumSpawnPool = null;

        /// <summary>
        /// Bullet prefabs indexed by gun status. Each entry gets its own prefab pool in
        /// BulletSpawnPool. netTransList below is looked up by the same gun status number.
        /// </summary>
        public List<Transform> bulleTransList = null;
        public List<Transform> netTransList = null;

        public Transform Trans_MoneyNum;
        public Transform Trans_MoneyNum_Bg;
        public Transform Trans_MoneyNum_Big;

        public Transform Money1Assets = null;
        /// <summary>
        /// 闪电炮炮弹Icon
        /// </summary>
        public Transform ZTPIconPrefab = null;
        /// <summary>
        /// 导弹炮Icon
        /// </summary>
        public Transform RailgunIconPrefab = null;
        /// <summary>
        /// boss攻击提示预设
        /// </summary>
        public Transform BossAttackTipPrefab = null;
        /// <summary>
        /// 连环炮爆炸效果A
        /// </summary>
        public Transform LYFBEffectTipA = null;
        /// <summary>
        /// 连环炮爆炸效果B
        /// </summary>
        public Transform LYFBEffectTipB = null;
        /// <summary>
        /// 连环炮add倍率Icon
        /// </summary>
        public Transform LYFBAddBeiLvIcon = null;

        [HideInInspector]
        public Transform AniZTP_XNPrefab = null;
        [HideInInspector]
        public Transform AniRailgun_XNPrefab = null;
        [HideInInspector]
        public Transform CoinTeXiaoPrefab = null;
        [HideInInspector]
        public Transform ZTPBombPrefab = null;
        [HideInInspector]
        public Transform ShanDianBombTeXiaoPrefab = null;
        [HideInInspector]
        public Transform ShanDianPrefab = null;
        [HideInInspector]
        public Transform ShanDianQuanPrefab = null;
        [HideInInspector]
        public Transform ZDXBombAnimPrefab = null;
        [HideInInspector]
        public Transform WinBossAnimPrafab = null;
        [HideInInspector]
        public Transform SDLS_Fire_0Prefab = null;
        [HideInInspector]
        public Transform XFY_VortexPrefab = null;
        [HideInInspector]
        public Transform ZDXFirePrefab = null;


        /// <summary>
        /// Net tint colors, null until InitAsset runs. NetHandler reads them by index.
        /// </summary>
        private List<Color> _netColorList;
        private static GamePoolManager_42000116 myInstance;

        /// <summary>
        /// Searches the scene with FindObjectOfType on first access or after OnDestroy clears the
        /// field. It returns null when no such component exists.
        /// </summary>
        public static GamePoolManager_42000116 Instance
        {
            get
            {
                if (myInstance == null)
                    myInstance = FindObjectOfType(typeof(GamePoolManager_42000116)) as GamePoolManager_42000116;
                return myInstance;
            }
        }

        public void InitAsset()
        {
            // A new list is made on each call, so calling InitAsset again replaces the colors
            // instead of appending. Indexes 0 to 5 are valid.
            _netColorList = new List<Color>();
            _netColorList.Add(new Color(1, 1, 1));//原色
            // Hex bytes are divided by 255 to reach Unity's 0 to 1 range. For example, 0x33/255f
            // is 0.2, and alpha 200/255 is about 0.78. Colors built without a fourth argument get
            // alpha 1.
            _netColorList.Add(new Color(0x33 / 255f, 0x69 / 255f, 0xff / 255f, 200f / 255));//蓝色
            _netColorList.Add(new Color(0x73 / 255f, 0x58 / 255f, 0x15 / 255f, 200f / 255));//ju黄色
            _netColorList.Add(new Color(0x5D / 255f, 0xbf / 255f, 0xFB / 255f, 200f / 255));//淡蓝色
            _netColorList.Add(new Color(0xE7 / 255f, 0xCF / 255f, 0x27 / 255f));//黄色
            _netColorList.Add(new Color(0xE7 / 255f, 0x15 / 255f, 0x3B / 255f));//红色
        }

        #region InitMoneyNumPool
        public void InitMoneyNumPool()
        {
            // All three money-number prefabs share GoldNumSpawnPool, preloading 30, 10 and 2
            // instances.
            PrefabPool moneyNumPool = new PrefabPool(Trans_MoneyNum);
            moneyNumPool.preloadAmount = 30;
            moneyNumPool._logMessages = false;
            GoldNumSpawnPool.CreatePrefabPool(moneyNumPool);

            PrefabPool moneyNumBgPool = new PrefabPool(Trans_MoneyNum_Bg);
            moneyNumBgPool.preloadAmount = 10;
            moneyNumBgPool._logMessages = false;
            GoldNumSpawnPool.CreatePrefabPool(moneyNumBgPool);

            PrefabPool moneyNumBigpool = new PrefabPool(Trans_MoneyNum_Big);
            moneyNumBigpool.preloadAmount = 2;
            moneyNumBigpool._logMessages = false;
            GoldNumSpawnPool.CreatePrefabPool(moneyNumBigpool);
        }
        #endregion

        public void InitMoneyGoldPool()
        {
            // Gold pieces get the largest preload, 100 instances, in GoldSpawnPool.
            PrefabPool goldPool = new PrefabPool(Money1Assets);
            goldPool.preloadAmount = 100;
            goldPool._logMessages = false;
            GoldSpawnPool.CreatePrefabPool(goldPool);
        }

        #region InitNetPool

        public void InitNetPool()
        {
            // Every net prefab gets its own pool with the default preload of 15 and logging off.
            int allCount = netTransList.Count;
            for (int i = 0; i < allCount; i++)
            {
                InitNetPoolCreate(netTransList[i]);
            }
        }

        /// <summary>
        /// 数据类型池化
        /// </summary>
        /// <param name="net"></param>
        private void InitNetPoolCreate(Transform net, int preloadAmout = 15, bool logMessages = false)
        {
            PrefabPool pool = new PrefabPool(net);
            pool.preloadAmount = preloadAmout;
            pool._logMessages = logMessages;
            NetSpawnPool.CreatePrefabPool(pool);
        }
        #endregion

        #region InitBulletPool
        public void InitBulletPool()
        {
            int allCount = bulleTransList.Count;
            for (int i = 0; i < allCount; i++)
            {
                // Only the entry at index 3 preloads 2 instances. With five bullets, the preloads
                // would be 15, 15, 15, 2 and 15.
                InitBulletPoolCreate(bulleTransList[i], i == 3 ? 2 : 15);//设置一个初始化值为15的缓冲池子弹
            }
        }

        /// <summary>
        /// 数据类型池化
        /// </summary>
        private void InitBulletPoolCreate(Transform bullet, int preloadAmout = 15, bool logMessages = false)
        {
            PrefabPool pool = new PrefabPool(bullet);
            pool.preloadAmount = preloadAmout;
            pool._logMessages = logMessages;
            BulletSpawnPool.CreatePrefabPool(pool);
        }
        #endregion

        public Transform GetBulletTransformByGunStatus(int gunStatus)
        {
            // There is no bounds check, so a gunStatus outside the list throws
            // ArgumentOutOfRangeException.
            return bulleTransList[gunStatus];
        }

        public Transform GetNetTransformByGunStatus(int gunStatus = 0)
        {
            return netTransList[gunStatus];
        }

        public void NetHandler(Transform net, int index = 0)
        {
            // Nets whose name starts with "Net_A" are tinted through the UISprite on their first
            // child. All other nets have that child's sprite animation restarted. The net needs at
            // least one child either way.
            if (net.gameObject.name.StartsWith("Net_A"))
            {
                UISprite sprite = net.GetChild(0).GetComponent<UISprite>();
                // The index must be between 0 and 5, and InitAsset must already have run, or this
                // line throws.
                sprite.color = _netColorList[index];
            }
            else
            {
                net.GetChild(0).GetComponent<UISpriteAnimation>().ResetToBeginning();
            }
        }

        void OnDestroy()
        {
            // Clears the cached reference so the Instance getter searches again instead of
            // returning the destroyed component.
            myInstance = null;
        }
    }
}
