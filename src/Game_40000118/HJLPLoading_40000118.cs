/*
 * Loads the game's asset bundles one by one at startup, drives the shared loading bar and then
 * starts the game through GameManager_40000118. Awake adds the game manager component. Start hides
 * the local slider and runs StartLoad, which unpacks each bundle, then instantiates it or hands it
 * to FishManager_40000118 and GameUIManager_40000118. StartLoad also keeps most bundles in a list.
 * OnDestroy unloads every kept bundle together with the objects loaded from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace Game_40000118
{
    public class HJLPLoading_40000118 : MonoBehaviour
    {
        public UISlider sliderLoading;
        private List<AssetBundle> _assetBundleList;
        private int _bossFishIdRecord=-1;
        private AssetBundle _bossFishAssetBundle;

        private static HJLPLoading_40000118 _instance;
        private float _curCount=1f;
        public static HJLPLoading_40000118 Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = (HJLPLoading_40000118)GameObject.FindObjectOfType(typeof(HJLPLoading_40000118));
                }
                return _instance;
            }
        }

        void Awake()
        {
            // Added in Awake, so the game manager component is already on this object when
            // StartLoad reaches its calls at the end.
            gameObject.AddComponent<GameManager_40000118>();//开始游戏
        }

        // Use this for initialization
        void Start()
        {
            sliderLoading.gameObject.SetActive(false);
            StartCoroutine(StartLoad());
        }

        // Update is called once per frame
        void Update()
        {

           
        }

        IEnumerator StartLoad()
        {
            _assetBundleList = new List<AssetBundle>();
            Debug.Log("加载资源中..");
            // The bar total is set before the first step. On devices reporting under 1024 MB of
            // system memory, the particle bundle is skipped and the total drops by one to 11.
            int totalCount =12;
            bool isAndroid = false;
            isAndroid = true;
            bool isSmallInstead = false;
            if (isAndroid)
            {
                int ram = SystemInfo.systemMemorySize;
                if (ram < 1024)
                {
                    isSmallInstead = true;
                    totalCount = 11;
                }
            }

            FishGameLoadingBarManager.Instance.Init(totalCount);

            // Each step advances the bar first and then loads. Yielding the bundle object waits
            // one frame, so the bar can redraw between bundles.
            LoadProgress();
            AssetBundle ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, true, "/Prefab/AudioManager.u3d"));
            yield return ab;
            GameObject audiogo = ab.Load("AudioManager") as GameObject;
            GameObject go = Instantiate(audiogo) as GameObject;
            // Parented under this loader with zero offset and unit scale, so the audio object is
            // destroyed together with the loader.
            go.transform.parent = transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            // Kept so OnDestroy can unload it; Unload(true) there also destroys the assets loaded
            // from this bundle.
            _assetBundleList.Add(ab);
            _curCount++;

            LoadProgress();
            ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, false, "/Prefab/Game/GameGroupTrue.u3d"));
            yield return ab;
            GameObject mygo = Instantiate(ab.Load("GameGroupTrue")) as GameObject;
            mygo.transform.parent = transform;
            mygo.transform.localPosition = Vector3.zero;
            mygo.transform.localScale = Vector3.one;
            _assetBundleList.Add(ab);
            _curCount++;

            LoadProgress();
            ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, true, "/Prefab/FishA.u3d"));
            yield return ab;
            // The fish bundles A to H are handed to FishManager in a fixed order, one per frame.
            FishManager_40000118.Instance.InitFishA(ab);
            _assetBundleList.Add(ab);
            _curCount++;

            LoadProgress();
            ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, true, "/Prefab/FishB.u3d"));
            yield return ab;
            FishManager_40000118.Instance.InitFishB(ab);
            _assetBundleList.Add(ab);
            _curCount++;

            LoadProgress();
            ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, true, "/Prefab/FishC.u3d"));
            yield return ab;
            FishManager_40000118.Instance.InitFishC(ab);
            _assetBundleList.Add(ab);
            _curCount++;


            LoadProgress();
            ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, true, "/Prefab/FishD.u3d"));
            yield return ab;
            FishManager_40000118.Instance.InitFishD(ab);
            _assetBundleList.Add(ab);
            _curCount++;

            LoadProgress();
            ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, true, "/Prefab/FishE.u3d"));
            yield return ab;
            FishManager_40000118.Instance.InitFishE(ab);
            _assetBundleList.Add(ab);
            _curCount++;


            LoadProgress();
            ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, true, "/Prefab/FishF.u3d"));
            yield return ab;
            FishManager_40000118.Instance.InitFishF(ab);
            _assetBundleList.Add(ab);
            _curCount++;

            LoadProgress();
            ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, true, "/Prefab/FishG.u3d"));
            yield return ab;
            FishManager_40000118.Instance.InitFishG(ab);
            _assetBundleList.Add(ab);
            _curCount++;

            LoadProgress();
            ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, true, "/Prefab/FishH.u3d"));
            yield return ab;
            FishManager_40000118.Instance.InitFishH(ab);
            _assetBundleList.Add(ab);
            _curCount++;

            // Raised after all eight fish bundles have been handed over and before the optional
            // particle bundle is loaded.
            FishManager_40000118.Instance.IsAssetInitComplete = true;
            if (!isSmallInstead)
            {
                LoadProgress();
                // Loaded only when memory is not low. The bundle is stored on FishManager as
                // particleAB and also kept here for unloading.
                ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, true, "/Prefab/Particles.u3d"));
                yield return ab;
                FishManager_40000118.Instance.particleAB = ab;
                Object[] list = ab.LoadAll();

                _assetBundleList.Add(ab);
                _curCount++;
            }
            // The UI particle bundle is loaded on both paths and passed to GameUIManager without a
            // progress step.
            ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(40000118, true, "/Prefab/Particles_UI.u3d"));
            yield return ab;
            GameUIManager_40000118.Instance.InitCompetitionParticle(ab);
            Debug.Log ("加载资源完成..");
            // Fish data parsing and listening start only after every bundle above is in place, and
            // isAssetLoadComplete is raised last.
            GameManager_40000118.Instance.StartParseFishData();//解析鱼
            GameManager_40000118.Instance.GameBase_StartListenData();//监听游戏
            GameManager_40000118.Instance.isAssetLoadComplete = true;//加载资源结束，开始游戏

        }

        public void HideLoading()
        {
            FishGameLoadingBarManager.Instance.HideLoadingBar();
        }


        /// <summary>
        /// Maps a scene id to a fish id. With isBoss, scenes 0, 1, 2 and 3 give 22, 21, 24 and 23.
        /// Otherwise, scenes 0 and 2 give 20, and scenes 1 and 3 give 25. Any other scene id leaves
        /// -1 and returns early.
        /// </summary>
        public void LoadBossFishByScene(int sceneId, bool isBoss, float delay=0, float delayLoad=0)
        {
            int fishId = -1;
            if (isBoss)
            {
                switch (sceneId)
                {
                    case 0:
                        fishId = 22;
                        break;
                    case 1:
                        fishId = 21;
                        break;
                    case 2:
                        fishId = 24;
                        break;
                    case 3:
                        fishId = 23;
                        break;
                }
            }
            else
            {
                switch (sceneId)
                {
                    case 0:
                    case 2:
                        fishId = 20;
                        break;
                    case 1:
                    case 3:
                        fishId = 25;
                        break;
                }
            }
            if (fishId == -1)
            {
                return;
            }
           

        }

        void LoadProgress()
        {


            FishGameLoadingBarManager.Instance.UpdateProgress();
        }



        void OnDestroy()
        {
            // Bundles that were already destroyed test false through Unity's object boolean check,
            // so they are skipped.
            for (int i = 0, j = _assetBundleList.Count; i < j; i++)
            {
                if (_assetBundleList[i])
                {
                    _assetBundleList[i].Unload(true);
                }
            }
            _assetBundleList.Clear();

            // The boss bundle is held apart from the list, so it is unloaded on its own and then
            // cleared.
            if (_bossFishAssetBundle)
            {
                _bossFishAssetBundle.Unload(true);
                _bossFishAssetBundle = null;
            }


            // Cleared so the lazy Instance getter searches the scene again after this loader is
            // gone.
            _instance = null;
        }
    }
}
