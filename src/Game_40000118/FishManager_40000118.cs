/*
 * Keeps the on-screen fish registry keyed by server fish id. It builds fish objects from
 * bundle-loaded prefabs, tears them down, and turns server kill messages into death animations,
 * particles, coin flights and score animations. Prefabs must be registered through the InitFish
 * and InitBossFish methods before CreateFish asks for that kind. Special kills of kinds 26 to 30
 * run as multi-message sequences: a start handler stores a controller in a field, later messages
 * or callbacks drive it, and ReconnectInit destroys whatever is still held. Kind 30's death chains
 * tween callbacks and Invoke delays that share the _fish30Dead fields.
 */
using UnityEngine;
using System.Collections;
using System;
using Game_Fish;
using System.Collections.Generic;
using System.Net;

namespace Game_40000118
{
	public class FishManager_40000118 : MonoBehaviour
	{
		/// <summary>
		/// Set when HandleHitFish starts the kind 28 sequence. Destroyed and cleared when
		/// HandleBombFish reports the kind 28 result, or by ReconnectInit.
		/// </summary>
		private Fish28DeadBombControl_40000118 _fish28DeadBombControl;//炸弹鱼死亡控制
		/// <summary>
		/// Assigned by HandlerFish26DeadStart. The later gold and end messages reach it only while
		/// it is still alive, judged by Unity's null check.
		/// </summary>
		private Fish26DeadControl_40000118 _fish26DeadControl;//移动炸弹鱼死亡控制
		/// <summary>
		/// Rebuilt with keys 1 to 3 on every HandlerFish27DeadStart, and HandlerFish27DeadEnd
		/// removes a key when its end flag arrives. End messages therefore have to follow a start,
		/// because the end handler reads this dictionary without a null check.
		/// </summary>
		private Dictionary<uint, Fish27DeadSmallControl_40000118> _fish27DeadSmallDic; //吞噬鱼死亡子弹
		private Fish27GunEffect_40000118 _fish27DeadGunEffect;//吞噬鱼炮台-生成的特效对象


		/// <summary>
		/// Held from the kind 30 death until its move tween ends. Fish30DeadMoveEndHandler
		/// schedules its destruction and clears it.
		/// </summary>
		private Fish_40000118 _fish30DeadItem;//金头龙影鲨死亡对象
		/// <summary>
		/// Read by the scale and particle callbacks and by Fish30DeadStartEffect, which clears it
		/// to null when it finishes.
		/// </summary>
		private UIPlayerGroup_40000118 _fish30DeadPlayerGroup;//金头龙影鲨死亡的面板
		/// <summary>
		/// Replaced with a fresh default instance at the end of Fish30DeadStartEffect, so later
		/// reads see zeroed fields.
		/// </summary>
		private CMD_S_KillFish_HJLP_Ntf _fish30DeadMsg;//金头龙影鲨死亡面板


		private Fish30DeadRailgunGunTip_40000118 _fish30RailgunGunTip;//金头龙影鲨导弹炮台的倒计时

		/// <summary>
		/// Set only by the kind 30 paoDanType 1 branch. ChangeZTPToBombStatus and ReconnectInit
		/// drop it.
		/// </summary>
		private Bullet_40000118 _fish30ZTPBullet;//金头龙影鲨自动跟追子弹


		private Fish30DeadZDXEffect_40000118 _fish30DeadZDXEffect;//金头龙影鲨自动跟追

		private Fish29DeadEffectControl_40000118 _fish29DeadEffectControl;//大财金死亡特效

        /// <summary>
        /// Texture frame lists for boss kinds 21 and 23, filled by InitBossFish. This only holds
        /// references; nothing here destroys the textures.
        /// </summary>
        private Dictionary<int, FishAssetData_40000118> _assetDic = new Dictionary<int, FishAssetData_40000118>();
		/// <summary>
		/// Atlas components for other boss ids. The GameObjects behind them are instantiated by
		/// InitBossFish and destroyed by RemoveBossFishAsset.
		/// </summary>
		private Dictionary<int, UIAtlas> _atlasDic = new Dictionary<int, UIAtlas>();

		/// <summary>
		/// Live fish keyed by dwFishID. CreateFish replaces a duplicate id, and both DestroyFish
		/// variants remove the entry.
		/// </summary>
		public Dictionary<uint, Fish_40000118> FishList = new Dictionary<uint, Fish_40000118>();
		/// <summary>
		/// Prefab per fish kind. Once every InitFish method has run, keys 1 to 33 plus 210, 230,
		/// 240 and 250 are present. Reading a kind that was never loaded throws
		/// KeyNotFoundException.
		/// </summary>
		private Dictionary<int, GameObject> FishAssets = new Dictionary<int, GameObject>();
		/// <summary>
		/// Cached by Instance and reset in OnDestroy.
		/// </summary>
		private static FishManager_40000118 _instance;

		/// <summary>
		/// Counter behind GetFishLayer. It starts at 30 and moves in steps of 2.
		/// </summary>
		private int _fishLayer = 30;

		/// <summary>
		/// Returns null when the id has no entry. It also returns null when the first alive frame
		/// compares equal to null, which is how Unity reports a destroyed texture. An entry whose
		/// alive list is empty or null is still returned.
		/// </summary>
		public FishAssetData_40000118 GetAssetDataById(int fishId)
		{
			FishAssetData_40000118 data = null;
			if (_assetDic.TryGetValue(fishId, out data))
			{
				if (data.aliveList != null && data.aliveList.Count > 0 && data.aliveList[0] == null)
				{
					return null;
				}
			}
			return data;
		}
		/// <summary>
		/// Null when InitBossFish never stored an atlas for this id.
		/// </summary>
		public UIAtlas GetAtalsDataById(int fishId)
		{
			UIAtlas atlas = null;
			_atlasDic.TryGetValue(fishId, out atlas);
			return atlas;
		}
		/// <summary>
		/// Kinds 21 and 23 load numbered texture frames into _assetDic. Every other id takes the
		/// first GameObject in the bundle as an atlas.
		/// </summary>
		public void InitBossFish(AssetBundle assets, int fishId)
		{
			if (fishId == 21 || fishId == 23)
			{
				// Reloading kind 21 or 23 replaces the earlier frame lists rather than appending
				// to them.
				if (_assetDic.ContainsKey(fishId))
				{
					_assetDic.Remove(fishId);
				}
				FishAssetData_40000118 data = new FishAssetData_40000118();
				// Frame names are "Fish", the kind, then a two-digit index from 01. For kind 21
				// this reads Fish2101, Fish2102, and so on, stopping at the first missing name, so
				// a gap ends the sequence.
				int index = 1;
				while (true)
				{
					Texture tex = assets.Load("Fish" + fishId + index.ToString("00")) as Texture;
					if (tex == null)
					{
						break;
					}
					data.aliveList.Add(tex);
					index++;
				}
				// The death frames use the same numbering with the "FishDead" prefix, and the
				// index restarts at 01.
				index = 1;
				while (true)
				{
					Texture tex2 = assets.Load("FishDead" + fishId + index.ToString("00")) as Texture;
					if (tex2 == null)
					{
						break;
					}
					data.deadList.Add(tex2);
					index++;
				}
				_assetDic.Add(fishId, data);
			}
			else
			{
				UnityEngine.Object[] objs = assets.LoadAll();
				int length = objs.Length;
				for (int i = 0; i < length; i++)
				{
					if (objs[i] is GameObject)
					{
						// The atlas copy is parented beside this manager, not under it.
						// Dictionary.Add throws if the id already has an atlas, so
						// RemoveBossFishAsset must run before a second load of the same id.
						GameObject atlasObj = Instantiate(objs[i]) as GameObject;
						atlasObj.transform.parent = transform.parent;
						_atlasDic.Add(fishId, atlasObj.GetComponent<UIAtlas>());
						// Only the first GameObject in LoadAll order is used; anything after it is
						// ignored.
						break;
					}
				}
			}
		}
		/// <summary>
		/// Drops the texture lists by reference only, but destroys the instantiated atlas object,
		/// because this manager created it.
		/// </summary>
		public void RemoveBossFishAsset(int fishId)
		{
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

		/// <summary>
		/// Kinds 1 to 10 are looked up with two-digit names (Fish_01 to Fish_10), while kind 15
		/// uses its plain number. Indexer assignment overwrites, so calling this again replaces the
		/// prefabs.
		/// </summary>
		public void InitFishA(AssetBundle assetBundle)
		{
			for (int i = 1; i <= 10; i++)
			{
				FishAssets[i] = assetBundle.Load("Fish_" + i.ToString("00")) as GameObject;
			}
			FishAssets[15] = assetBundle.Load("Fish_" + 15) as GameObject;
		}
		public void InitFishB(AssetBundle assetBundle)
		{
			FishAssets[11] = assetBundle.Load("Fish_" + 11) as GameObject;
			FishAssets[12] = assetBundle.Load("Fish_" + 12) as GameObject;
			FishAssets[13] = assetBundle.Load("Fish_" + 13) as GameObject;
			FishAssets[14] = assetBundle.Load("Fish_" + 14) as GameObject;
		}
		public void InitFishC(AssetBundle assetBundle)
		{
			FishAssets[16] = assetBundle.Load("Fish_" + 16) as GameObject;
			FishAssets[18] = assetBundle.Load("Fish_" + 18) as GameObject;
		}
		public void InitFishD(AssetBundle assetBundle)
		{
			FishAssets[17] = assetBundle.Load("Fish_" + 17) as GameObject;
		}
		/// <summary>
		/// Besides the numbered kinds, this also loads the competition prefab that CreateFish
		/// instantiates for FishKindGroup2 98.
		/// </summary>
		public void InitFishE(AssetBundle assetBundle)
		{
			FishAssets[19] = assetBundle.Load("Fish_" + 19) as GameObject;
			FishAssets[20] = assetBundle.Load("Fish_" + 20) as GameObject;
			FishAssets[22] = assetBundle.Load("Fish_" + 22) as GameObject;
			FishAssets[24] = assetBundle.Load("Fish_" + 24) as GameObject;
			FishAssets[25] = assetBundle.Load("Fish_" + 25) as GameObject;
			FishAssets[26] = assetBundle.Load("Fish_" + 26) as GameObject;
			FishAssets[240] = assetBundle.Load("Fish_" + 240) as GameObject;
			FishAssets[250] = assetBundle.Load("Fish_" + 250) as GameObject;
			// 比赛场鱼
			competition_fish = assetBundle.Load("Fish_" + 19 + "B") as GameObject;
		}
		public void InitFishF(AssetBundle assetBundle)
		{
			FishAssets[27] = assetBundle.Load("Fish_" + 27) as GameObject;
			FishAssets[28] = assetBundle.Load("Fish_" + 28) as GameObject;
			FishAssets[31] = assetBundle.Load("Fish_" + 31) as GameObject;
			FishAssets[32] = assetBundle.Load("Fish_" + 32) as GameObject;
			FishAssets[33] = assetBundle.Load("Fish_" + 33) as GameObject;
			FishAssets[210] = assetBundle.Load("Fish_" + 210) as GameObject;
			FishAssets[230] = assetBundle.Load("Fish_" + 230) as GameObject;

		}
		public void InitFishG(AssetBundle assetBundle)
		{
			FishAssets[29] = assetBundle.Load("Fish_" + 29) as GameObject;
			FishAssets[30] = assetBundle.Load("Fish_" + 30) as GameObject;
		}
		public void InitFishH(AssetBundle assetBundle)
		{
			FishAssets[21] = assetBundle.Load("Fish_" + 21) as GameObject;
			FishAssets[23] = assetBundle.Load("Fish_" + 23) as GameObject;
		}
		/*
		 * fishData 从服务器拿到数据
		 * pointsList 创建Fish的轨迹点
		 * depth 创建Fish时挂载的depth值
		 * */
		public Fish_40000118 CreateFish(CMD_S_FishTrace fishData, List<FishPoint> pointsList, int depth, bool isInitMove, bool isAddToFishList, bool isYuZhen=false,bool _is_clone=false)
		{
			// During settlement only formation fish (isYuZhen) are created. Before config data
			// arrives nothing is created, and callers must handle a null return.
			if (GameManager_40000118.Instance.CurrentGameState == GameState_40000118.GameState_Jiesuan && !isYuZhen)
			{
				return null;
			}
			if (!GameManager_40000118.Instance.HasReceiveConfigData)
			{
				return null;
			}

			// FishKindGroup2 98 marks the competition fish. It is refused in the competition scene
			// state, and also while another 98 fish is in FishList, so at most one such fish is
			// listed at a time. Clones skip both checks.
			if (fishData.FishKindGroup2 == 98  && !_is_clone)
			{
				if(GameUIManager_40000118.Instance.ChangeSceneOverState == GameState_40000118.GameState_FishCompetition)
				{
					return null;
				}
				List<Fish_40000118> fishlist = new List<Fish_40000118>(FishList.Values);
				Fish_40000118 s_97_fish = fishlist.Find(a => a.FishData.FishKindGroup2 == 98);
				if (s_97_fish != null)
				{
					// 屏幕中出现了97，98号鱼
					return null;
				}
			}

			GameObject fishObj;
			Vector3 local_scale = Vector3.one;
			// In the competition scene, groups 99 and 100 keep full scale and every other fish
			// shrinks to 0.4.
			if (GameUIManager_40000118.Instance.ChangeSceneOverState == GameState_40000118.GameState_FishCompetition)
			{
                if (fishData.FishKindGroup2 == 99)
                {
					local_scale = Vector3.one * 1f;
				}
				else if (fishData.FishKindGroup2 == 100)
				{
					local_scale = Vector3.one * 1f;
				}
				else
				{
					local_scale = Vector3.one * 0.4f;
				}
				fishObj = Instantiate(FishAssets[fishData.btFishKind]) as GameObject;
				
				// The box width is divided by the scale and widened by 1000. For example, size.x
				// 200 at scale 0.4 becomes 200 / 0.4 + 1000 = 1500, and groups 99 and 100 at scale
				// 1 become 1200. Height and depth stay as in the prefab.
				var box_collider= fishObj.GetComponent<BoxCollider>().size;
				fishObj.GetComponent<BoxCollider>().size = new Vector3(box_collider.x / local_scale.x+1000, box_collider.y, box_collider.z);
			}
			else if (fishData.FishKindGroup2 == 98)
			{
				fishObj = Instantiate(competition_fish) as GameObject;
			}
			else
			{
				fishObj = Instantiate(FishAssets[fishData.btFishKind]) as GameObject;
			}
			
			if (isAddToFishList)
			{
				// Depth 0 means "pick one", which takes the next GetFishLayer value. This happens
				// only for fish that will be listed, so unlisted fish keep depth 0.
				if (depth == 0)
				{
					depth = GetFishLayer;
				}
			}
			fishObj.transform.parent = GameUIManager_40000118.Instance.Parent_Fish;
			fishObj.layer = LayerMask.NameToLayer("Fish");
			// pointsList must hold at least one point, because the first point is the spawn
			// position.
			fishObj.transform.localPosition = pointsList[0].MovePoint;
			fishObj.transform.localScale = local_scale;
			fishObj.name = "Fish_" + fishData.btFishKind + "_" + fishData.dwFishID;

			Fish_40000118 item = fishObj.GetComponent<Fish_40000118>();
			item.FishPointList = pointsList;
			item.FishData = fishData;
			item.isYuZhenYu = isYuZhen;

			// Kinds 24, 25, 240 and 250 fill every GroupFishParentArray slot with a child of kind
			// FishKindGroup1, drawn one depth above the parent. The parent also gets a UISprite at
			// that depth.
			if (fishData.btFishKind == 24 || fishData.btFishKind == 25 || fishData.btFishKind == 240 || fishData.btFishKind == 250)
			{
				int fish25GroupCount = item.GroupFishParentArray.Length;
				item.GroupFishArray = new Fish_40000118[fish25GroupCount];
				for (int i = 0; i < fish25GroupCount; i++)
				{
					item.GroupFishArray[i] = CreateGroupFish(fishData.FishKindGroup1, item.GroupFishParentArray[i]
						, false, depth + 1);
				}
				item.gameObject.AddComponent<UISprite>().depth=depth + 1;
			}
			else if(fishData.btFishKind == 31 || fishData.btFishKind == 32 || fishData.btFishKind == 33)
			{
				byte[] groupFishKindArray = new byte[4] { fishData.FishKindGroup1, fishData.FishKindGroup2, fishData.FishKindGroup3, fishData.FishKindGroup4 };
				int fish31GroupCount = item.GroupFishParentArray.Length;
				item.GroupFishArray = new Fish_40000118[fish31GroupCount];
				for (int i = 0; i < fish31GroupCount; i++)
				{
					item.GroupFishArray[i] = CreateGroupFish(groupFishKindArray[i], item.GroupFishParentArray[i]
						, true, depth + 1, false);
				}
				if(fishData.btFishKind == 31)
				{
					// Kind 31 takes its hit box from its first child. A null first child, from an
					// unloaded prefab, would throw here.
					item.GetComponent<BoxCollider>().size = item.GroupFishArray[0].GetComponent<BoxCollider>().size;
				}
				item.transform.GetChild(0).GetComponent<UISprite>().depth = depth;
			}
			else if (fishData.btFishKind == 29)
			{
				// Kind 29 shows its base multiplier after GoldRateSToC conversion, one depth above
				// the fish.
				item.SetLabelNumText(CommonManager.GoldRateSToC(fishData.iBaseMul),depth+1);
            }
			
			// Depth is applied after the group children exist.
			item.SetFishDepth(depth);
            if (isInitMove)
            {
				item.InitMoveData();
            }
			if (isAddToFishList)
			{
				// An existing fish with the same id is destroyed and removed first, so
				// Dictionary.Add cannot throw on a repeated server id.
				if (FishList.ContainsKey(item.FishData.dwFishID))
				{
					DestroyFish(FishList[item.FishData.dwFishID]);
				}
				FishList.Add(item.FishData.dwFishID, item);
			}
			if (fishData.btFishKind == 23)
			{
				item.StopTime = 2;
			}
			return item;
		}
		/// <summary>
		/// Builds a passive child fish on parentTrans. It returns null when FishAssets holds a null
		/// or destroyed prefab for the kind, and throws if the kind was never loaded. The child's
		/// collider and component are disabled, so hits and movement go through the parent alone;
		/// the child just follows the parent's transform.
		/// </summary>
		private Fish_40000118 CreateGroupFish(byte groupKind, Transform parentTrans, bool isRed, int depth, bool isSetScale =true)
		{
			if (FishAssets[groupKind])
			{
				GameObject fishObj = Instantiate(FishAssets[groupKind]) as GameObject;
				fishObj.transform.parent = parentTrans;
				fishObj.transform.localPosition = Vector3.zero;
				fishObj.transform.localScale = Vector3.one;
				fishObj.GetComponent<Collider>().enabled = false;
				Fish_40000118 item = fishObj.GetComponent<Fish_40000118>();
				item.SetFishDepth(depth);
				if (isSetScale)
				{
					item.SetGroupFishScale();
				}
				item.enabled = false;
				if (isRed)
				{
					item.SetRedFish();
				}
				return item;
			}
			return null;
		}

		void Update()
		{
		}

		/// <summary>
		/// Stops and marks the fish dead, removes it from FishList, and releases the local player's
		/// lock if this fish was the lock target. It then destroys the object after time seconds,
		/// or at the end of the frame when time is 0. A null or already destroyed fish is ignored.
		/// </summary>
		public void DestroyFish(Fish_40000118 fishItem, float time = 0)
		{
	
			if (fishItem)
			{
				fishItem.IsCanMove = false;
				fishItem.FishStopID = 0;
				fishItem.IsDead = true;
				FishList.Remove(fishItem.FishData.dwFishID);
				if (fishItem.Equals(GameUIManager_40000118.Instance.MyPlayerGroup.FollowTargetFish))
				{
					GameUIManager_40000118.Instance.Send_LockFish(false, fishItem.FishData.dwFishID);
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
		/// Does the same bookkeeping as DestroyFish but leaves the GameObject alive. Callers use
		/// this to keep animating a dead fish and become responsible for destroying it, as the kind
		/// 27, 29 and 30 paths do.
		/// </summary>
		public void DestroyFishDonotDestroy(Fish_40000118 fishItem)
		{
			if (fishItem)
			{
				fishItem.IsCanMove = false;
				fishItem.FishStopID = 0;
				fishItem.IsDead = true;
				FishList.Remove(fishItem.FishData.dwFishID);
				if (fishItem.Equals(GameUIManager_40000118.Instance.MyPlayerGroup.FollowTargetFish))
				{
					GameUIManager_40000118.Instance.Send_LockFish(false, fishItem.FishData.dwFishID);
				}
			}
		}
		/// <summary>
		/// Handles a single-fish kill for the shooter's seat. Kinds up to 25 die with an animation,
		/// a per-kind particle and a coin flight. Kind 28 starts a bomb controller and returns.
		/// Kinds 31 to 33 gather matching fish on this client, send them to the server and return.
		/// The score animation at the end still runs when the fish is no longer listed.
		/// </summary>
		public void HandleHitFish(CMD_S_HitFish hitFishMsg, List<HitSubFishItem> hitFishItemList)
		{
			if (!GameManager_40000118.Instance.HasReceiveConfigData || !GameManager_40000118.Instance.HasReceiveSenceData)
			{
				return;
			}
			int direction = GameManager_40000118.Instance.GetFishPlayerDirection(hitFishMsg.wChairID);
			if (!GameManager_40000118.Instance.IsValidDirection(direction))
			{
				return;
			}
			UIPlayerGroup_40000118 playerGroup = GameUIManager_40000118.Instance.PlayerGroups[direction];

			bool isMe = hitFishMsg.wChairID == GameManager_40000118.Instance.MyUserInfo.iDeskStation;
			// byCannonLevelIndex indexes the configured cannon multipliers; the same value divides
			// the score further down.
			int cannonBeishu = GameManager_40000118.Instance.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];

			bool isBigBullet = hitFishMsg.btCurCannonType == 4 ||
					hitFishMsg.btCurCannonType == 2;

			//死亡的鱼
			Fish_40000118 fishItem;
			if (FishList.TryGetValue(hitFishMsg.dwFishID, out fishItem))
			{
				int deadFishKind = hitFishMsg.btFishKind;
				if (deadFishKind <= 25)
				{
					// Two seconds is the default wait before the coins fly and the fish is
					// removed. Kinds 20 and 21 wait 4.
					float hideDelay = 2;
					fishItem.PlayDeadAnimation(2300);
					fishItem.ShowGoldNum(hitFishMsg.iFishScore, -1, false, isMe, cannonBeishu);
					if (deadFishKind >= 19)
					{
						switch (deadFishKind)
						{
							case 19:
								hideDelay = 2;
								playtexiao(fishItem.gameObject.transform.position, "Particle_HT");
								break;
							case 20:
								hideDelay = 4;
								playtexiao(fishItem.gameObject.transform.position, "Particle_JC");
								break;
							case 21:
								hideDelay = 4;
								playtexiao(fishItem.gameObject.transform.position, "Particle_LX");
								break;
							case 22:
								hideDelay = 2;
								playtexiao(fishItem.gameObject.transform.position, "Particle_STJ");
								break;
							case 23:
								hideDelay = 2;
								// Kind 23's second child holds coin anchor points, and each anchor
								// gets its own burst.
								Transform coinGroup2 = fishItem.transform.GetChild(1);
								int count2 = coinGroup2.childCount;
								for (int i = 0; i < count2; i++)
								{
									playtexiao(coinGroup2.GetChild(i).position, "Particle_CoinBoom");
								}
								break;
							case 24:
							case 25:
								hideDelay = 2;
								playtexiao(fishItem.gameObject.transform.position, "Particle_DSY");
								break;
						}
						// Only kinds 19 to 25 get the reward panel effect.
						playerGroup.ShowMoneyRewardEffect(hitFishMsg.iFishScore);
					}
					if (fishItem.IsShake)
					{
						GameUIManager_40000118.Instance.ShakeControl.Shake();
					}
					if (!GameUIManager_40000118.Instance.CurrentStateIsCompetition)
					{
						MoneyPoint moneypoint = new MoneyPoint();
						moneypoint.FishPos = fishItem.GetFishLocalPosition();
						moneypoint.TargetPos = playerGroup.Trans_Center.position;
						// Integer division gives the coin multiplier. For example, a score of 5000
						// with cannon value 100 gives 50, and a score of 5050 also gives 50.
						moneypoint.FishBeilv = hitFishMsg.iFishScore / cannonBeishu;
						StartCoroutine(CreateMoneyGold(moneypoint, hideDelay, isMe));
					}
					// Kind 20's object is destroyed after 1.5 s, while its coins wait the 4 s set
					// above.
					if (deadFishKind == 20)
					{
						DestroyFish(fishItem, 1.5f);
					}
					else
					{
						DestroyFish(fishItem, hideDelay);
					}
				}
				else
				{
					switch (hitFishMsg.btFishKind)
					{
						case 28:
							// In competition a kind 28 hit is dropped entirely, so this seat gets
							// no score animation for it.
							if (GameUIManager_40000118.Instance.CurrentStateIsCompetition)
							{
								return;
							}
							fishItem.IsCanMove = false;
							fishItem.IsCanLock = false;
							// The controller is kept in _fish28DeadBombControl so that
							// HandleBombFish can destroy it when the result arrives.
							Transform bomb28 = Instantiate(GamePoolManager_40000118.Instance.Fish28DeadBombControlPrefab) as Transform;
							bomb28.parent = GameUIManager_40000118.Instance.Parent_FirstUI;
							bomb28.localPosition = Vector3.zero;
							bomb28.localScale = Vector3.one;
							_fish28DeadBombControl = bomb28.GetComponent<Fish28DeadBombControl_40000118>();
							_fish28DeadBombControl.InitData(playerGroup, fishItem);
							// The local shooter's fire, rate change and lock stay off until
							// HandleBombFish handles the kind 28 result and turns them back on.
							if (isMe)
							{
								GameUIManager_40000118.Instance.DisableShotGun();
								GameUIManager_40000118.Instance.DisableChangeGunRate();
								GameUIManager_40000118.Instance.DisableCanUseLockFish();
							}
							return;
						case 31:
						case 32:
						case 33:
							// The dictionary serves as a set of distinct group kinds; a repeated
							// kind among the four bytes is added once.
							Dictionary<byte, byte> groupFish31KindDic = new Dictionary<byte, byte>();
							groupFish31KindDic.Add(hitFishMsg.FishKindGroup1, hitFishMsg.FishKindGroup1);
							if (!groupFish31KindDic.ContainsKey(hitFishMsg.FishKindGroup2))
							{
								groupFish31KindDic.Add(hitFishMsg.FishKindGroup2, hitFishMsg.FishKindGroup2);
							}
							if (!groupFish31KindDic.ContainsKey(hitFishMsg.FishKindGroup3))
							{
								groupFish31KindDic.Add(hitFishMsg.FishKindGroup3, hitFishMsg.FishKindGroup3);
							}
							if (!groupFish31KindDic.ContainsKey(hitFishMsg.FishKindGroup4))
							{
								groupFish31KindDic.Add(hitFishMsg.FishKindGroup4, hitFishMsg.FishKindGroup4);
							}
							List<uint> fish31KillIdList = new List<uint>();
							// Only visible, lockable, living fish are candidates. This list is the
							// client's claim of which fish the red fish kills.
							foreach (var fromFish in FishList.Values)
							{
								if(!fromFish.IsCanSeen|| !fromFish.IsCanLock|| fromFish.IsDead)
                                {
									continue;
                                }
								if (groupFish31KindDic.ContainsKey(fromFish.FishData.btFishKind))
								{
									fish31KillIdList.Add(fromFish.FishData.dwFishID);
								}
							}
							Debug.Log("红鱼抓到小鱼数量：" + fish31KillIdList.Count);
							SendBombFishToServer(hitFishMsg.dwFishID, hitFishMsg.btFishKind, fish31KillIdList);
							return;
					}
				}
				// Hit audio is for the local shooter only, and is reached only by kinds that did
				// not return above.
				if (isMe)
				{
					AudioManager_40000118.Instance.PlayHitFishById(fishItem.FishData.btFishKind);
				}
			}
			// This is the same integer-division multiplier. direction > 2 is passed straight
			// through to AddMoneyAnimation.
			int hitFishBeishu = hitFishMsg.iFishScore / GameManager_40000118.Instance.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
			GameUIManager_40000118.Instance.PlayerGroups[direction].AddMoneyAnimation(hitFishMsg.iFishScore, hitFishBeishu, direction > 2);

		}
		/// <summary>
		/// The message is the serialized struct followed by 4 bytes per killed id, in list order.
		/// nListCount is the id count cast to short.
		/// </summary>
		public void SendBombFishToServer(uint dwFishId, byte btFishKind, List<uint> KillFishList)
		{
			CMD_C_PartBombKilledList msg = new CMD_C_PartBombKilledList();
			msg.btFishKind = btFishKind;
			msg.dwBombFishID = dwFishId;
			msg.nListCount = (short)KillFishList.Count;
			byte[] temp = new byte[KillFishList.Count * 4];
			int count = 0;
			foreach (uint fishId in KillFishList)
			{
				// HostToNetworkOrder on the 64-bit value gives big-endian bytes on any host, and
				// bytes 4 to 7 are the low 32 bits. For example, id 0x0102 yields 00 00 00 00 00
				// 00 01 02, and 00 00 01 02 is copied.
				byte[] IDArray = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((long)fishId));
				Array.Copy(IDArray, 4, temp, count * 4, 4);
				count++;
			}

			byte[] oldArray = DataParse.StructToBytes(msg);
			byte[] newArray = new byte[oldArray.Length + temp.Length];
			Array.Copy(oldArray, 0, newArray, 0, oldArray.Length);
			Array.Copy(temp, 0, newArray, oldArray.Length, temp.Length);
			GameManager_40000118.Instance.SendGameData(newArray, 180, 268435469);
		}
		/// <summary>
		/// Builds the same kill-list message as SendBombFishToServer, but chooses the victims here.
		/// Only btFishKind 27 collects any fish; any other kind sends an empty list.
		/// </summary>
		public void CalculateBombFish(uint dwFishId, byte btFishKind, int minFishId, int maxFishId, int protocolNum = 268435469)
		{
			List<uint> KillFishList = new List<uint>();

			CMD_C_PartBombKilledList msg = new CMD_C_PartBombKilledList();
			msg.btFishKind = btFishKind;
			msg.dwBombFishID = dwFishId;

			int d = 0;
			foreach (var fromFish in FishList.Values)
			{
				if (!fromFish.IsCanSeen || !fromFish.IsCanLock || fromFish.IsDead)
				{
					continue;
				}
				//小金蟾鱼鱼群
				if (btFishKind == 27)
				{
					// The kind range is inclusive at both ends. With min 1 and max 10, kinds 1 and
					// 10 both qualify.
					if (fromFish.FishData.btFishKind >= minFishId && fromFish.FishData.btFishKind <= maxFishId)
					{
						KillFishList.Add(fromFish.FishData.dwFishID);
						d++;
					}
					//C++中 num大于20时会直接break
					if (d >= 20)
					{
						break;
					}
				}
			}
			// The id packing below matches SendBombFishToServer, with protocolNum as the only
			// difference.
			msg.nListCount = (short)KillFishList.Count;
			byte[] temp = new byte[KillFishList.Count * 4];
			int count = 0;
			foreach (uint fishId in KillFishList)
			{
				byte[] IDArray = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((long)fishId));
				Array.Copy(IDArray, 4, temp, count * 4, 4);
				count++;
			}

			byte[] oldArray = DataParse.StructToBytes(msg);
			byte[] newArray = new byte[oldArray.Length + temp.Length];
			Array.Copy(oldArray, 0, newArray, 0, oldArray.Length);
			Array.Copy(temp, 0, newArray, oldArray.Length, temp.Length);
			GameManager_40000118.Instance.SendGameData(newArray, 180, protocolNum);
		}



		/*
		 * 金头龙影鲨
		 * */
		public void HandleBombFish(CMD_S_HitFish hitFishMsg, List<HitSubFishItem> hitFishItemList)
		{
			// Applies the server's kill list for a bomb-type kill. Each listed fish dies and is
			// paid its base multiplier times the cannon value. Competition fish with group 98 are
			// left alive. The tail then finishes the sequence of the triggering kind.
			int direction = GameManager_40000118.Instance.GetFishPlayerDirection(hitFishMsg.wChairID);
			if (!GameManager_40000118.Instance.IsValidDirection(direction))
			{
				return;
			}
			UIPlayerGroup_40000118 playerGroup = GameUIManager_40000118.Instance.PlayerGroups[direction];

			bool isMe = (playerGroup.UserInfo.iDeskStation == GameManager_40000118.Instance.MyUserInfo.iDeskStation);
			float hideDelay = 2f;
			for (int i = 0; i < hitFishItemList.Count; i++)
			{
				Fish_40000118 fishItem;
				if (FishList.TryGetValue(hitFishItemList[i].dwFishID, out fishItem))
				{
					if(fishItem.FishData.FishKindGroup2== 98)
					{
						continue;
					}
					// The base multiplier table is indexed by kind minus 1, so kind 1 reads entry
					// 0.
					int killedFishBeishu = GameManager_40000118.Instance.ConfigData.fishTypeBaseMul[fishItem.FishData.btFishKind - 1].nBaseMultiple;
					int cannonBeishu = GameManager_40000118.Instance.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
					fishItem.PlayDeadAnimation(2300);
					// The floating number is base multiplier times cannon value. For example, base
					// 20 and cannon 100 show 2000.
					fishItem.ShowGoldNum((killedFishBeishu * cannonBeishu), -1);
					Vector3 fishPos = fishItem.GetFishLocalPosition();
					MoneyPoint moneypoint = new MoneyPoint();
					moneypoint.FishPos = fishPos;
					moneypoint.TargetPos = playerGroup.Trans_Center.position;
					moneypoint.FishBeilv = killedFishBeishu;
					StartCoroutine(CreateMoneyGold(moneypoint, hideDelay, isMe));
					DestroyFish(fishItem, hideDelay);
				}
			}
			//将军鱼死亡
			if (hitFishMsg.btFishKind == 28)
			{
				Fish_40000118 fish_1;
				if (FishList.TryGetValue(hitFishMsg.dwFishID, out fish_1))
				{
					//将军鱼爆炸
					playtexiao(fish_1.transform.position, "Particle_YKZD");
					DestroyFish(fish_1, 0);
					if (hitFishMsg.wChairID == GameManager_40000118.Instance.MyUserInfo.iDeskStation)
					{
						GameUIManager_40000118.Instance.EnableShotGun();
						GameUIManager_40000118.Instance.EnableChangeGunRate();
						GameUIManager_40000118.Instance.EnableCanUseLockFish();
					}
				}
				playerGroup.ShowMoneyRewardEffect(hitFishMsg.iFishScore);
				if (_fish28DeadBombControl)
				{
					Destroy(_fish28DeadBombControl.gameObject);
				}
				_fish28DeadBombControl = null;
			}
			else if (hitFishMsg.btFishKind == 30)
			{
				// For kind 30, dwFishID is compared with 1, 2 and 3 and is not looked up in
				// FishList. Value 2 restores the local player's gun one second later.
				if (hitFishMsg.dwFishID == 1)
				{
					playerGroup.ShowMoneyRewardEffect(hitFishMsg.iFishScore);
				}
				else if (hitFishMsg.dwFishID == 2)
				{
					if (isMe)
					{
						StartCoroutine(DelayRecoverRailgun(1.0f));
					}
					playerGroup.ShowMoneyRewardEffect(hitFishMsg.iFishScore);
				}
				else if (hitFishMsg.dwFishID == 3)
				{

				}
			}
			else if (hitFishMsg.btFishKind == 31 ||
						hitFishMsg.btFishKind == 32 ||
						hitFishMsg.btFishKind == 33)
			{
				Fish_40000118 fish_31;
				// For kinds 31 to 33 the red fish itself is destroyed at once; its victims were
				// handled in the loop above.
				if (FishList.TryGetValue(hitFishMsg.dwFishID, out fish_31))
				{
					DestroyFish(fish_31, 0);
				}
				playerGroup.ShowMoneyRewardEffect(hitFishMsg.iFishScore);
			}
		}
		/// <summary>
		/// After time seconds, turns shooting, gun rotation, rate change and lock back on together.
		/// </summary>
		private IEnumerator DelayRecoverRailgun(float time)
		{
			yield return new WaitForSeconds(time);
			GameUIManager_40000118.Instance.EnableShotGun();
			GameUIManager_40000118.Instance.IsCanRotateGun = true;
			GameUIManager_40000118.Instance.EnableChangeGunRate();
			GameUIManager_40000118.Instance.EnableCanUseLockFish();
		}

		//红鱼天空（三分支红鱼）
		public void HandleRedFishDead(CMD_S_HitFish hitFishMsg, List<HitSubFishItem> hitFishItemList)
		{
			// Handles the red fish kill in two ways. If the red fish is still listed, each victim
			// gets a beam effect from the red fish to the victim, a gold number one second later
			// and a 3 s removal delay. Otherwise the victims die plainly after 2 s. Both paths pay
			// the seat the same total score.
			int direction = GameManager_40000118.Instance.GetFishPlayerDirection(hitFishMsg.wChairID);
			if (!GameManager_40000118.Instance.IsValidDirection(direction))
			{
				return;
			}
			Fish_40000118 _fish33;
			if (FishList.TryGetValue(hitFishMsg.dwFishID, out _fish33))
			{
				// The position is taken before any DestroyFish call, so every beam starts where
				// the red fish was.
				Vector3 fish33Pos = _fish33.GetFishLocalPosition();

				UIPlayerGroup_40000118 playerGroup = GameUIManager_40000118.Instance.PlayerGroups[direction];
				bool isMine = playerGroup.IsMyGroup;

				if (isMine)
				{
					AudioManager_40000118.Instance.PlayEffectFishRed();
				}

				float hideDelay = 3;
				for (int i = 0; i < hitFishItemList.Count; i++)
				{
					Fish_40000118 item;
					if (FishList.TryGetValue(hitFishItemList[i].dwFishID, out item))
					{
						Transform effectTran = Instantiate(GamePoolManager_40000118.Instance.Fish31DeadEffectPrefab) as Transform;
						effectTran.parent = GameUIManager_40000118.Instance.Parent_FirstUI;
						effectTran.localScale = Vector3.one;
						effectTran.localPosition = fish33Pos;
						// The effect is placed at the red fish and given the victim's position as
						// its second point.
						effectTran.GetComponent<Fish31DeadEffect_40000118>().InitData(item.GetFishLocalPosition());
						int killedFishBeishu = GameManager_40000118.Instance.ConfigData.fishTypeBaseMul[item.FishData.btFishKind - 1].nBaseMultiple;
						int cannonBeishu = GameManager_40000118.Instance.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
						item.PlayDeadAnimation(2300);
						StartCoroutine(item.ShowGoldNumDelay(1.0f,
							 (killedFishBeishu * cannonBeishu), -1));

						Vector3 fishPos = item.GetFishLocalPosition();
						MoneyPoint moneypoint = new MoneyPoint();
						moneypoint.FishPos = fishPos;
						moneypoint.TargetPos = playerGroup.Trans_Center.position;
						moneypoint.FishBeilv = killedFishBeishu;
						StartCoroutine(CreateMoneyGold(moneypoint, hideDelay, isMine));
						DestroyFish(item, hideDelay);
					}
				}
				_fish33.ShowGoldNum(hitFishMsg.iFishScore, -1);
				DestroyFish(_fish33, hideDelay);

				playerGroup.ShowMoneyRewardEffect(hitFishMsg.iFishScore);
				// The integer-division multiplier matches HandleHitFish.
				int hitFishBeishu = hitFishMsg.iFishScore / GameManager_40000118.Instance.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
				playerGroup.AddMoneyAnimation(hitFishMsg.iFishScore, hitFishBeishu, direction > 2);
			}
			else
			{
				UIPlayerGroup_40000118 playerGroup = GameUIManager_40000118.Instance.PlayerGroups[direction];
				bool isMine = playerGroup.IsMyGroup;

				float hideDelay = 2;
				for (int i = 0; i < hitFishItemList.Count; i++)
				{
					Fish_40000118 item;
					if (FishList.TryGetValue(hitFishItemList[i].dwFishID, out item))
					{
						int killedFishBeishu = GameManager_40000118.Instance.ConfigData.fishTypeBaseMul[item.FishData.btFishKind - 1].nBaseMultiple;
						int cannonBeishu = GameManager_40000118.Instance.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
						item.PlayDeadAnimation(2300);
						item.ShowGoldNum((killedFishBeishu * cannonBeishu), -1);
						Vector3 fishPos = item.GetFishLocalPosition();
						MoneyPoint moneypoint = new MoneyPoint();
						moneypoint.FishPos = fishPos;
						moneypoint.TargetPos = playerGroup.Trans_Center.position;
						moneypoint.FishBeilv = killedFishBeishu;
						StartCoroutine(CreateMoneyGold(moneypoint, hideDelay, isMine));
						DestroyFish(item,hideDelay);
					}
				}
				playerGroup.ShowMoneyRewardEffect(hitFishMsg.iFishScore);
				int hitFishBeishu = hitFishMsg.iFishScore / GameManager_40000118.Instance.ConfigData.nCannonLevelValList[hitFishMsg.byCannonLevelIndex];
				playerGroup.AddMoneyAnimation(hitFishMsg.iFishScore, hitFishBeishu, direction > 2);
			}
		}

		/*
		 * 移动炸弹鱼
		 * */
		public void HandlerFish26DeadStart(CMD_S_KillFishGU_Ntf hitFishMsg)
		{
			// Does nothing until both config and scene data have arrived, or for a seat that maps
			// to no valid direction.
			if (!GameManager_40000118.Instance.HasReceiveConfigData || !GameManager_40000118.Instance.HasReceiveSenceData)
			{
				return;
			}
			int direction = GameManager_40000118.Instance.GetFishPlayerDirection(hitFishMsg.commmonFishKill.btChairID);
			if (!GameManager_40000118.Instance.IsValidDirection(direction))
			{
				return;
			}
			// The screen effect is spawned even when the bomb fish is no longer listed.
			Transform fish26Transform = Instantiate(GamePoolManager_40000118.Instance.Fish26DeadEffectPrefab) as Transform;
			fish26Transform.parent = GameUIManager_40000118.Instance.Parent_GameUI;
			fish26Transform.localScale = Vector3.one;
			//移动炸弹鱼死亡
			Fish_40000118 bomb;
			if (FishList.TryGetValue(hitFishMsg.commmonFishKill.dwFishID, out bomb))
			{
				DestroyFish(bomb, 0);
			}
			fish26Transform.localPosition = Vector3.zero;
			UIPlayerGroup_40000118 playerGroup = GameUIManager_40000118.Instance.PlayerGroups[direction];
			// Later PaiGu messages reach this controller through HandlerFish26CreateGold and
			// HandlerFish26DeadEnd.
			_fish26DeadControl = fish26Transform.GetComponent<Fish26DeadControl_40000118>();
			_fish26DeadControl.InitData(hitFishMsg, playerGroup);
		}
		/// <summary>
		/// Forwards the running score to the live controller. A message that arrives without a
		/// start, or after the controller is destroyed, is ignored.
		/// </summary>
		public void HandlerFish26CreateGold(CMD_S_PaiGuNtf hitFishMsg)
		{
			if (_fish26DeadControl)
			{
				_fish26DeadControl.SyncGold(hitFishMsg.nFinalScore);
			}
		}
		/// <summary>
		/// Hands the end message to the controller, which is still referenced here after the call.
		/// </summary>
		public void HandlerFish26DeadEnd(CMD_S_PaiGuEndNtf hitFishMsg)
		{
			if (_fish26DeadControl)
			{
				_fish26DeadControl.EndHandler(hitFishMsg);
			}
		}

		/*
		 * 吞噬鱼（小八戒）
		 * */
		public void HandlerFish27DeadStart(CMD_S_KillFish_EYU_Ntf hitFishMsg)
		{
			// Does nothing until both config and scene data have arrived, or for a seat that maps
			// to no valid direction.
			if (!GameManager_40000118.Instance.HasReceiveConfigData || !GameManager_40000118.Instance.HasReceiveSenceData)
			{
				return;
			}

			int direction = GameManager_40000118.Instance.GetFishPlayerDirection(hitFishMsg.commmonFishKill.btChairID);
			if (!GameManager_40000118.Instance.IsValidDirection(direction))
			{
				return;
			}

			// If the fish is gone, the helpers spawn at the local origin.
			Vector3 tempLocalPos = Vector3.zero;
			Fish_40000118 _fish27_;
			if (FishList.TryGetValue(hitFishMsg.commmonFishKill.dwFishID, out _fish27_))
			{
				tempLocalPos = _fish27_.GetFishLocalPosition();
				DestroyFish(_fish27_, 0);
			}

			UIPlayerGroup_40000118 playerGroup = GameUIManager_40000118.Instance.PlayerGroups[direction];
			bool isMe = (hitFishMsg.commmonFishKill.btChairID == GameManager_40000118.Instance.MyUserInfo.iDeskStation);
			int cannonBeishu = GameManager_40000118.Instance.ConfigData.nCannonLevelValList[hitFishMsg.commmonFishKill.btCannonLevelIndex];

			// The score effect sits on the shooter's player group, and every helper reports into
			// it.
			Transform fish27Transform = Instantiate(GamePoolManager_40000118.Instance.Fish27GunEffectPrefab) as Transform;
			fish27Transform.parent = playerGroup.transform;
			fish27Transform.localPosition = Vector3.zero;
			fish27Transform.localScale = Vector3.one;
			fish27Transform.localEulerAngles = Vector3.zero;
			_fish27DeadGunEffect = fish27Transform.GetComponent<Fish27GunEffect_40000118>();
			_fish27DeadGunEffect.InitScore(hitFishMsg.commmonFishKill.iFishScore);

			_fish27DeadSmallDic = new Dictionary<uint, Fish27DeadSmallControl_40000118>();
			// There are three helpers with ids 1 to 3. End messages select a helper by matching
			// nEYuID against these keys.
			for (uint i = 1; i <= 3; i++)
			{
				Transform fish27DeadSmallTran = Instantiate(GamePoolManager_40000118.Instance.Fish27DeadSmallPrefab) as Transform;
				fish27DeadSmallTran.parent = GameUIManager_40000118.Instance.Parent_FirstUI;//小八戒，小精灵（吞噬鱼的特效+等级特效）
				fish27DeadSmallTran.localScale = Vector3.one;
				fish27DeadSmallTran.localPosition = tempLocalPos;

				Fish27DeadSmallControl_40000118 _small27_ = fish27DeadSmallTran.GetComponent<Fish27DeadSmallControl_40000118>();
				_small27_.InitData(i, hitFishMsg.nMinFishID, hitFishMsg.nMaxFishID, playerGroup, _fish27DeadGunEffect, isMe, cannonBeishu);

				_fish27DeadSmallDic.Add(i, _small27_);
			}

			if (isMe)
			{
				GameUIManager_40000118.Instance.DisableShotGun();
				GameUIManager_40000118.Instance.DisableChangeGunRate();
				GameUIManager_40000118.Instance.DisableCanUseLockFish();
				// The local shooter loses fire, rate change and lock here, and auto score updates
				// are paused with 100.0f passed.
				GameUIManager_40000118.Instance.DisableAutoUpdateScore(100.0f);
			}
		}
		/// <summary>
		/// With bIsEnd 1, the helper gets its total and leaves the dictionary. Otherwise the named
		/// victim is unlisted, kept visible and given to the helper as its next target. If the
		/// victim is already gone, the helper picks its own next target.
		/// </summary>
		public void HandlerFish27DeadEnd(CMD_S_EYuEatFishNtf hitFishMsg)
		{

			if (hitFishMsg.bIsEnd == 1)
			{
				Fish27DeadSmallControl_40000118 item;
				if (_fish27DeadSmallDic.TryGetValue((uint)hitFishMsg.nEYuID, out item))
				{
					item.SetEnd(hitFishMsg.nTotalScore);
					_fish27DeadSmallDic.Remove((uint)hitFishMsg.nEYuID);
				}
			}
			else
			{
				Fish27DeadSmallControl_40000118 item;
				if (_fish27DeadSmallDic.TryGetValue((uint)hitFishMsg.nEYuID, out item))
				{
					Fish_40000118 killedItem;
					if (FishList.TryGetValue(hitFishMsg.nKillFishID, out killedItem))
					{
						DestroyFishDonotDestroy(killedItem);
						// The victim keeps its GameObject after DestroyFishDonotDestroy, and this
						// added component gets a delayTime of 20.
						killedItem.gameObject.AddComponent<AutoDestory_40000118>().delayTime = 20;
						item.SetTarget(killedItem, hitFishMsg.nCurScore);
					}
					else
					{
						item.CalculateNextAttackFish();
					}
				}
			}
		}

		/// <summary>
		/// Forwards the call at most once, because the reference is dropped right after.
		/// </summary>
		public void ChangeZTPToBombStatus()
		{
			if (_fish30ZTPBullet)
			{
				_fish30ZTPBullet.ChangeZTPToBombStatus();
			}
			_fish30ZTPBullet = null;
		}
		/*
		 *  金垯龙影鲨
		 * */
		public void HandlerFish30DeadStart(CMD_S_KillFish_HJLP_Ntf hitFishMsg)
		{
			// Does nothing until both config and scene data have arrived, or for a seat that maps
			// to no valid direction.
			if (!GameManager_40000118.Instance.HasReceiveConfigData || !GameManager_40000118.Instance.HasReceiveSenceData)
			{
				return;
			}

			int direction = GameManager_40000118.Instance.GetFishPlayerDirection(hitFishMsg.commmonFishKill.btChairID);
			if (!GameManager_40000118.Instance.IsValidDirection(direction))
			{
				return;
			}
			UIPlayerGroup_40000118 playerGroup = GameUIManager_40000118.Instance.PlayerGroups[direction];
			bool isMe = (hitFishMsg.commmonFishKill.btChairID == GameManager_40000118.Instance.MyUserInfo.iDeskStation);
			int cannonBeishu = GameManager_40000118.Instance.ConfigData.nCannonLevelValList[hitFishMsg.commmonFishKill.btCannonLevelIndex];

			Fish_40000118 fish30;
			if (FishList.TryGetValue(hitFishMsg.commmonFishKill.dwFishID, out fish30))
			{
				// Stores the fish, seat and message for the chained callbacks. A second kind 30
				// death before the chain ends overwrites all three.
				_fish30DeadItem = fish30;
				_fish30DeadPlayerGroup = playerGroup;
				_fish30DeadMsg = hitFishMsg;

				DestroyFishDonotDestroy(_fish30DeadItem);

				// The chain runs as follows. The scale tween finishes; the move tween then runs
				// 1.5 s toward the seat; 1 s into the move the gun particle plays; 1 s later the
				// paoDanType effect starts. The prefab must carry a TweenScale and a
				// TweenPosition.
				TweenScale tweenScale = fish30.GetComponent<TweenScale>();
				tweenScale.SetOnFinished(Fish30DeadScaleEndHandler);
				tweenScale.enabled = true;
				playtexiao(_fish30DeadItem.transform.position, "Particle_HJLP_Boom");

				_fish30DeadItem.DepthUpGun();
			}
		}
		private void Fish30DeadScaleEndHandler()
		{
			TweenPosition tweenPos = _fish30DeadItem.GetComponent<TweenPosition>();
			tweenPos.from = _fish30DeadItem.GetFishLocalPosition();
			// The target is the seat centre, converted into Parent_GameUI local space.
			tweenPos.to = GameUIManager_40000118.Instance.Parent_GameUI.InverseTransformPoint(_fish30DeadPlayerGroup.Trans_Center.position);
			tweenPos.duration = 1.5f;
			tweenPos.SetOnFinished(Fish30DeadMoveEndHandler);
			tweenPos.enabled = true;
			// Invoke looks the method up by its string name, so renaming
			// Fish30DeadStartPlayParticle silently breaks the chain.
			Invoke("Fish30DeadStartPlayParticle", 1);
		}
		private void Fish30DeadStartPlayParticle()
		{
			playtexiao(_fish30DeadPlayerGroup.Fish30DeadParticlePos.position, "Particle_HJLP_Gun");
			Invoke("Fish30DeadStartEffect", 1);
		}
		private void Fish30DeadStartEffect()
		{
			// paoDanType values 1, 2 and 3 each spawn one effect. Any other value spawns nothing,
			// but the shared state is still cleared below.
			switch ((int)_fish30DeadMsg.paoDanType)
			{
				case 1:
					Transform bullet = Instantiate(GamePoolManager_40000118.Instance.bulletZTP) as Transform;
					bullet.parent = GameUIManager_40000118.Instance.Parent_GameUI;
					Vector3 t_pos = GameUIManager_40000118.Instance.Parent_GameUI.InverseTransformPoint(_fish30DeadPlayerGroup.Trans_Center.position);
					t_pos.z = -1000;
					bullet.localPosition = t_pos;
					bullet.localScale = Vector3.one;
					// The bullet's X rotation is 135 for upper seats and -45 otherwise; Y and Z
					// are kept.
					bullet.localEulerAngles = new Vector3((_fish30DeadPlayerGroup.IsUpPlayer ? 135 : -45), bullet.localEulerAngles.y, bullet.localEulerAngles.z);
					// The collider stays off until Fish30ZTPShotDelay arms the bullet 3 s later.
					bullet.GetComponent<Collider>().enabled = false;
					_fish30ZTPBullet = bullet.GetComponent<Bullet_40000118>();
					StartCoroutine(Fish30ZTPShotDelay(3.0f, _fish30DeadPlayerGroup));
					break;
				case 2:
					Transform gunEffect = Instantiate(GamePoolManager_40000118.Instance.Fish30DeadRailgunEffect) as Transform;
					gunEffect.parent = _fish30DeadPlayerGroup.transform;
					gunEffect.localScale = Vector3.one;
					gunEffect.localPosition = Vector3.zero;
					gunEffect.localEulerAngles = Vector3.zero;
					_fish30RailgunGunTip = gunEffect.GetComponent<Fish30DeadRailgunGunTip_40000118>();
					_fish30RailgunGunTip.ChangeCountDownPos(_fish30DeadPlayerGroup.IsUpPlayer);
					StartCoroutine(_fish30RailgunGunTip.StartCountDownDelay(3.0f, _fish30DeadPlayerGroup.IsMyGroup));
					// The seat's gun is switched to status 3. The local player also loses fire,
					// rate change and lock until the gun is restored.
					_fish30DeadPlayerGroup.ChangeGunStatus(3);
					if (_fish30DeadPlayerGroup.IsMyGroup)
					{
						GameUIManager_40000118.Instance.DisableShotGun();
						GameUIManager_40000118.Instance.DisableChangeGunRate();
						GameUIManager_40000118.Instance.DisableCanUseLockFish();
					}
					break;
				case 3:
					Transform zdxEffect = Instantiate(GamePoolManager_40000118.Instance.Fish30DeadZDXEffect) as Transform;
					zdxEffect.parent = GameUIManager_40000118.Instance.Parent_GameUI;
					zdxEffect.localScale = Vector3.one;
					Vector3 t_pos2 = GameUIManager_40000118.Instance.Parent_GameUI.InverseTransformPoint(_fish30DeadPlayerGroup.Trans_Center.position);
					t_pos2.z = -2000;
					zdxEffect.localPosition = t_pos2;
					_fish30DeadZDXEffect = zdxEffect.GetComponent<Fish30DeadZDXEffect_40000118>();
					_fish30DeadZDXEffect.InitData(_fish30DeadMsg.nBaoZhaTimes, _fish30DeadPlayerGroup, _fish30DeadMsg.commmonFishKill.iFishScore);
					break;
			}
			// The seat and message are cleared here, but _fish30DeadItem is not. The move tween
			// ends at 1.5 s, before this runs at 2 s, and its handler needs only the fish.
			_fish30DeadPlayerGroup = null;
			_fish30DeadMsg = new CMD_S_KillFish_HJLP_Ntf();
		}

		/// <summary>
		/// After delay seconds, advances the shared bullet id counter. Only the owning client sends
		/// the shoot message, with level index 1 and cannon type 2. Every client then arms its
		/// bullet copy with the counter's value.
		/// </summary>
		private IEnumerator Fish30ZTPShotDelay(float delay, UIPlayerGroup_40000118 playerGroup)
		{
			yield return new WaitForSeconds(delay);

			var bulletId = ++GameManager_40000118.Instance.BulletIDControl;
			if (playerGroup.IsMyGroup)
			{
				CMD_C_UserShoot msg = new CMD_C_UserShoot();
				msg.byCannonLevelIndex = 1;
				msg.dwBulletID = bulletId;
				msg.fAngle = 0;
				msg.btCurCannonType = 2;
				GameManager_40000118.Instance.SendGameData(msg, 180, 268435457);
			}
			if (_fish30ZTPBullet)
			{
				_fish30ZTPBullet.GetComponent<Collider>().enabled = true;
				_fish30ZTPBullet.InitData(null, playerGroup, Vector3.zero, playerGroup.IsMyGroup, GameManager_40000118.Instance.BulletIDControl, 2, false, 0, 1);
			}
		}
		/// <summary>
		/// Destroys the countdown object if it is alive, then forgets it either way.
		/// </summary>
		public void Fish30RailgunGunEffectDestroy()
		{
			if (_fish30RailgunGunTip)
			{
				Destroy(_fish30RailgunGunTip.gameObject);
			}
			_fish30RailgunGunTip = null;
		}

		/// <summary>
		/// Ends the kind 30 chain. The fish object goes one second later, and the reference is
		/// cleared so a new death can start cleanly.
		/// </summary>
		private void Fish30DeadMoveEndHandler()
		{
			Destroy(_fish30DeadItem.gameObject, 1f);
			_fish30DeadItem = null;
		}

		/*
		 * 大财金
		 * */
		public void HandlerFish29Dead(CMD_S_KillFish_DaCaiJin_Ntf hitFishMsg)
		{
			// Does nothing until both config and scene data have arrived, or for a seat that maps
			// to no valid direction.
			if (!GameManager_40000118.Instance.HasReceiveConfigData || !GameManager_40000118.Instance.HasReceiveSenceData)
			{
				return;
			}

			int direction = GameManager_40000118.Instance.GetFishPlayerDirection(hitFishMsg.commmonFishKill.btChairID);
			if (!GameManager_40000118.Instance.IsValidDirection(direction))
			{
				return;
			}

			//将大财金从鱼列表中删掉
			UIPlayerGroup_40000118 playerGroup = GameUIManager_40000118.Instance.PlayerGroups[direction];
			bool isMe = (hitFishMsg.commmonFishKill.btChairID == GameManager_40000118.Instance.MyUserInfo.iDeskStation);
			int cannonBeishu = GameManager_40000118.Instance.ConfigData.nCannonLevelValList[hitFishMsg.commmonFishKill.btCannonLevelIndex];

			Fish_40000118 fish29;
			if (FishList.TryGetValue(hitFishMsg.commmonFishKill.dwFishID, out fish29))
			{
				// The fish leaves FishList, so later ChangeFish29Score messages for its id no
				// longer find it.
				DestroyFishDonotDestroy(fish29);

				fish29.SetFishDepth(2700);//大财金深度层级，以下有两个特效，所以深度=最深深度-2

				//oneffect
				_fish29DeadEffectControl = fish29.gameObject.AddComponent<Fish29DeadEffectControl_40000118>();
				_fish29DeadEffectControl.InitData(fish29, hitFishMsg.commmonFishKill.iFishScore, playerGroup, isMe, cannonBeishu);

				//twoeffect
				Transform gunTransform = Instantiate(GamePoolManager_40000118.Instance.Fish29GunEffectPrefab) as Transform;
				gunTransform.parent = playerGroup.transform;
				// The gun effect is offset 220 units down and -1000 in z from the seat's origin.
				gunTransform.localPosition = new Vector3(0, -220, -1000);
				gunTransform.localScale = Vector3.one;
				gunTransform.localEulerAngles = Vector3.zero;
				gunTransform.GetComponent<Fish29DeadGunEffect_40000118>().InitData(hitFishMsg.iDiceNum, hitFishMsg.iExtraScore, _fish29DeadEffectControl, isMe, playerGroup);
			}
		}

		/// <summary>
		/// Rewrites the number on a still-listed kind 29 fish; depth -1 is passed through
		/// unchanged.
		/// </summary>
		public void ChangeFish29Score(CMD_S_DaCaiJinScoreChg_Ntf msg)
		{
			Fish_40000118 fish;
			if (FishList.TryGetValue(msg.dwFishID, out fish))
			{
				fish.SetLabelNumText(msg.nCurScore, -1);
			}
		}

		/// <summary>
		/// Waits delay seconds before the coin flight. For the local player, the create sound
		/// plays, then the move sound 0.2 s later.
		/// </summary>
		public IEnumerator CreateMoneyGold(MoneyPoint moneyPoint, float delay, bool isMine = false, bool isBoss = false)
		{
			yield return new WaitForSeconds(delay);
			GoldEffectManager_40000118.Instance.PlayGoldEffect(moneyPoint);

			if (isMine)
			{
				AudioManager_40000118.Instance.PlayGoldCreate();
				yield return new WaitForSeconds(0.2f);
				AudioManager_40000118.Instance.PlayGoldMove();
			}
		}

		/// <summary>
		/// Delayed form of playtexiao.
		/// </summary>
		public IEnumerator PlayTeXiaoDelay(Vector3 weizhi, string psName, float delay)
		{
			yield return new WaitForSeconds(delay);
			playtexiao(weizhi, psName);
		}

		/// <summary>
		/// Loads the particle prefab by name on every call, places a copy at the given world
		/// position under Parent_FirstUI, and destroys it after 10 s. A missing bundle or name
		/// plays nothing.
		/// </summary>
		public void playtexiao(Vector3 weizhi, string psName)
		{
			GameObject go = GetParticleByName(psName);
			if (go)
			{
				GameObject ParticleParent = Instantiate(go) as GameObject;
				ParticleParent.transform.parent = GameUIManager_40000118.Instance.Parent_FirstUI;
				ParticleParent.transform.position = weizhi;
				ParticleParent.transform.localScale = Vector3.one;
				Destroy(ParticleParent, 10f);
			}
		}

		public AssetBundle particleAB;
		/// <summary>
		/// The asset name is psName with "_Prefab" appended. The result is null when particleAB is
		/// unset or the asset does not exist.
		/// </summary>
		public GameObject GetParticleByName(string psName)
		{
			GameObject go = null;
			if (particleAB)
			{
				go = particleAB.Load(psName + "_Prefab") as GameObject;
			}
			return go;
		}


		/// <summary>
		/// Every read advances the counter, so read it once per fish. Reads return 32, 34, ... up
		/// to 2000, and the next read wraps to 30.
		/// </summary>
		public int GetFishLayer
		{
			get
			{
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

		/// <summary>
		/// Searches the scene on first access, or after the cached instance is destroyed, and
		/// returns null if no such component exists.
		/// </summary>
		public static FishManager_40000118 Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType(typeof(FishManager_40000118)) as FishManager_40000118;
				}
				return _instance;
			}
		}
		public int GetFishDepthByFishKind(int fishKind)
		{
			// Fixed depth per kind. Kinds without a case, such as 26, 27 and 31 upward, get 30.
			// For example, kind 1 gives 840 and kind 24 gives 17.
			int depth = 30;
			switch (fishKind)
			{
				case 1:
					{
						depth = 840;
						break;
					}
				case 2:
					{
						depth = 810;
						break;
					}
				case 3:
					{
						depth = 780;
						break;
					}
				case 4:
					{
						depth = 750;
						break;
					}
				case 5:
					{
						depth = 720;
						break;
					}
				case 6:
					{
						depth = 120;
						break;
					}
				case 7:
					{
						depth = 150;
						break;
					}
				case 8:
					{
						depth = 660;
						break;
					}
				case 9:
					{
						depth = 630;
						break;
					}
				case 10:
					{
						depth = 600;
						break;
					}
				case 11:
					{
						depth = 570;
						break;
					}
				case 12:
					{
						depth = 540;
						break;
					}
				case 13:
					{
						depth = 690;
						break;
					}
				case 14:
					{
						depth = 480;
						break;
					}
				case 15:
					{
						depth = 450;
						break;
					}
				case 16:
					{
						depth = 420;
						break;
					}
				case 17:
					{
						depth = 510;
						break;
					}
				case 18:
					{
						depth = 360;
						break;
					}
				case 19:
					{
						depth = 330;
						break;
					}
				case 20:
					{
						depth = 300;
						break;
					}
				case 21:
					{
						depth = 390;
						break;
					}
				case 22:
					{
						depth = 90;
						break;
					}
				case 23:
					{
						depth = 30;
						break;
					}
				case 24:
					{
						depth = 17;
						break;
					}
				case 25:
					{
						depth = 270;
						break;
					}
				case 28:
					{
						depth = 240;
						break;
					}
				case 29:
					{
						depth = 210;
						break;
					}
				case 30:
					{
						depth = 180;
						break;
					}
			}
			return depth;
		}
		//获取两个坐标点间的角度
		public float GetAngleBetweenTwoPos(Vector3 pos1, Vector3 pos2)
		{
			// Returns the direction from pos1 to pos2 in degrees, counterclockwise from +x,
			// shifted into the 0 to 360 range; z is ignored. For example, pos2 straight below pos1
			// gives Atan2(-1, 0) = -90, which becomes 270.
			float dx = pos2.x - pos1.x;
			float dy = pos2.y - pos1.y;
			float rotation = Mathf.Atan2(dy, dx) * 360 / (2 * Mathf.PI);
			rotation = rotation < 0 ? 360 + rotation : rotation;
			return rotation;
		}
		public void Fish24AutoDestroy(CMD_S_NotifyFishInvalid fishData)
		{
			Fish_40000118 fish24;
			if (FishList.TryGetValue(fishData.unFishID, out fish24))
			{
				// Removes the fish at once, with zero delay, when the server says it is no longer
				// valid.
				Instance.DestroyFish(fish24);
			}
		}

		/*
		 * reconnect init
		 * */
		public void ReconnectInit()
		{
			//吞噬鱼销毁
			if (_fish26DeadControl)
			{
				// Reconnect teardown: each held special-kill object is destroyed if alive and its
				// field is nulled, so stale sequences cannot receive later messages.
				Destroy(_fish26DeadControl.gameObject);
			}
			_fish26DeadControl = null;
			if (_fish27DeadSmallDic != null)
			{
				// Each kind 27 helper is destroyed; the dictionary is then dropped, and a new
				// start rebuilds it.
				foreach (var child in _fish27DeadSmallDic.Values)
				{
					if (child)
					{
						Destroy(child.gameObject);
					}
				}
			}
			_fish27DeadSmallDic = null;
			if (_fish27DeadGunEffect)
			{
				Destroy(_fish27DeadGunEffect.gameObject);
			}
			_fish27DeadGunEffect = null;
			//炸弹鱼死亡销毁
			if (_fish28DeadBombControl)
			{
				Destroy(_fish28DeadBombControl.gameObject);
			}
			_fish28DeadBombControl = null;
			//大财金死亡销毁
			if (_fish29DeadEffectControl)
			{
				// This object is the kind 29 fish itself, which carries the effect controller.
				Destroy(_fish29DeadEffectControl.gameObject);
			}
			_fish29DeadEffectControl = null;

			//金头龙影鲨自动跟踪销毁
			if (_fish30RailgunGunTip)
			{
				Destroy(_fish30RailgunGunTip.gameObject);
			}
			_fish30RailgunGunTip = null;
			if (_fish30ZTPBullet)
			{
				Destroy(_fish30ZTPBullet.gameObject);
			}
			_fish30ZTPBullet = null;
			if (_fish30DeadZDXEffect)
			{
				Destroy(_fish30DeadZDXEffect.gameObject);
			}
			_fish30DeadZDXEffect = null;
		}
		void OnDestroy()
		{
			// Clears the cache, so Instance searches the scene again on its next use.
			_instance = null;
		}
		/// <summary>
		///  比赛场改
		/// </summary>
		private UnityEngine.Object competition_fish;
		private UnityEngine.Object competition_little_boss_fish;
		private UnityEngine.Object competition_big_boss_fish;
		public bool IsAssetInitComplete = false;
    }
}
