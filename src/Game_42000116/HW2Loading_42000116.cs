using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Game_42000116
{
	public class HW2Loading_42000116 : MonoBehaviour 
	{
		public static HW2Loading_42000116 Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType(typeof(HW2Loading_42000116)) as HW2Loading_42000116;
				}
				return _instance;
			}
		}
		private static HW2Loading_42000116 _instance;
		
		

		public UISlider sliderLoading;

		private List<AssetBundle> _assetBundleList;
		private Dictionary<int, AssetBundle> _bossFishAssetBundle;
		private List<AssetBundle> _bossFishAssetBundleList = new List<AssetBundle>();
		private Dictionary<int, bool> _bossFishAssetIsLoadingDic = new Dictionary<int, bool>();
		//加载进度计数－动态显示进度条过程累加
		float _curCount = 1;

		private Dictionary<string, UIAtlas> _atlasDic;
		private List<AssetBundle> _atlasAssetBundleList;
		readonly string[] _atlasNameList = new string[] { 
			"Coin_Fire_M", "Fish_HW2_A_New", "Fish_HW2_B_New", "Fish_HW2_C_New", "Fish_HW2_D_New", "Fish_HW2_E_New", "NetBulletCoin", "UI_Badge_HW2", "UI_Big_Fire", "UI_DC_HW2", "UI_Game_Help", "UI_Game_HW2", "UI_Game_JS", "UI_Game_MSG", "UI_Game_Set", "UI_Laser_HW2", "UI_Num_HW2", "UI_ZDX_HW2", "Win_Boss_HW2", "Fish18_HW2", "Fish19_HW2", "Fish20_HW2", "Fish21_HW2", "Fish23_HW2", "FishDead23_HW2", "Fish24_HW2", "Fish25_HW2"        };
		readonly int[] _bossFishAliveSpriteCountList = new int[] { 70, 20, 0, 0, 0, 30 };
		readonly int[] _bossFishDeadSpriteCountList = new int[] { 35, 20, 0, 0, 0, 45 };


		void Awake()
		{
			gameObject.AddComponent<GameManager_42000116>();
		}

		void Start()
		{
			sliderLoading.gameObject.SetActive(false);
			StartCoroutine(StartLoad());
		}

		void Update()
		{
			
            
		}

		IEnumerator StartLoad()
		{
			_assetBundleList = new List<AssetBundle>();
			Debug.Log("加载资源中..");


			
			int totalCount = 15;

			bool isAndroid = false;

			#if UNITY_ANDROID
				isAndroid = true;
			#else // OTHER PLATFORM
		#endif
	
			bool isSmallInstead = false;
			
			if (isAndroid)
			{
				int ram = SystemInfo.systemMemorySize; //单位MB
				if (ram < 1024)
				{
					isSmallInstead = true;
					totalCount = 12;    //真的素材加载与假的素材加载，进度条总数不太一样
			
				}

			}
			
			FishGameLoadingBarManager.Instance.Init(totalCount);		
			

			LoadProgress();
			
			AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "AudioManager.u3d"));
			yield return null;

			GameObject audioManagerAsset = assetBundle.Load("AudioManager") as GameObject;
			GameObject audioManager = Instantiate(audioManagerAsset) as GameObject;
			audioManager.transform.parent = transform;
			audioManager.transform.localPosition = Vector3.zero;
			audioManager.transform.localScale = Vector3.one;
			_assetBundleList.Add(assetBundle);
			_curCount++;




			if (isSmallInstead)    //资源优化缩小版资源
			{
				LoadProgress();             
				assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "SmallInstead.u3d"));
				yield return null;
				
				_assetBundleList.Add(assetBundle);
				_curCount++;
				
				AssetBundle smallInsteadAssetBundles = assetBundle;
				
				LoadProgress();
				assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, false, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "Game" + Path.AltDirectorySeparatorChar + "GameGroupTrue.u3d"));
				yield return null;
				GameObject instantiateGameobject = Instantiate(assetBundle.Load("GameGroupTrue") as GameObject) as GameObject;
				instantiateGameobject.transform.parent = transform;
				instantiateGameobject.transform.localPosition = Vector3.zero;
				instantiateGameobject.transform.localScale = Vector3.one;
				_assetBundleList.Add(assetBundle);
				_curCount++;
				
				GamePoolManager_42000116.Instance.AniZTP_XNPrefab = (smallInsteadAssetBundles.Load("AniZtp_XN_Small") as GameObject).transform;
				GamePoolManager_42000116.Instance.AniRailgun_XNPrefab = (smallInsteadAssetBundles.Load("AniLaser_XN_Small") as GameObject).transform;
				
				GamePoolManager_42000116.Instance.CoinTeXiaoPrefab = (smallInsteadAssetBundles.Load("Coin_Fire_Small") as GameObject).transform;
				GamePoolManager_42000116.Instance.ZTPBombPrefab = (smallInsteadAssetBundles.Load("ZTPBig_Fire_Small") as GameObject).transform;
				
				GamePoolManager_42000116.Instance.ShanDianBombTeXiaoPrefab= (smallInsteadAssetBundles.Load("SDLS_Fire_Small") as GameObject).transform;
				GamePoolManager_42000116.Instance.SDLS_Fire_0Prefab= (smallInsteadAssetBundles.Load("SDLS_Fire_0_Small") as GameObject).transform;
				GamePoolManager_42000116.Instance.ShanDianPrefab= (smallInsteadAssetBundles.Load("SDLS_LD_Small") as GameObject).transform;
				GamePoolManager_42000116.Instance.ShanDianQuanPrefab= (smallInsteadAssetBundles.Load("SDLS_Quan_Small") as GameObject).transform;
				GamePoolManager_42000116.Instance.WinBossAnimPrafab= (smallInsteadAssetBundles.Load("Win_Boss_Animations_Small") as GameObject).transform;
				GamePoolManager_42000116.Instance.XFY_VortexPrefab = (smallInsteadAssetBundles.Load("XFY_Vortex_Small") as GameObject).transform;
				GamePoolManager_42000116.Instance.ZDXBombAnimPrefab = (smallInsteadAssetBundles.Load("ZDX_BombAnim_Small") as GameObject).transform;
				GamePoolManager_42000116.Instance.ZDXFirePrefab = (smallInsteadAssetBundles.Load("ZDX_Fire_Small") as GameObject).transform;
				
				smallInsteadAssetBundles = null;
			}
			else  //普通机子或者华丽版
			{	
				
				//设备内存大于1G的使用不需要替换资源的版本			
	
				LoadProgress();
				assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "NoneedEffect.u3d"));
				yield return null;
				
				_assetBundleList.Add(assetBundle);
				_curCount++;
				
				AssetBundle noneedAssetBundles = assetBundle;
				
				LoadProgress();
				assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, false, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "Game" + Path.AltDirectorySeparatorChar + "GameGroupTrue.u3d"));
				yield return null;
				GameObject instantiateGameobject = Instantiate(assetBundle.Load("GameGroupTrue")) as GameObject;
				instantiateGameobject.transform.parent = transform;
				instantiateGameobject.transform.localPosition = Vector3.zero;
				instantiateGameobject.transform.localScale = Vector3.one;
				_assetBundleList.Add(assetBundle);
				_curCount++;
				
				GamePoolManager_42000116.Instance.AniZTP_XNPrefab = (noneedAssetBundles.Load("AniZtp_XN") as GameObject).transform;
				GamePoolManager_42000116.Instance.AniRailgun_XNPrefab = (noneedAssetBundles.Load("AniLaser_XN") as GameObject).transform;
				
				noneedAssetBundles = null;
				
				
				
				LoadProgress();
				assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "Coin_Fire.u3d"));
				yield return null;
				GamePoolManager_42000116.Instance.CoinTeXiaoPrefab = (assetBundle.Load("Coin_Fire") as GameObject).transform;
				_assetBundleList.Add(assetBundle);
				_curCount++;
				
				LoadProgress();
				assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "ZTPBig_Fire.u3d"));
				yield return null;
				GamePoolManager_42000116.Instance.ZTPBombPrefab = (assetBundle.Load("ZTPBig_Fire") as GameObject).transform;
				_assetBundleList.Add(assetBundle);
				_curCount++;
				
				
				LoadProgress();
				assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "FishDeadEffect.u3d"));
				yield return null;

				GamePoolManager_42000116.Instance.ShanDianBombTeXiaoPrefab= (assetBundle.Load("SDLS_Fire") as GameObject).transform;
				GamePoolManager_42000116.Instance.SDLS_Fire_0Prefab= (assetBundle.Load("SDLS_Fire_0") as GameObject).transform;
				GamePoolManager_42000116.Instance.ShanDianPrefab= (assetBundle.Load("SDLS_LD") as GameObject).transform;
				GamePoolManager_42000116.Instance.ShanDianQuanPrefab= (assetBundle.Load("SDLS_Quan") as GameObject).transform;
				GamePoolManager_42000116.Instance.WinBossAnimPrafab= (assetBundle.Load("Win_Boss_Animations") as GameObject).transform;
				GamePoolManager_42000116.Instance.XFY_VortexPrefab= (assetBundle.Load("XFY_Vortex") as GameObject).transform;
				
				GamePoolManager_42000116.Instance.ZDXBombAnimPrefab = (assetBundle.Load("ZDX_BombAnim") as GameObject).transform;				
				GamePoolManager_42000116.Instance.ZDXFirePrefab = (assetBundle.Load("ZDX_Fire") as GameObject).transform;
				
				_assetBundleList.Add(assetBundle);
				_curCount++;
				
			}




			LoadProgress();
			assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "FishA.u3d"));
			yield return null;
			FishManager_42000116.Instance.InitFishA(assetBundle);
			_assetBundleList.Add(assetBundle);
			_curCount++;
			
			LoadProgress();
			assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "FishB.u3d"));
			yield return null;
			FishManager_42000116.Instance.InitFishB(assetBundle);
			_assetBundleList.Add(assetBundle);
			_curCount++;
			
			LoadProgress();
			assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "FishC.u3d"));
			yield return null;
			FishManager_42000116.Instance.InitFishC(assetBundle);
			_assetBundleList.Add(assetBundle);
			_curCount++;
			
			LoadProgress();
			assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "FishD.u3d"));
			yield return null;
			FishManager_42000116.Instance.InitFishD(assetBundle);
			_assetBundleList.Add(assetBundle);
			_curCount++;
			
			LoadProgress();
			assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "FishE.u3d"));
			yield return null;
			FishManager_42000116.Instance.InitFishE(assetBundle);
			_assetBundleList.Add(assetBundle);
			_curCount++;
			
			LoadProgress();
			assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "FishF.u3d"));
			yield return null;
			FishManager_42000116.Instance.InitFishF(assetBundle);
			_assetBundleList.Add(assetBundle);
			_curCount++;

			LoadProgress();
			assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "FishG.u3d"));
			yield return null;
			FishManager_42000116.Instance.InitFishG(assetBundle);
			_assetBundleList.Add(assetBundle);
			_curCount++;
			
			LoadProgress();
			assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "FishHBoss.u3d"));
			yield return null;
			FishManager_42000116.Instance.InitFishHBoss(assetBundle);
			_assetBundleList.Add(assetBundle);
			_curCount++;



			
			LoadProgress();
			assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(42000116, true, Path.AltDirectorySeparatorChar + "Prefab" + Path.AltDirectorySeparatorChar + "Particles_UI.u3d"));
			yield return null;
			GameUIManager_42000116.Instance.InitCompetitionParticle(assetBundle);
			
			Debug.Log("加载资源完成..");

			GameManager_42000116.Instance.StartParseFishData();										
			GameManager_42000116.Instance.GameBase_StartListenData();


			GameManager_42000116.Instance.isAssetLoadComplete = true;
			
		}
		
		
		//提供其它控件调用，隐藏加载界面
		public void HideLoading()
		{
			FishGameLoadingBarManager.Instance.HideLoadingBar();
		}
		
		IEnumerator LoadBossFish(int fishId, float delay = 0, float delayLoad = 0)
		{	
			if(delay > 0)
			{
				yield return new WaitForSeconds(delay);
			}

			foreach (AssetBundle tmpAb in _bossFishAssetBundleList)
			{
				if (tmpAb)
				{
					tmpAb.Unload(true);					
				}
			}
			_bossFishAssetBundleList.Clear();


			FishManager_42000116.Instance.ClearBossFishAsset();
				
			if(delayLoad > 0)
			{
				yield return new WaitForSeconds(delayLoad);
			}
			
			if (_bossFishAssetIsLoadingDic.ContainsKey(fishId))
			{
				yield break;
			}
			_bossFishAssetIsLoadingDic.Add(fishId, true);
			
			//避免同步加载未完成,在异步加载过程中加载资源
			string tmpPath = string.Empty;
			if (fishId == 23 || fishId == 21 || fishId == 25)
			{
				// 第二种玩法自有boss资源
				tmpPath = "/Prefab/Fish" + fishId + ".u3d";
			}
			else
			{
				tmpPath = "/Prefab/Fish" + fishId + "_HW2.u3d";
			}
			
			AssetBundleCreateRequest tmpAssetRequest = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(42000116, true, tmpPath));
			yield return tmpAssetRequest;
			
			_bossFishAssetIsLoadingDic.Remove(fishId);
			
			//再次确认清理所有资源，防止同步资源是在异步加载过程中加载的资源
			foreach (AssetBundle tmpAb in _bossFishAssetBundleList)
			{
				if (tmpAb)
				{
					tmpAb.Unload(true);					
				}
			}
			_bossFishAssetBundleList.Clear();
			
			FishManager_42000116.Instance.ClearBossFishAsset();
			
			
			AssetBundle tmpFishAB = tmpAssetRequest.assetBundle;
			_bossFishAssetBundleList.Add(tmpFishAB);
			
			FishManager_42000116.Instance.InitBossFish(tmpFishAB, fishId);
		}

		//根据场景id加载boss鱼素材
		public void LoadBossFishByScene(int sceneId, bool isBoss, float delay = 0, float delayLoad = 0)
		{
			int tmpBossId = -1;
			if (isBoss)
			{
				switch (sceneId)
				{
					case 0:
					tmpBossId = 22;
					break;
					
					case 1:
					tmpBossId = 21;
					break;
	
					case 2:
					tmpBossId = 24;
					break;
					
					case 3:
					tmpBossId = 23;
					break;
		
				}
			}
			else
			{
				switch (sceneId)
				{
					case 0:
					case 2:
					tmpBossId = 20;
					break;
					
					case 1:
					case 3:
					tmpBossId = 25;
					break;
				}
			}
			if (tmpBossId == -1)
			{
				return;
			}

			StartCoroutine(LoadBossFish(tmpBossId, delay, delayLoad));
		}
		

		//动态加载进度
		void LoadProgress()
		{
			FishGameLoadingBarManager.Instance.UpdateProgress();
		}
		
		void OnDestroy()
		{
			for (int i = 0, imax = _assetBundleList.Count; i < imax; i++)
			{
				if (_assetBundleList[i])
				{
					_assetBundleList[i].Unload(true);
				}
			}
			_assetBundleList.Clear();
			
			foreach (AssetBundle tmpAb in _bossFishAssetBundleList)
			{
				if (tmpAb)
				{
					tmpAb.Unload(true);					
				}
			}
			_bossFishAssetBundleList.Clear();
			
			_instance = null;
		}
	}
}
