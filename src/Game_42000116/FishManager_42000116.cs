/*
 * Spawns, tracks and removes the fish objects of the game scene, and plays their death, payout and
 * chain effects from server messages. Prefabs are loaded into FishAssets by fish kind, and boss
 * textures and atlases are loaded into the two asset dictionaries. CreateFish and CreateBossFish
 * instantiate fish from trace messages and register them in FishList, keyed by server fish id.
 * HandleHitFish, HandleBombFish, JudgeShanDian and the destroy helpers look fish up there and
 * unregister them. Bomb and lightning kills are multi-step: CalculateBombFish sends the ids of
 * nearby fish to the server, and the answers come back through HandleBombFish or JudgeShanDian,
 * with lightning-chain state kept per seat between calls.
 */
using System.Collections.Generic;
using System.Net;
using Game_Fish;
using UnityEngine;
using System;
using System.Collections;
using Game_42000116;

namespace Game_42000116
{
	public class FishManager_42000116 : MonoBehaviour
	{
		//buyu1.0
		private UnityEngine.Object competition_fish;
		private UnityEngine.Object competition_little_boss_fish;
		private UnityEngine.Object competition_big_boss_fish;

		/// <summary>
		/// Boss animation frames, filled by InitBossFish only for kinds 21, 23 and 25; each entry
		/// holds alive and dead texture lists.
		/// </summary>
		private Dictionary<int, FishAssetData_42000116> _assetDic = new Dictionary<int, FishAssetData_42000116>();
		/// <summary>
		/// Atlases instantiated by InitBossFish for every other kind passed to it;
		/// RemoveBossFishAsset and ClearBossFishAsset destroy their GameObjects as well as dropping
		/// the entries.
		/// </summary>
		private Dictionary<int, UIAtlas> _atlasDic = new Dictionary<int, UIAtlas>();
		/// <summary>
		/// Every live, hittable fish keyed by server dwFishID; CreateFish adds to it, and
		/// DestroyFish, DestroyFishDonotDestroy and the kill handlers remove from it.
		/// </summary>
		public Dictionary<uint, Fish_42000116> FishList = new Dictionary<uint, Fish_42000116>();
		/// <summary>
		/// Prefab slot per fish kind, so a kind is used directly as the index; 32 slots cover kinds
		/// 0 to 31, and the Init methods below fill 1 to 30.
		/// </summary>
		private GameObject[] FishAssets = new GameObject[32];
		/// <summary>
		/// Counter behind GetFishLayer, starting at 30 and stepped by 2 on each read.
		/// </summary>
		private int _fishLayer = 30;
		/// <summary>
		/// Holds the last kind-25 boss message and its points until CreateBoss25 can run; its
		/// btFishKind is reset to 0 once the boss is built.
		/// </summary>
		private GameManager_42000116.FishDataBoss _fish25Data = new GameManager_42000116.FishDataBoss();

		/// <summary>
		/// Kind-07 trace data for the kind-25 boss; null until SetBoss25AttachFish07 arrives, and
		/// null again after CreateBoss25 consumes it.
		/// </summary>
		Dictionary<int, List<stDlxChildTracePoint>> _fish07DataDic = null;

		public bool IsAssetInitComplete;

		//boss鱼的时候，刷新的位置点
		private Vector3[] _trailPosArray = new Vector3[]
		{
			new Vector3(0, -112, 500),
			new Vector3(260, -90, 500),
			new Vector3(320, 0, 500),
			new Vector3(260, 90, 500),
			new Vector3(0, 112, 500),
			new Vector3(-260, 90, 500),
			new Vector3(-320, 0, 500),
			new Vector3(-260, -90, 500)
		};

		/// <summary>
		/// Start points for the kind-24 boss, chosen by btEndCannonIndex (0 to 2); x and y set the
		/// first move point, and z is used as the X Euler angle of the spawned fish.
		/// </summary>
		private Vector3[] _bornPosArray = new Vector3[]
		{
			new Vector3(-80, -66, 52),
			new Vector3(0, 125, 180),
			new Vector3(244, -88, -42)
		};


		//闪电鱼: each chain's state is kept by the shooter's seat, as two players' chains can run at once
		private Dictionary<int, List<Fish_42000116>> _shanDianFishList = new Dictionary<int, List<Fish_42000116>>();

		/// <summary>
		/// Ring effects created for each fish of a seat's lightning chain; they fade and are
		/// destroyed when the chain ends.
		/// </summary>
		private Dictionary<int, List<GameObject>> _shanDianQuanList = new Dictionary<int, List<GameObject>>();
		/// <summary>
		/// Local position of the most recent fish hit by a seat's chain; the next bolt starts here
		/// if that fish object is gone, and the final explosion is played here.
		/// </summary>
		private Dictionary<int, Vector3> _shanDianLastFishPos = new Dictionary<int, Vector3>();
		/// <summary>
		/// Player group that owns each seat's chain; CreateShanDianQuan and the chain's ending read
		/// it.
		/// </summary>
		private Dictionary<int, UIPlayerGroup_42000116> _shanDianPlayerGroup = new Dictionary<int, UIPlayerGroup_42000116>();
		/// <summary>
		/// Whether the cannon that started each seat's chain was type 2 or 3; it decides whether
		/// the chain's final payout goes to the stats score.
		/// </summary>
		private Dictionary<int, bool> _isStats = new Dictionary<int, bool>();


		//初始化boss鱼的资源
		public FishAssetData_42000116 GetAssetDataById(int fishId)
		{
			// A fish id that was never loaded leaves this null, and the method returns null.
			FishAssetData_42000116 fishAssetData = null;
			_assetDic.TryGetValue(fishId, out fishAssetData);
			// An entry whose first alive frame compares equal to null counts as unusable, so null
			// is returned instead of an entry with missing textures.
			if (fishAssetData != null && fishAssetData.aliveList != null && fishAssetData.aliveList.Count > 0 &&
			    fishAssetData.aliveList[0] == null)
			{
				return null;
			}
			else
			{
				return fishAssetData;
			}
		}

		/// <summary>
		/// Returns null when no atlas was loaded for the id.
		/// </summary>
		public UIAtlas GetAtalsDataById(int fishId)
		{
			UIAtlas atlas = null;
			_atlasDic.TryGetValue(fishId, out atlas);
			return atlas;
		}

		public void InitBossFish(AssetBundle assets, int fishId)
		{
			// Kinds 23, 21 and 25 get frame textures; any other kind gets an atlas from the
			// bundle's first GameObject.
			if (fishId == 23 || fishId == 21 || fishId == 25)
			{
				// Reloading a kind replaces its earlier frame lists rather than appending to them.
				if (_assetDic.ContainsKey(fishId))
				{
					_assetDic.Remove(fishId);
				}

				FishAssetData_42000116 fishAssetData = new FishAssetData_42000116();

				int nIndex = 1;
				while (true)
				{
					// Frames are numbered from 01 with two digits, e.g. kind 23 loads Fish2301,
					// Fish2302, and so on, and stops at the first number missing from the bundle.
					Texture av = assets.Load("Fish" + fishId + nIndex.ToString("00")) as Texture;
					if (av == null)
					{
						break;
					}
					else
					{
						fishAssetData.aliveList.Add(av);
						nIndex++;
					}
				}

				nIndex = 1;
				while (true)
				{
					// Dead frames follow the same numbering under the FishDead prefix.
					Texture av = assets.Load("FishDead" + fishId + nIndex.ToString("00")) as Texture;
					if (av == null)
					{
						break;
					}
					else
					{
						fishAssetData.deadList.Add(av);
						nIndex++;
					}
				}

				_assetDic.Add(fishId, fishAssetData);
			}
			else
			{
				// Only the first GameObject in the bundle is used. Dictionary.Add throws if the id
				// already has an atlas, so RemoveBossFishAsset must run before the same kind is
				// loaded again.
				UnityEngine.Object[] oAssets = assets.LoadAll();

				for (int i = 0, j = oAssets.Length; i < j; i++)
				{
					if (oAssets[i] is GameObject)
					{
						GameObject goAsset = (GameObject) Instantiate(oAssets[i]);
						// The atlas object is parented beside this manager, not under it.
						goAsset.transform.parent = transform.parent;
						_atlasDic.Add(fishId, goAsset.GetComponent<UIAtlas>());
						break;
					}
				}
			}
		}

		//boss过后移除该资源
		public void RemoveBossFishAsset(int fishId)
		{
			// Each dictionary is checked on its own, so ids that exist in only one of them, or in
			// neither, are handled.
			if (_assetDic.ContainsKey(fishId))
			{
				_assetDic.Remove(fishId);
			}

			if (_atlasDic.ContainsKey(fishId))
			{
				UIAtlas atlas = _atlasDic[fishId];
				_atlasDic.Remove(fishId);
				Destroy(atlas.gameObject);
			}
		}

		//删除场景时移除所有的boss鱼图片
		public void ClearBossFishAsset()
		{
			_assetDic.Clear();

			// The truth check skips atlases whose objects were already destroyed.
			foreach (UIAtlas uiAtlas in _atlasDic.Values)
			{
				if (uiAtlas)
				{
					Destroy(uiAtlas.gameObject);
				}
			}

			_atlasDic.Clear();
		}
		
		public Vector3 GetPosByIndex(int index)
		{
			// Clamps the index into the 8 trail points: -3 gives point 0 and 9 gives point 7.
			index = index < 0 ? 0 : index;
			index = index > 7 ? 7 : index;
			return _trailPosArray[index];
		}
		
		public void InitFishA(AssetBundle assetBundle)
		{
			// Each InitFish method fills its own slots, so the prefab bundles can be loaded in any
			// order; a slot whose asset is missing stays null, and CreateFish then fails for that
			// kind.
			FishAssets[1] = assetBundle.Load("Fish_01") as GameObject;
			FishAssets[2] = assetBundle.Load("Fish_02") as GameObject;

			FishAssets[13] = assetBundle.Load("Fish_13") as GameObject;
			FishAssets[14] = assetBundle.Load("Fish_14") as GameObject;

		}

		public void InitFishB(AssetBundle assetBundle)
		{
			FishAssets[3] = assetBundle.Load("Fish_03") as GameObject;
			FishAssets[5] = assetBundle.Load("Fish_05") as GameObject;

			FishAssets[9] = assetBundle.Load("Fish_09") as GameObject;
			FishAssets[12] = assetBundle.Load("Fish_12") as GameObject;

			FishAssets[15] = assetBundle.Load("Fish_15") as GameObject;

		}

		public void InitFishC(AssetBundle assetBundle)
		{
			FishAssets[4] = assetBundle.Load("Fish_04") as GameObject;
			FishAssets[6] = assetBundle.Load("Fish_06") as GameObject;
			FishAssets[7] = assetBundle.Load("Fish_07") as GameObject;

			FishAssets[16] = assetBundle.Load("Fish_16") as GameObject;

		}

		public void InitFishD(AssetBundle assetBundle)
		{
			FishAssets[8] = assetBundle.Load("Fish_08") as GameObject;
			FishAssets[10] = assetBundle.Load("Fish_10") as GameObject;
			FishAssets[11] = assetBundle.Load("Fish_11") as GameObject;

			FishAssets[17] = assetBundle.Load("Fish_17") as GameObject;
			// The single prefab used for every fish whose FishKindGroup2 is 98 outside the
			// competition scene.
			competition_fish = assetBundle.Load("Fish_17B") as GameObject;

		}

		public void InitFishE(AssetBundle assetBundle)
		{
			//24 （25） 26-30 32 三条龙 海龙王 椰子蟹 海葵 爱神鱼 黄金龙

			// 28 闪电鱼
			// 29 钻头炮
			// 30 铁王八

			for (int i = 24; i <= 30; i++)
			{
				// Slot 25 is skipped here because InitFishHBoss loads it.
				if (i == 25)
				{
					continue;
				}

				FishAssets[i] = assetBundle.Load("Fish_" + i) as GameObject;
			}
		}

		public void InitFishF(AssetBundle assetBundle)
		{
			FishAssets[18] = assetBundle.Load("Fish_18") as GameObject;
		}

		public void InitFishG(AssetBundle assetBundle)
		{
			FishAssets[19] = assetBundle.Load("Fish_19") as GameObject;
		}

		public void InitFishHBoss(AssetBundle assetBundle)
		{
			//20-25  角鱼王  怪蛙王  巨蝎王  金蟾王  海龙王  椰子蟹
			for (int i = 20; i <= 25; i++)
			{
				// Slot 24 is skipped here because InitFishE loads it; between the two methods,
				// slots 20 to 30 are all filled.
				if (i == 24)
				{
					continue;
				}

				FishAssets[i] = assetBundle.Load("Fish_" + i) as GameObject;
			}
		}

		/// <summary>
		/// Builds a boss from a server boss trace, with a special path for some kinds; kinds not
		/// listed in the switch are ignored.
		/// </summary>
		public void CreateBossFish(CMD_S_SPECIAL_BossFishTrace bossFish, List<Game_Fish.FishPoint> FishPointList)
		{
			switch (bossFish.btFishKind)
			{
				case 20:
					//角鱼王
					CMD_S_FishTrace fish20 = ConvertBossTraceToFishTrace(bossFish);
					// Kinds 20, 21, 28, 29 and 30 differ only in depth; their points are passed
					// through SetFishMovePointList before creation.
					CreateFish(fish20, GameManager_42000116.Instance.SetFishMovePointList(FishPointList), GetFishDepthByFishKind(20), true, true);
					break;
				case 21:
					//怪蛙王
					CMD_S_FishTrace fish21 = ConvertBossTraceToFishTrace(bossFish);
					CreateFish(fish21, GameManager_42000116.Instance.SetFishMovePointList(FishPointList), GetFishDepthByFishKind(21), true, true);
					break;
				case 22:
					//巨蝎王
					if (FishList.ContainsKey(bossFish.dwFishID))
					{
						// A kind-22 trace for a fish that already exists extends its path instead
						// of spawning a new one. The current last point takes the speed of the
						// first new point, and new points from index 1 on are appended.
						Fish22Move_42000116 fish22 = FishList[bossFish.dwFishID] as Fish22Move_42000116;
						fish22.FishPointList[fish22.FishPointList.Count - 1].MoveSpeed = FishPointList[0].MoveSpeed;
						for (int i = 1, j = FishPointList.Count; i < j; i++)
						{
							// For kind 22, MovePoint.x carries an index into the 8 trail points,
							// not a coordinate; e.g. x = 3 becomes (260, 90, 500).
							int index = (int) FishPointList[i].MovePoint.x;
							fish22.AddPosIndex(index);
							FishPointList[i].MovePoint = GetPosByIndex(index);
							fish22.FishPointList.Add(FishPointList[i]);
						}

						// Setting StopTime to 0 lets the extended fish resume moving on the new
						// points.
						fish22.StopTime = 0;
					}
					else
					{
						CMD_S_FishTrace fish22 = ConvertBossTraceToFishTrace(bossFish);
						List<int> posIndexList = new List<int>();
						for (int i = 0, j = FishPointList.Count; i < j; i++)
						{
							int index = (int) FishPointList[i].MovePoint.x;
							posIndexList.Add(index);
							FishPointList[i].MovePoint = GetPosByIndex(index);
						}

						// The fish is created without starting movement, because InitMoveData must
						// run only after the position indices are attached.
						Fish22Move_42000116 fishItem = CreateFish(fish22, FishPointList,
							GetFishDepthByFishKind(22), false, true) as Fish22Move_42000116;
						if (fishItem == null) break;
						fishItem.AddPosIndexList(posIndexList);
						fishItem.InitMoveData();
					}

					break;
				case 23:
					//金蟾王  
					CMD_S_FishTrace fish23 = ConvertBossTraceToFishTrace(bossFish);
					FishPoint bullet = new FishPoint();
					// The shooter's seat in btEndCannonIndex picks the player group the boss heads
					// toward.
					int dir = GameManager_42000116.Instance.GetFishPlayerDirection(bossFish.btEndCannonIndex);
					bullet.MovePoint = GameUIManager_42000116.Instance.PlayerGroups[dir].LocalTransCenterPos;
					// The second point is replaced by a final point at that player's cannon
					// centre, so FishPointList must hold at least two points.
					FishPointList.RemoveAt(1);
					FishPointList.Add(bullet);
					Fish_42000116 fishItem23 = CreateFish(fish23, FishPointList,
						GetFishDepthByFishKind(23), true, true);
					if (fishItem23 == null) break;
					fishItem23.gameObject.AddComponent<Fish23AttackGun_42000116>().InitData(bullet.MovePoint,
						GameUIManager_42000116.Instance.PlayerGroups[dir]);
					break;
				case 24:
					//海龙王  特殊处理，插入一个旋转时间，原地不动的目标点
					CMD_S_FishTrace fish24 = ConvertBossTraceToFishTrace(bossFish);
					// btEndCannonIndex must be 0 to 2 here, since it indexes _bornPosArray.
					Vector3 bornPos = _bornPosArray[(int) bossFish.btEndCannonIndex];
					FishPointList[0].MovePoint.x = bornPos.x;
					FishPointList[0].MovePoint.y = bornPos.y;
					// The long stop time at the first point keeps the boss in place while it
					// turns.
					FishPointList[0].StopTime = 600;
					Fish_42000116 fishItem24 = CreateFish(fish24, FishPointList, GetFishDepthByFishKind(24),
						true, true);
					fishItem24.transform.localEulerAngles = new Vector3(bornPos.z, 90, 0);
					fishItem24.gameObject.AddComponent<Fish24TargetControl_42000116>();
					break;
				case 25:
					//椰子蟹  关联所有的07
					_fish25Data.tempMsg = bossFish;
					_fish25Data.FishPoint = FishPointList;
					CreateBoss25();
					break;
				case 28:
					CMD_S_FishTrace fish28 = ConvertBossTraceToFishTrace(bossFish);
					CreateFish(fish28, GameManager_42000116.Instance.SetFishMovePointList(FishPointList),
						GetFishDepthByFishKind(bossFish.btFishKind), true, true);
					break;
				case 29:
					CMD_S_FishTrace fish29 = ConvertBossTraceToFishTrace(bossFish);
					CreateFish(fish29, GameManager_42000116.Instance.SetFishMovePointList(FishPointList), GetFishDepthByFishKind(bossFish.btFishKind),
						true, true);
					break;
				case 30:
					CMD_S_FishTrace fish30 = ConvertBossTraceToFishTrace(bossFish);
					CreateFish(fish30, GameManager_42000116.Instance.SetFishMovePointList(FishPointList), GetFishDepthByFishKind(bossFish.btFishKind),
						true, true);
					break;
			}
		}
		
		public void SetBoss25AttachFish07(Dictionary<int, List<stDlxChildTracePoint>> fish07DataDic)
		{
			_fish07DataDic = fish07DataDic;
			CreateBoss25();
		}
		//特殊 加载完 boss和托管的07时  创建boss25
		private void CreateBoss25()
		{
			// Runs only when both halves are present; the btFishKind check also stops a second
			// creation from the same message.
			if (_fish07DataDic == null || _fish25Data.tempMsg.btFishKind != 25)
			{
				return;
			}
			CMD_S_FishTrace fish25 = ConvertBossTraceToFishTrace(_fish25Data.tempMsg);
			Fish_42000116 fishItem25 = CreateFish(fish25, _fish25Data.FishPoint,
				GetFishDepthByFishKind(25), true, true);
			fishItem25.gameObject.AddComponent<Fish25CreateFish07_42000116>().InitData(_fish07DataDic);
			// Both halves are consumed, so the next kind-25 boss waits for a fresh pair.
			_fish07DataDic = null;
			_fish25Data.tempMsg.btFishKind = 0;

		}

		/// <summary>
		/// 创建鱼，核心创建方法
		/// </summary>
		/// <param name="fishData">Fish data.</param>
		/// <param name="pointsList">Points list.</param>
		/// <param name="depth">Depth.</param>
		/// <param name="isInitMove">If set to <c>true</c> is init move.</param>
		/// <param name="isAddToFishList">If set to <c>true</c> is add to fish list.</param>
		public Fish_42000116 CreateFish(CMD_S_FishTrace fishData, List<FishPoint> pointsList,
			int depth, bool isInitMove, bool isAddToFishList, bool isYuZhen = false, bool _is_clone = false)
		{
			// During settlement only formation fish (isYuZhen) are created. Before config data
			// arrives nothing is created, and null is returned in both cases.
			if (GameManager_42000116.Instance.CurrentGameState == GameState_42000116.GameState_Jiesuan && !isYuZhen)
			{
				return null;
			}
			if (!GameManager_42000116.Instance.HasReceiveConfigData)
			{
				return null;
			}

			// A non-clone fish with FishKindGroup2 98 is refused in the competition scene and
			// whenever one already exists, so at most one such fish is registered at a time.
			if (fishData.FishKindGroup2 == 98 && !_is_clone)
			{
				if (GameUIManager_42000116.Instance.ChangeSceneOverState == GameState_42000116.GameState_FishCompetition)
				{
					return null;
				}
				
				List<Fish_42000116> allFishList = new List<Fish_42000116>(FishList.Values);
				Fish_42000116 fishItem28 = allFishList.Find(fish => { return fish.FishData.FishKindGroup2 == 98; });
				if (fishItem28 != null)
				{
					return null;
				}
			}

			GameObject goFish;
			Vector3 scale = Vector3.one;
			try
			{
				//buyu1.0鱼需要放大
				if (GameUIManager_42000116.Instance.ChangeSceneOverState == GameState_42000116.GameState_FishCompetition)
				{
					//暴风、沙漠之王特殊体型
					if(fishData.FishKindGroup2 == 99)
						scale = Vector3.one * 1f;
					else if (fishData.FishKindGroup2 == 100)
						scale = Vector3.one * 1.0f;
					else
						scale = Vector3.one * 0.4f; 
					// In the competition scene the collider is widened to offset the shrink. For
					// example, a box 200 wide at scale 0.4 becomes 200 / 0.4 + 1000 = 1500 wide.
					goFish = Instantiate(FishAssets[fishData.btFishKind]) as GameObject;
					Vector3 nowsize = goFish.GetComponent<BoxCollider>().size;
					goFish.GetComponent<BoxCollider>().size = new Vector3(nowsize.x / scale.x + 1000,nowsize.y,nowsize.z);
				}
				else if (fishData.FishKindGroup2 == 98)//buyu1.0 传送鱼（无论哪种版本都只有一种样式）
					goFish = Instantiate(competition_fish) as GameObject;
				else//buyu3.0
					goFish = Instantiate(FishAssets[fishData.btFishKind]) as GameObject;
			}
			catch (System.Exception e)
			{
				// A kind outside the slot array, or a slot that was never loaded, makes the
				// instantiate throw; the error is logged and null is returned, so no half-built
				// fish is registered.
				Debug.LogError("创建鱼出错,ID：" + fishData.btFishKind);
				Debug.LogError(e.Message);
				return null;
			}
            

			// Registered fish passed depth 0 take the depth of their kind from
			// GetFishDepthByFishKind.
			if (isAddToFishList && depth == 0)
			{
				depth = GetFishDepthByFishKind(fishData.btFishKind);
			}

			// 在场景中创建出来 
			goFish.transform.parent = GameUIManager_42000116.Instance.Parent_Fish;
			goFish.layer = LayerMask.NameToLayer("Fish");
			// The first path point is the spawn position, so pointsList must not be empty.
			goFish.transform.localPosition = pointsList[0].MovePoint;
			goFish.transform.localScale = scale;

			goFish.name = "Fish_" + fishData.btFishKind + "_" + fishData.dwFishID;

			Fish_42000116 fish = goFish.GetComponent<Fish_42000116>();
			fish.FishPointList = pointsList;
			fish.FishData = fishData;
			fish.isYuZhenYu = isYuZhen;
			// Kinds 26 and 27 carry a smaller fish of kind FishKindGroup1 inside their sprite. The
			// outer fish sits one depth above the inner one, whose depth is taken from the group
			// kind.
			if (fishData.btFishKind == 26 || fishData.btFishKind == 27)
			{
				depth = GetFishDepthByFishKind(fishData.FishKindGroup1) + 1;
				fish.GroupFish = CreateGroupFish(fishData.FishKindGroup1, fish.UISprite_Fish.transform, true, depth - 1);
				if (fish.GroupFish)
				{
					if (fishData.btFishKind == 26)
					{
						// Kind 26 scales its sprite by the inner fish's FishScaleVar1 and kind 27
						// by FishScaleVar2; e.g. a 100 by 80 sprite with rate 1.5 becomes 150 by
						// 120. The collider's depth and height scale with it, and its width is
						// fixed at 4000.
						float fScaleRate = fish.GroupFish.FishScaleVar1;
						fish.UISprite_Fish.width = (int)(fish.UISprite_Fish.width * fScaleRate);
						fish.UISprite_Fish.height = (int)(fish.UISprite_Fish.height * fScaleRate);
						var bc = fish.GetComponent<BoxCollider>();
						bc.size = new Vector3(4000, bc.size.y * fScaleRate, bc.size.z * fScaleRate);
					}
					else if (fishData.btFishKind == 27)
					{
						float fScaleRate = fish.GroupFish.FishScaleVar2;
						fish.UISprite_Fish.width = (int)(fish.UISprite_Fish.width * fScaleRate);
						fish.UISprite_Fish.height = (int)(fish.UISprite_Fish.height * fScaleRate);
						var bc = fish.GetComponent<BoxCollider>();
						bc.size = new Vector3(4000, bc.size.y * fScaleRate, bc.size.z * fScaleRate);
					}
				}
			}

			fish.SetFishDepth(depth);

			if (isInitMove)
			{
				fish.InitMoveData();
			}

			//isAddToFishList可以添加到总鱼列表，如果不加到列表，需要手动销毁或者执行自动删除的脚本
			if (isAddToFishList)
			{
				// A repeated server id replaces the older fish: DestroyFish removes the old entry
				// first, so Add does not throw on a duplicate key.
				if (FishList.ContainsKey(fish.FishData.dwFishID))
				{
					DestroyFish(FishList[fish.FishData.dwFishID], 0);
				}

				FishList.Add(fish.FishData.dwFishID, fish);
			}
            
			return fish;
		}

		private Fish_42000116 CreateGroupFish(byte groupKind, Transform parentTrans, bool isRed, int depth)
		{
			// Returns null when the group kind's prefab slot is empty; CreateFish then skips the
			// resize.
			if (FishAssets[groupKind])
			{
				GameObject goFish = (GameObject) Instantiate(FishAssets[groupKind]);
				goFish.transform.parent = parentTrans;
				goFish.transform.localPosition = Vector3.zero;
				goFish.transform.localScale = Vector3.one;
				// The inner fish gets no collider and a disabled Fish component, so it cannot be
				// hit or move on its own; it moves only with its parent.
				goFish.GetComponent<Collider>().enabled = false;
				Fish_42000116 fish = goFish.GetComponent<Fish_42000116>();
				fish.SetFishDepth(depth);
				fish.enabled = false;
				return fish;
			}

			return null;
		}
        
		// Update is called once per frame
		void Update()
		{

		}

		/// <summary>
		/// 销毁鱼对象
		/// </summary>
		/// <param name="fishItem">Fish item.</param>
		public void DestroyFish(Fish_42000116 fishItem, float time = 0)
		{
			// Marks the fish dead and stops it before unregistering, so coroutines that still hold
			// it see it as finished. A null or destroyed fish is ignored.
			if (fishItem)
			{
				fishItem.IsCanMove = false;
				fishItem.FishStopID = 0;
				fishItem.IsDead = true;
				FishList.Remove(fishItem.FishData.dwFishID);
				// If the local player had this fish locked, the lock is released on the server.
				if (fishItem.Equals(GameUIManager_42000116.Instance.MyPlayerGroup.FollowTargetFish))
				{
					GameUIManager_42000116.Instance.Send_LockFish(false, fishItem.FishData.dwFishID);
				}

				if (time > 0)
				{
					Destroy(fishItem.gameObject, time);
				}
				else
				{
					Destroy(fishItem.gameObject);
				}
			}
		}
		
		/// <summary>
		/// Same unregistering as DestroyFish, but the object stays in the scene; the lightning
		/// chain keeps such fish visible until its payout.
		/// </summary>
		public void DestroyFishDonotDestroy(Fish_42000116 fishItem)
		{
			if (fishItem)
			{
				fishItem.IsCanMove = false;
				fishItem.FishStopID = 0;
				fishItem.IsDead = true;
				FishList.Remove(fishItem.FishData.dwFishID);
				if (fishItem.Equals(GameUIManager_42000116.Instance.MyPlayerGroup.FollowTargetFish))
				{
					GameUIManager_42000116.Instance.Send_LockFish(false, fishItem.FishData.dwFishID);
				}
			}
		}

		//处理击中鱼的消息
		public void HandleHitFish(CMD_S_HitFish hitFishMsg, List<HitSubFishItem> hitFishItemList)
		{
			// Hits are ignored until both config and scene data have arrived, and when the
			// shooter's seat has no valid direction.
			if (!GameManager_42000116.Instance.HasReceiveConfigData || !GameManager_42000116.Instance.HasReceiveSenceData)
			{
				return;
			}
			
			int dir = GameManager_42000116.Instance.GetFishPlayerDirection(hitFishMsg.wChairID);
			if (!GameManager_42000116.Instance.IsValidDirection(dir))
			{
				return;
			}
			UIPlayerGroup_42000116 playerGroup = GameUIManager_42000116.Instance.PlayerGroups[dir];

			bool isMine_1 = hitFishMsg.wChairID == GameManager_42000116.Instance.MyUserInfo.iDeskStation;
			// Cannon types 2 and 3 count as stats cannons; their wins are added to the stats
			// score.
			bool isStats_1 = hitFishMsg.btCurCannonType == 2 || hitFishMsg.btCurCannonType == 3;
			
			// byCannonLevelIndex indexes the configured cannon values and gives the gun rate used
			// for every score division below.
			var gunRate = GameManager_42000116.Instance.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];

			Fish_42000116 fishItem = null;
			if (FishList.TryGetValue(hitFishMsg.dwFishID, out fishItem))
			{
				
				//boss 鱼
				byte fishKind = hitFishMsg.btFishKind;

				//普通的鱼
				if (hitFishMsg.btFishKind <= 19)
				{
 
					float deadTime = 2;
					fishItem.PlayDeadAnimation();
					
					fishItem.ShowGoldNum(hitFishMsg.iFishScore, -1,false, isMine_1, gunRate);
					Vector3 originPos = fishItem.GetFishLocalPosition();

					if (fishKind <= 13)
					{
					}
					else if (fishKind >= 14 && fishKind <= 18)
					{
						// Kinds 14 to 18 stay on screen for 6 seconds and fly to the player's tip
						// position. All but 16 and 18 spin, and 16 is drawn at twice its size.
						deadTime = 6;
						if (fishKind != 16 && fishKind != 18)
						{
							fishItem.AddTweenRotation();
						}

						if (fishKind == 16)
						{
							fishItem.transform.localScale = new Vector3(2, 2, 2);
						}

						originPos = playerGroup.tipEffectControl.GetPosByType(1);
						fishItem.AddTweenPosition(new Vector3(originPos.x, originPos.y, transform.localPosition.z), 3, isMine_1);
					}
					else if (fishKind == 19)
					{
						// Kind 19 stays for 5 seconds. It waits 1 second, then flies for 1.8
						// seconds, with a tip effect and a screen shake.
						deadTime = 5;
						originPos = playerGroup.tipEffectControl.GetPosByType(1);
						var tw = fishItem.AddTweenPosition(new Vector3(originPos.x, originPos.y, transform.localPosition.z), 1.8f);
						tw.delay = 1;
						fishItem.DepthUpGun();
						playerGroup.tipEffectControl.PlayTipEffectByType(1);
						GameUIManager_42000116.Instance.ShakeControl.Shake();
					}

					MoneyPoint pt = new MoneyPoint();
					pt.FishPos = originPos;
					pt.TargetPos = playerGroup.Trans_Center.position;
					// Integer division gives the fish's multiple, e.g. a score of 1200 at gun rate
					// 100 gives 12.
					pt.FishBeilv = hitFishMsg.iFishScore / gunRate;
					StartCoroutine(CreateMoneyGold(pt, deadTime, isMine_1));

					DestroyFish(fishItem, deadTime);
					
					if (isMine_1)
					{
						StartCoroutine(DelayChangeMoneyOrStats(deadTime, playerGroup, hitFishMsg.iFishScore, isStats_1));
						// Automatic score refresh is paused 5 seconds longer than the death
						// animation, so the display is not updated before the coins land.
						GameUIManager_42000116.Instance.DisableAutoUpdateScore(deadTime + 5);
					}
				}
				else
				{
					switch (fishKind)
					{
						case 20:
						case 21:
						case 22:
						case 23:
						case 24:
						case 25:
							MoneyPoint pt = new MoneyPoint();
							pt.TargetPos = playerGroup.Trans_Center.position;
							pt.FishBeilv = hitFishMsg.iFishScore / gunRate;
							StartCoroutine(FishBossDeadHandler(fishItem, playerGroup, hitFishMsg.iFishScore, pt, gunRate, isMine_1, isStats_1));
							
							if (isMine_1)
							{
								GameUIManager_42000116.Instance.DisableAutoUpdateScore(15f);
							}
							break;
						case 26:
							//炸弹鱼死亡，需要服务器下一个点
							CalculateBombFish(hitFishMsg.dwFishID, 26, fishItem.FishData.FishKindGroup1);
							return;
						case 27:
							//增加鱼的闪电特效
							playerGroup.tipEffectControl.ShowSDLSDeadEffectTip(gunRate);
							StartCoroutine(PlayShanDianAnim(playerGroup, fishItem, hitFishMsg.iFishScore, isStats_1));
							return;
						case 29:
							Vector3 ztpFishPos = fishItem.GetFishLocalPosition();
							// Kinds 29 and 30 turn the kill into a special cannon for the shooter.
							// For the local player, shooting and rate changes are disabled, and
							// kind 30 also disables fish locking.
							StartCoroutine(CreateSpecialGun(0, dir, playerGroup, ztpFishPos, GamePoolManager_42000116.Instance.ZTPIconPrefab, 3, gunRate));
							DestroyFish(fishItem);
							if (isMine_1)
							{
								GameUIManager_42000116.Instance.DisableShotGun();
								GameUIManager_42000116.Instance.DisableChangeGunRate();
							}
							break;
						case 30:
							Vector3 railgunFishPos = fishItem.GetFishLocalPosition();
							StartCoroutine(CreateSpecialGun(0, dir, playerGroup, railgunFishPos, GamePoolManager_42000116.Instance.RailgunIconPrefab, 4, gunRate));
							DestroyFish(fishItem);
							if (isMine_1)
							{
								GameUIManager_42000116.Instance.DisableShotGun();
								GameUIManager_42000116.Instance.DisableChangeGunRate();
								GameUIManager_42000116.Instance.DisableCanUseLockFish();
							}
							break;
						case 99:
							// Kind 99 is handled only when the hit fish is a kind-26 fish; any
							// other fish gets no death effect here.
							if(fishItem.FishData.btFishKind == 26)
							{
								playtexiao(GamePoolManager_42000116.Instance.CoinTeXiaoPrefab,fishItem.GetFishLocalPosition());
								playerGroup.tipEffectControl.ShowXFYDeadEffectTip(gunRate, hitFishMsg.iFishScore,fishItem.FishData.FishKindGroup1);
								// The score is the gun rate times the base multiple of the group
								// kind, found at index kind - 1; e.g. rate 100 and multiple 20
								// give 2000.
								int fish26Beilv = GameManager_42000116.Instance.ConfigData.fishTypeBaseMul[fishItem.FishData.FishKindGroup1-1].nBaseMultiple;
								int score = gunRate * fish26Beilv;
								StartCoroutine(PlayXuanFengAnim(playerGroup, fishItem, hitFishItemList, score));
								
								if (isMine_1)
								{
									StartCoroutine(DelayChangeMoneyOrStats(6.5f, playerGroup, hitFishMsg.iFishScore, isStats_1));
									GameUIManager_42000116.Instance.DisableAutoUpdateScore(12f);
								}
							}
							
							
							break;
					}
				}


				if (isMine_1)
				{
					AudioManager_42000116.Instance.PlayHitFishById(fishItem.FishData.btFishKind);
				}
			}
			else if (hitFishMsg.btFishKind == 29)
			{
				StartCoroutine(CreateSpecialGun(0, dir, playerGroup, Vector3.zero, GamePoolManager_42000116.Instance.ZTPIconPrefab, 3, gunRate));
				if (isMine_1)
				{
					GameUIManager_42000116.Instance.DisableShotGun();
					GameUIManager_42000116.Instance.DisableChangeGunRate();
				}
			}
			else if (hitFishMsg.btFishKind == 30)
			{
				StartCoroutine(CreateSpecialGun(0, dir, playerGroup, Vector3.zero, GamePoolManager_42000116.Instance.RailgunIconPrefab, 4, gunRate));
				if (isMine_1)
				{
					GameUIManager_42000116.Instance.DisableShotGun();
					GameUIManager_42000116.Instance.DisableChangeGunRate();
				}
			}


			// Prop mark 1 shows an effect and, for the local player, locks the gun and score
			// refresh; prop mark 2 shows a multiplier icon from the fish, or from the origin if no
			// fish was found.
			if (hitFishMsg.btPropMark == 1)
			{
				playerGroup.ShowLYFBEffect(gunRate);
				//可能死亡
				if (hitFishMsg.wChairID == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
				{
					GameUIManager_42000116.Instance.DisableShotGun();
					GameUIManager_42000116.Instance.DisableChangeGunRate();
					GameUIManager_42000116.Instance.DisableAutoUpdateScore(50);
				}
			}
			else if (hitFishMsg.btPropMark == 2)
			{
				Vector3 startPos = Vector3.zero;
				if (fishItem)
				{
					startPos = fishItem.transform.position;
				}
				StartCoroutine(playerGroup.ShowLYFBAddBeiLvIconAnim(startPos));
			}

			// Other players' stats scores are updated right away; the local player's is updated
			// through DelayChangeMoneyOrStats on the normal-fish path.
			if (!isMine_1 && isStats_1)
			{
				playerGroup.ChangeStatsScore(hitFishMsg.iFishScore, true);
			}
		}

		
		public void ChangeMineMoney(int money)
		{
			
		}

		
		//26跟随特效播放完毕后，展示分数   将动画挂在玩家组件上
		private System.Collections.IEnumerator DelayChangeMoneyOrStats(float delay, UIPlayerGroup_42000116 playerGroup, int score, bool isStats)
		{
			if (isStats)
			{
				playerGroup.ChangeStatsScore(score, true);
			}
			yield return new WaitForSeconds(delay);
			
		}

		/// <summary>
		/// Plays a boss death in timed steps: a short death pose, coin bursts at the boss's marker
		/// points, then the win effect, and finally the fish is destroyed.
		/// </summary>
		private IEnumerator FishBossDeadHandler(Fish_42000116 fishItem, UIPlayerGroup_42000116 playerGroup, int score, MoneyPoint moneyPoint, int gunRate, bool isMine, bool isStats)
		{
			if (fishItem.FishData.btFishKind == 22)
			{
				// Kind 22 plays its own death animation. Other bosses stop their frame animation
				// and start their position tween, and kind 24 also hides its target marker.
				fishItem.UISprite_Fish.GetComponent<FishAnim_42000116>().PlayAnim(0, false);
				fishItem.IsDead = true;
				yield return new WaitForSeconds(0.8f);
			}
			else
			{
				fishItem.UISprite_Fish.GetComponent<FishAnim_42000116>().enabled = false;
				fishItem.UISprite_Fish.GetComponent<TweenPosition>().enabled = true;
				fishItem.IsDead = true;
				if (fishItem.FishData.btFishKind == 24)
				{
					fishItem.GetComponent<Fish24TargetControl_42000116>().HideTarget();
				}
				yield return new WaitForSeconds(0.5f);
			}
			
			GameUIManager_42000116.Instance.ShakeControl.Shake();
			// The boss prefab's second child holds the coin burst points, so every boss prefab
			// handled here needs at least two children.
			Transform posParent = fishItem.transform.GetChild(1);
			int childCount = posParent.childCount;
			for (int i = 0; i < childCount; i ++)
			{
				var coinPos = GameUIManager_42000116.Instance.Parent_FirstUI.InverseTransformPoint(posParent.GetChild(i).position);
				playtexiao(GamePoolManager_42000116.Instance.CoinTeXiaoPrefab, coinPos);
			}
			fishItem.gameObject.SetActive(false);
			
			yield return new WaitForSeconds(0.2f);
			Transform effectTip = playerGroup.tipEffectControl.ShowBossDeadEffectTip(fishItem.FishData.btFishKind);
			var effect = Instantiate(GamePoolManager_42000116.Instance.WinBossAnimPrafab) as Transform;
		
			effect.parent = GameUIManager_42000116.Instance.Parent_GameUI;
			effect.localPosition = GameUIManager_42000116.Instance.Parent_GameUI.InverseTransformPoint(fishItem.transform.position);
			effect.localScale = Vector3.one;
			// Player groups with index 2 or more get the win effect turned 180 degrees.
			if (playerGroup.index >= 2)
			{
				effect.localEulerAngles = new Vector3(0, 0, 180);
			}

			Vector3 targetPos = playerGroup.tipEffectControl.GetPosByType(4);
			BOSSDeadEffect_42000116 deadEffect = effect.GetComponent<BOSSDeadEffect_42000116>();
			deadEffect.Show(fishItem.FishData.btFishKind, score, targetPos, effectTip, moneyPoint,gunRate, isMine, isStats);
			// DestroyFish runs after SetActive(false); it still unregisters the fish and releases
			// any lock.
			DestroyFish(fishItem, 0);
		}
		
		//钻头炮  铁王八
		private IEnumerator CreateSpecialGun(float waitTime, int direction, UIPlayerGroup_42000116 playerGroup, Vector3 fishPos, Transform GunIcon, int gunStatus, int gunRate)
		{
			// Moves the special cannon icon from the fish up, back down, and then to the shooter's
			// cannon, where the gun status changes.
			yield return new WaitForSeconds(waitTime);
			Transform icon = Instantiate(GunIcon) as Transform;
			icon.parent = GameUIManager_42000116.Instance.Parent_GameUI;
			icon.localPosition = new Vector3(fishPos.x, fishPos.y, -1800);
			icon.localScale = icon.GetComponent<TweenScale>().from;
			// Directions 3 and up are treated as the far side: the icon is flipped and its
			// vertical moves are reversed.
			bool isReversal = direction >= 3;
            
			//上升      
			if (isReversal)
			{
				icon.Rotate(new Vector3(180, 0, 0));
			}
            
			//朝上移动
			float speed = 1000;
			float acc = 3333f;
			// Rising speed falls from 1000 at 3333 per second, so the rise lasts about 0.3 s and
			// covers about 150 units. The fall then speeds up until it reaches 900, lasting about
			// 0.27 s and covering about 121 units.
			while (speed > 0)
			{
				icon.localPosition += new Vector3(0, Time.deltaTime * speed * (isReversal ? -1 : 1), 0);
				speed -= acc * Time.deltaTime;
				yield return null;
			}
			//向下
			while (speed < 900)
			{
				icon.localPosition -= new Vector3(0, Time.deltaTime * speed * (isReversal ? -1 : 1), 0);
				speed += acc * Time.deltaTime;
				yield return null;
			}
            
			yield return new WaitForSeconds(0.5f);
			//飞向炮台
			TweenPosition tp = icon.GetComponent<TweenPosition>();
			tp.from = icon.localPosition;
			Vector3 targetPos = GameUIManager_42000116.Instance.Parent_GameUI.transform.InverseTransformPoint(playerGroup.Trans_Center.position);
			tp.to = new Vector3(targetPos.x, targetPos.y, -1800);
			tp.enabled = true;
			icon.GetComponent<TweenScale>().enabled = true;
			// The icon is destroyed when its tween ends, and the gun status and tip use the same
			// duration, so all three finish together.
			Destroy(icon.gameObject ,tp.duration);
            
			playerGroup.ChangeGunStatusDelay(gunStatus, tp.duration);
            
			if (gunStatus == 3)
			{
				playerGroup.tipEffectControl.StartCoroutine(playerGroup.tipEffectControl.ShowZTPDeadEffectTip(tp.duration, gunRate));
			}
			else if (gunStatus == 4)
			{
				playerGroup.tipEffectControl.StartCoroutine(playerGroup.tipEffectControl.ShowRailgunDeadEffectTip(tp.duration, gunRate));
			}
		}

		//旋风鱼结算特效逻辑
		private IEnumerator PlayXuanFengAnim(UIPlayerGroup_42000116 playerGroup, Fish_42000116 fishItem,
			List<HitSubFishItem> hitFishItemList, int score)
		{
			// Hides the kind-26 fish and pulls it and every sub-fish toward the tip position, then
			// pays each out after 2.3 seconds. Sub-fish no longer in FishList are skipped.
			fishItem.UISprite_Fish.enabled = false;
			fishItem.IsCanMove = false;
			fishItem.PlayDeadAnimation();
			fishItem.AddTweenRotation();
			Vector3 targetPos = playerGroup.tipEffectControl.GetPosByType(2);
			fishItem.AddTweenPosition(new Vector3(targetPos.x, targetPos.y, transform.localPosition.z), 2);
			fishItem.DepthUpGun();
			
			Fish_42000116 tmpFish = null;
			int count = hitFishItemList.Count;
			for (int i = 0; i < count; i ++)
			{
				if (FishList.TryGetValue(hitFishItemList[i].dwFishID, out tmpFish))
				{
					tmpFish.IsCanMove = false;
					tmpFish.PlayDeadAnimation();
					tmpFish.AddTweenRotation();
					targetPos = playerGroup.tipEffectControl.GetPosByType(2);
					// Random.Range with ints excludes the maximum, so the offset runs from -19 to
					// 20. The same offset is applied to x and y, so fish scatter along a diagonal.
					float tmpOffset = 20 - UnityEngine.Random.Range(0, 40);
					tmpFish.AddTweenPosition(new Vector3(targetPos.x + tmpOffset, targetPos.y + tmpOffset, transform.localPosition.z), 2);
					tmpFish.DepthUpGun();
				}
			}
			yield return new WaitForSeconds(2.3f);
			bool isMine = playerGroup.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation;
			float deadTime = 2;
			fishItem.ShowGoldNum(score, fishItem.FishData.FishKindGroup1, true,false, 1000);
			DestroyFish(fishItem, deadTime);
			MoneyPoint pt = new MoneyPoint();
			pt.FishPos = fishItem.GetFishLocalPosition();
			pt.TargetPos = playerGroup.Trans_Center.position;
			// The outer fish pays by its group kind's base multiple, while each sub-fish pays by
			// its own kind's.
			pt.FishBeilv = GameManager_42000116.Instance.ConfigData.fishTypeBaseMul[fishItem.FishData.FishKindGroup1 - 1].nBaseMultiple;
			StartCoroutine(CreateMoneyGold(pt, deadTime, isMine));
			for (int i = 0; i < count; i ++)
			{
				if (FishList.TryGetValue(hitFishItemList[i].dwFishID, out tmpFish))
				{
					tmpFish.ShowGoldNum(score, -1, true, false, 1000);
					DestroyFish(tmpFish, deadTime);
					pt = new MoneyPoint();
					pt.FishPos = tmpFish.GetFishLocalPosition();
					pt.TargetPos = playerGroup.Trans_Center.position;
					pt.FishBeilv = GameManager_42000116.Instance.ConfigData.fishTypeBaseMul[tmpFish.FishData.btFishKind - 1].nBaseMultiple;
					StartCoroutine(CreateMoneyGold(pt, deadTime, isMine));
				}
			}
		}
		
		
		//闪电鱼死亡特效
		private IEnumerator PlayShanDianAnim(UIPlayerGroup_42000116 playerGroup, Fish_42000116 fishItem, int score, bool isStats)
		{
			// New lists are made for every lightning kill, under the shooter's seat, so another
			// player's chain that is still running keeps its own.
			int seat = playerGroup.UserInfo.iDeskStation;
			// Starting a chain drops any earlier chain state for this seat.
			_shanDianFishList[seat] = new List<Fish_42000116>();
			_shanDianQuanList[seat] = new List<GameObject>();
			_shanDianPlayerGroup[seat] = playerGroup;
			_isStats[seat] = isStats;

			//初始化特效
			
			CreateShanDian(GameUIManager_42000116.Instance.Parent_FirstUI.transform.InverseTransformPoint(playerGroup.Trans_Center.position), fishItem.GetFishLocalPosition());
			//初始鱼不可见
			fishItem.UISprite_Fish.enabled = false;
			DestroyFishDonotDestroy(fishItem);

			//数据初始化鱼还是存在的，创建对象，不创建脚本
			fishItem.FishData.btFishKind = fishItem.FishData.FishKindGroup1;
			fishItem.FishData.iBaseMul = score; 
			// The fish is no longer in FishList, so this timer removes it after 25 seconds if the
			// chain never ends.
			fishItem.gameObject.AddComponent<AutoDestory_42000116>().delayTime = 25;
			_shanDianFishList[seat].Add(fishItem);
			
			_shanDianQuanList[seat].Add(CreateShanDianQuan(seat, fishItem));

			yield return new WaitForSeconds(0.8f);

			//查找下一个节点
			if (playerGroup.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
			{
				CalculateBombFish(fishItem.FishData.dwFishID, 27, 27);
			}

		}

		// 处理闪电鱼 的协议
		public IEnumerator JudgeShanDian(CMD_S_SDLS_CaptureFishNotify shanDianData)
		{
			// Any btIsEnd other than 1 adds one more link; 1 finishes the chain, pays out every
			// stored fish and resets the chain state of the shooter's seat.
			int seat = shanDianData.btChairID;
			if (shanDianData.btIsEnd != 1)
			{
				Fish_42000116 fishItem = null;
				if (FishList.TryGetValue(shanDianData.dwFishID, out fishItem))
				{
					// The stored last position needs an earlier ring for this seat; if the
					// previous fish object has been destroyed, the bolt starts from that position.
					Vector3 pos = _shanDianLastFishPos[seat];
					Fish_42000116 lastFish = _shanDianFishList[seat][_shanDianFishList[seat].Count - 1];
					if (lastFish)
					{
						pos = lastFish.GetFishLocalPosition();
					}
					
					CreateShanDian(pos, fishItem.GetFishLocalPosition());
					// The linked fish is unregistered but kept visible; its score is stored for
					// the final payout.
					DestroyFishDonotDestroy(fishItem);

					//初始化数据
					fishItem.FishData.iBaseMul = shanDianData.iFishScore;
					fishItem.gameObject.AddComponent<AutoDestory_42000116>().delayTime = 25;
					_shanDianFishList[seat].Add(fishItem);
					_shanDianQuanList[seat].Add(CreateShanDianQuan(seat, fishItem));
					yield return new WaitForSeconds(0.8f);

				}
				
				
				// The next request is sent even when the linked fish was not found locally, always
				// using the chain's first fish id.
				if (shanDianData.btChairID == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
				{
					CalculateBombFish(_shanDianFishList[seat][0].FishData.dwFishID, 27, 27);
				}
			}
			else
			{
				// On the end message, rings fade over 0.5 seconds and are destroyed after 1
				// second. Every chained fish that still exists shows its score and is destroyed
				// after 2 seconds.
				playtexiao(GamePoolManager_42000116.Instance.ShanDianBombTeXiaoPrefab, _shanDianLastFishPos[seat]);
				for (int i = 0, j = _shanDianQuanList[seat].Count; i < j; i++)
				{
					_shanDianQuanList[seat][i].GetComponent<TweenAlpha>().enabled = true;
					Destroy(_shanDianQuanList[seat][i], 1);
					
				}

				bool isMine = _shanDianPlayerGroup[seat].UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation;
				float deadTime = 2;
				for (int i = 0, j = _shanDianFishList[seat].Count; i < j; i++)
				{
					//展示特效
					Fish_42000116 tmpFish = _shanDianFishList[seat][i];
					if (tmpFish != null)
					{
						tmpFish.PlayDeadAnimation();
						tmpFish.ShowGoldNum(tmpFish.FishData.iBaseMul,-1, false, false, 1000);
						Destroy(tmpFish.gameObject, deadTime);
						
						MoneyPoint pt = new MoneyPoint();
						pt.FishPos = tmpFish.GetFishLocalPosition();
						pt.TargetPos = _shanDianPlayerGroup[seat].Trans_Center.position;
						// Each fish pays by the base multiple of its current kind, at index kind -
						// 1.
						pt.FishBeilv = GameManager_42000116.Instance.ConfigData.fishTypeBaseMul[tmpFish.FishData.btFishKind - 1].nBaseMultiple;
						StartCoroutine(CreateMoneyGold(pt, deadTime, isMine));
					}
				}
				_shanDianPlayerGroup[seat].tipEffectControl.StartCoroutine(_shanDianPlayerGroup[seat].tipEffectControl.ShowSDLSDeadEffectScore(deadTime, shanDianData.iFishScore));
				if (isMine)
				{
					StartCoroutine(DelayChangeMoneyOrStats(deadTime, _shanDianPlayerGroup[seat], shanDianData.iFishScore, _isStats[seat]));
					GameUIManager_42000116.Instance.DisableAutoUpdateScore(deadTime + 5);
				}

				// Lists are emptied and the group and position reset, so the seat can start a new
				// chain; _isStats is overwritten by the next chain.
				_shanDianQuanList[seat].Clear();
				_shanDianFishList[seat].Clear();
				_shanDianPlayerGroup[seat] = null;
				_shanDianLastFishPos[seat] = Vector3.zero;
			}

			yield return null;
		}

		private GameObject CreateShanDianQuan(int seat, Fish_42000116 fishItem)
		{
			// The ring starts one unit larger than the fish's FishScaleVar2 and shrinks to it over
			// 0.6 seconds; e.g. 1.2 grows to 2.2 at the start and eases back to 1.2.
			float endRate = fishItem.FishScaleVar2;
			float startRate = endRate + 1;
			Transform pt = Instantiate(GamePoolManager_42000116.Instance.ShanDianQuanPrefab) as Transform;
			pt.parent = GameUIManager_42000116.Instance.Parent_FirstUI;
			pt.localPosition = fishItem.GetFishLocalPosition();

			pt.localScale = new Vector3(startRate, startRate, startRate);
			TweenScale tw = pt.gameObject.AddComponent<TweenScale>();
			tw.from = new Vector3(startRate, startRate, startRate);
			tw.to = new Vector3(endRate, endRate, endRate);
			tw.duration = 0.6f;
			tw.method = UITweener.Method.EaseInOut;
			TweenAlpha ta = pt.gameObject.AddComponent<TweenAlpha>();
			ta.from = 1;
			ta.to = 0;
			ta.duration = 0.5f;
			// The fade stays disabled until JudgeShanDian ends the chain.
			ta.enabled = false;

			fishItem.IsCanMove = false;
			fishItem.AddTweenRotation();
			// Reads the seat's _shanDianPlayerGroup, so PlayShanDianAnim must set it before any ring is made.
			_shanDianPlayerGroup[seat].tipEffectControl.SetSDLSDeadEffectTips(fishItem.transform.position);
			
			// The stored last position is updated for every ring, so it always points at the
			// newest link.
			_shanDianLastFishPos[seat] = fishItem.GetFishLocalPosition();
			// Fallback removal after 20 seconds, in case the chain never ends.
			pt.gameObject.AddComponent<AutoDestory_42000116>().delayTime = 20;
			
			return pt.gameObject;
		}

		private void CreateShanDian(Vector3 pos1, Vector3 pos2)
		{
			// Both ends are flattened to z = 0, so the width and angle are measured in the screen
			// plane.
			pos1.z = 0;
			pos2.z = 0;
			
			Transform obj = Instantiate(GamePoolManager_42000116.Instance.ShanDianPrefab) as Transform;
			obj.parent = GameUIManager_42000116.Instance.Parent_FirstUI;
			obj.localPosition = pos1;
			obj.localScale = Vector3.one;
			UISprite sp = obj.GetComponent<UISprite>();
			// The bolt sprite starts at pos1, is as wide as the gap and is turned toward pos2;
			// from (0,0) to (300,400) gives width 500 and about 53.1 degrees.
			sp.width = (int)Vector3.Distance(pos1, pos2);
			obj.Rotate(0, 0, GetAngleBetweenTwoPos(pos1, pos2));
			Destroy(obj.gameObject, 2);
		}
		
		/// <summary>
		/// 处理炸弹鱼死亡请求 或 闪电鱼死亡下一条鱼的请求
		/// </summary>
		/// <param name="dwFishId"></param>
		/// <param name="btFishKind"></param>
		/// <param name="fishGroupId"></param>
		public void CalculateBombFish(uint dwFishId, byte btFishKind, byte fishGroupId)
		{
			// Collects candidate fish ids and sends them to the server with the bomb or lightning
			// fish id.
			List<uint> posFishIdList = new List<uint>();
            
			CMD_C_PartBombKilledList fishVo;
			fishVo = new CMD_C_PartBombKilledList();
			fishVo.btFishKind = btFishKind;
			fishVo.dwBombFishID = dwFishId;
			int shanDianCount = 0;

			foreach (Fish_42000116 item in FishList.Values)
			{
				// Fish that are off screen or already dead are never sent.
				if (!item.IsCanSeen || item.IsDead)
				{
					continue;
				}

				switch (btFishKind)
				{
					//炸弹鱼死亡，寻找同类的关联鱼
					case 26:
						// Kind 26 collects every fish of the group kind, with no count limit,
						// since shanDianCount stays 0.
						if (item.FishData.btFishKind == fishGroupId)
						{
							posFishIdList.Add(item.FishData.dwFishID);
						}

						break;
					//闪电鱼死亡，寻找范围内的关联鱼，最多10条
					case 27:
						// Kind 27 collects fish of kinds 3 to 18 inside x -400..400 and y
						// -200..200, stopping after 10.
						if (item.FishData.btFishKind >= 3 && item.FishData.btFishKind <= 18)
						{
							Vector3 pos = item.GetFishLocalPosition();
							if (-400 <= pos.x && pos.x <= 400 && -200 <= pos.y && pos.y <= 200)
							{
								posFishIdList.Add(item.FishData.dwFishID);
								shanDianCount ++;
							}
						}

						break;
				}

				if (shanDianCount >= 10) {break;}
			}
            
			fishVo.nListCount = (short) posFishIdList.Count;
			byte[] fishIdBytes = new byte[posFishIdList.Count * 4];
			int index = 0;
			foreach (uint fishId in posFishIdList)
			{
				// The uint id goes through the long overload, giving 8 bytes in network order; on
				// a little-endian host bytes 4 to 7 are the id's big-endian 4 bytes, e.g. id
				// 0x0102 gives 00 00 01 02.
				byte[] bytesTemp = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(fishId));
				System.Array.Copy(bytesTemp, 4, fishIdBytes, index * 4, 4);
				index++;
			}

			byte[] infoBytes = DataParse.StructToBytes(fishVo);

			// The packet is the struct bytes followed by 4 bytes per id, e.g. three ids add 12
			// bytes; nListCount carries the count.
			byte[] totalBytes = new byte[infoBytes.Length + fishIdBytes.Length];
			System.Array.Copy(infoBytes, 0, totalBytes, 0, infoBytes.Length);
			System.Array.Copy(fishIdBytes, 0, totalBytes, infoBytes.Length, fishIdBytes.Length);
			//发送炸弹鱼的请求数据
			GameManager_42000116.Instance.SendGameData(totalBytes, 180, 268435469);
			
			if (btFishKind == 27)
			{
				Debug.Log("==============闪电鱼请求电下一条鱼：" + posFishIdList.Count + "=============");
			}
		}

		/// <summary>
		/// Pays out the fish the server says were killed by a bomb, drill or railgun hit, using
		/// each fish's own multiple.
		/// </summary>
		public void HandleBombFish(CMD_S_HitFish hitFishMsg, List<HitSubFishItem> hitFishItemList)
		{
			int dir = GameManager_42000116.Instance.GetFishPlayerDirection(hitFishMsg.wChairID);
			if (!GameManager_42000116.Instance.IsValidDirection(dir))
			{
				return;
			}
			UIPlayerGroup_42000116 playerGroup = GameUIManager_42000116.Instance.PlayerGroups[dir];
            
			bool isMine = playerGroup.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation;
            
			float deadTime = 2;
            
			foreach (HitSubFishItem item in hitFishItemList)
			{
				Fish_42000116 fishItem = null;
				if(FishList.TryGetValue(item.dwFishID, out fishItem))
				{
					int fbeilv = GameManager_42000116.Instance.ConfigData.fishTypeBaseMul[fishItem.FishData.btFishKind - 1].nBaseMultiple;
					int gunRate = GameManager_42000116.Instance.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
					// The score is base multiple times gun rate, e.g. 15 × 100 = 1500. Listed ids
					// no longer in FishList are skipped.
					int score = fbeilv * gunRate;
					fishItem.PlayDeadAnimation();
					fishItem.ShowGoldNum(score, -1, false, false, 1000);

					Vector3 originPos = fishItem.GetFishLocalPosition();

					MoneyPoint pt = new MoneyPoint();
					pt.FishPos = originPos;
					pt.TargetPos = playerGroup.Trans_Center.position;
					pt.FishBeilv = fbeilv;
					StartCoroutine(CreateMoneyGold(pt, deadTime, isMine));

					DestroyFish(fishItem, deadTime);
				}
			}
			// Kinds 29 and 30 show their total score tip 1 second after the fish finish dying;
			// only kind 30 pauses the local player's score refresh.
			if (hitFishMsg.btFishKind == 29)
			{
				playerGroup.tipEffectControl.StartCoroutine(playerGroup.tipEffectControl.ShowZTPDeadEffectScore(deadTime + 1, hitFishMsg.iFishScore));
			}
			else if (hitFishMsg.btFishKind == 30)
			{
				playerGroup.tipEffectControl.StartCoroutine(playerGroup.tipEffectControl.ShowRailgunDeadEffectScore(deadTime + 1, hitFishMsg.iFishScore));
				if (isMine)
				{
					GameUIManager_42000116.Instance.DisableAutoUpdateScore(deadTime + 5);
				}
			}
		}

		//击杀鱼之后生成金币
		public IEnumerator CreateMoneyGold(MoneyPoint moneyPoint, float delay, bool isMine = false, bool isBoss = false)
		{
			// Waits until the fish's death animation is over before the coins fly; only the local
			// player hears the sound.
			yield return new WaitForSeconds(delay);
			GoldEffectManager_42000116.Instance.PlayGoldEffect(moneyPoint);
			if (isMine)
			{
				AudioManager_42000116.Instance.PlayGoldCreateByTag(isBoss ? 2 : 1);
			}
		}


		/// <summary>
		/// Creates a one-shot effect under the first UI layer and destroys it after 5 seconds.
		/// </summary>
		public void playtexiao(Transform texiao, Vector3 weizhi)
		{
			Transform teXiao = Instantiate(texiao) as Transform;
			teXiao.parent = GameUIManager_42000116.Instance.Parent_FirstUI;
			teXiao.localPosition = weizhi;
			teXiao.localScale = Vector3.one;
			Destroy(teXiao.gameObject, 5);
		}
		
		/// <summary>
		/// 切换场景时清理鱼对象
		/// </summary>
		public void ChangeSceneFishHandler(bool isBoss)
		{
			// Each registered fish handles the scene change itself; unregistered fish, such as
			// lightning-chain fish, are not reached.
			foreach (Fish_42000116 item in FishList.Values)
			{
				item.ChangeSceneHandler(isBoss);
			}
		}

		//获取鱼的层级
		public int GetFishLayer
		{
			get
			{
				// Each read returns the counter plus 2, starting at 32. A read once it has reached
				// 2000 restarts at 30.
				if (_fishLayer >= 2000)
				{
					_fishLayer = 30;
				}
				else
				{
					_fishLayer += 2;
				}

				return _fishLayer;
			}
		}

		//  将btFishKind  鱼的类型  转化成 对应鱼的深度
		public int GetFishDepthByFishKind(int fishKind)
		{
			// Kinds not listed, including 26 and 27, get the default depth of 30.
			int dep = 30;
			switch (fishKind)
			{
				case 1:
					dep = 840;
					break;
				case 2:
					dep = 810;
					break;
				case 3:
					dep = 780;
					break;
				case 4:
					dep = 750;
					break;
				case 5:
					dep = 720;
					break;
				case 6:
					dep = 120;
					break;
				case 7:
					dep = 150;
					break;
				case 8:
					dep = 660;
					break;
				case 9:
					dep = 630;
					break;
				case 10:
					dep = 600;
					break;
				case 11:
					dep = 570;
					break;
				case 12:
					dep = 540;
					break;
				case 13:
					dep = 690;
					break;
				case 14:
					dep = 480;
					break;
				case 15:
					dep = 450;
					break;
				case 16:
					dep = 420;
					break;
				case 17:
					dep = 510;
					break;
				case 18:
					dep = 360;
					break;
				case 19:
					dep = 330;
					break;
				case 20:
					dep = 300;
					break;
				case 21:
					dep = 390;
					break;
				case 22:
					dep = 90;
					break;
				case 23:
					dep = 30;
					break;
				case 24:
					dep = 17;
					break;
				case 25:
					dep = 270;
					break;
				case 28:
					dep = 240;
					break;
				case 29:
					dep = 210;
					break;
				case 30:
					dep = 180;
					break;
			}

			return dep;
		}

		/// <summary>
		/// 计算一个坐标点对另一个点的角度
		/// </summary>
		/// <returns>The angle between two pos.</returns>
		/// <param name="pos1">Pos1.</param>
		/// <param name="pos2">Pos2.</param>
		public float GetAngleBetweenTwoPos(Vector3 pos1, Vector3 pos2)
		{
			float x = pos2.x - pos1.x;
			float y = pos2.y - pos1.y;
			// Converts the atan2 result to degrees in -180..180, and the next line maps negatives
			// into 0..360; e.g. a point straight below gives -90, which becomes 270.
			float angle = Mathf.Atan2(y, x) * 360 / (Mathf.PI * 2);
			//由于Unity中的角度是0~360的，当求得的angle(-180~180)小于0时，我们取它的补角。   
			angle = angle < 0 ? (360 + angle) : angle;
			return angle;
		}

		
		private CMD_S_FishTrace ConvertBossTraceToFishTrace(CMD_S_SPECIAL_BossFishTrace bossFish)
		{
			// Only kind, group, id, base multiple and initial count are copied; every other trace
			// field keeps its default.
			CMD_S_FishTrace fishTrace = new CMD_S_FishTrace();
			fishTrace.btFishKind = bossFish.btFishKind;
			fishTrace.FishKindGroup1 = bossFish.FishKindGroup1;
			fishTrace.dwFishID = bossFish.dwFishID;
			fishTrace.iBaseMul = bossFish.iBaseMul;
			fishTrace.nInitCount = bossFish.nInitCount;
			return fishTrace;
		}


		/// <summary>
		/// 销毁一条鱼
		/// </summary>
		/// <param name="fishData"></param>
		public void Fish24AutoDestroy(CMD_S_NotifyFishInvalid fishData)
		{
			Fish_42000116 fishItem = null;
			// An id no longer in FishList is ignored.
			if (FishList.TryGetValue(fishData.unFishID, out fishItem))
			{
				Instance.DestroyFish(fishItem, 0);
			}
		}

		/// <summary>
		/// 断线重连
		/// </summary>
		public void ReconnectInit()
		{
			// After a reconnect, every seat's chain fish and rings are destroyed and all chain
			// state is dropped, so a late JudgeShanDian end message no longer finds its seat.
			foreach (List<Fish_42000116> shanDianFishList in _shanDianFishList.Values)
			{
				for (int i = 0, j = shanDianFishList.Count; i < j; i ++)
				{
					Fish_42000116 fish = shanDianFishList[i];
					if (fish)
					{
						Destroy(fish.gameObject);
					}
				}
			}
			_shanDianFishList.Clear();
			
			foreach (List<GameObject> shanDianQuanList in _shanDianQuanList.Values)
			{
				for (int i = 0, j = shanDianQuanList.Count; i < j; i ++)
				{
					Destroy(shanDianQuanList[i]);
				}
			}
			_shanDianQuanList.Clear();
			
			_shanDianPlayerGroup.Clear();
			_isStats.Clear();
			_shanDianLastFishPos.Clear();
		}

		private void OnDestroy()
		{
			// Clearing the cache makes the next Instance read search the scene again instead of
			// returning a destroyed manager.
			_instance = null;
		}

		
		private static FishManager_42000116 _instance;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <value>The instance.</value>
		public static FishManager_42000116 Instance
		{
			get
			{
				if (_instance == null)
				{
					// Found lazily on first use and cached; it stays null while no manager exists
					// in the scene.
					_instance = FindObjectOfType(typeof(FishManager_42000116)) as FishManager_42000116;
				}

				return _instance;
			}
		}
		
		/// <summary>
		/// 利奎吃鱼
		/// </summary>
		/// <param name="eatFishData">Eat fish data.</param>
		public void LiKuiEatFish(CMD_S_LIKUI_EATFISH_BROADCAST eatFishData)
		{
			Fish_42000116 fishItem = null;
			// The eaten fish is destroyed at once with no payout; unknown ids are ignored.
			if (FishList.TryGetValue(eatFishData.dwEatFishID, out fishItem))
			{
				Instance.DestroyFish(fishItem, 0);
			}
		}
	}
}
