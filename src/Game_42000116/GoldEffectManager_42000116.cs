/*
 * Spawns pooled coin sprites near a dead fish and sends each one flying to a target point.
 * PlayGoldEffect works out how many coins to show, then starts CreateGoldEffect, which spawns one
 * coin every 0.2 seconds. Each coin's MoneyGold_42000116 component handles its own hop, its flight
 * and its return to the pool. Instance finds the scene object lazily, and OnDestroy clears it.
 */
using UnityEngine;
using System.Collections;
using Game_Fish;

namespace Game_42000116
{
	public class GoldEffectManager_42000116 : MonoBehaviour 
	{
		public static GoldEffectManager_42000116 Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType(typeof(GoldEffectManager_42000116)) as GoldEffectManager_42000116;
				}
				return _instance;
			}
		}
		private static GoldEffectManager_42000116 _instance;
		
		/// <summary>
		/// 钱币飞行效果
		/// </summary>
		/// <param name="moneyPoint"></param>
		public void PlayGoldEffect(MoneyPoint moneyPoint)
		{
			// The count is half the multiplier, capped at 15: 40 gives 20 and then 15, 7 gives 3,
			// and 1 gives 0, which spawns no coins.
			int showCount =  moneyPoint.FishBeilv;
			showCount /= 2;
			showCount = showCount > 15 ? 15 : showCount;;
			// Coins are placed by localPosition under the pool, so the world-space target is
			// converted into the pool's local space first.
			moneyPoint.TargetPos = GamePoolManager_42000116.Instance.GoldSpawnPool.transform.InverseTransformPoint(moneyPoint.TargetPos);
			StartCoroutine(CreateGoldEffect(showCount, moneyPoint));	
		}
		
		/// <summary>
		/// This overload uses _beilv as the coin count directly and passes TargetPos on without
		/// converting it.
		/// </summary>
		public void PlayGoldEffect(MoneyPoint moneyPoint, float wait_time, int _beilv)
		{
			
			StartCoroutine(CreateGoldEffect(_beilv, moneyPoint, wait_time));	
		}
		
		IEnumerator CreateGoldEffect(int moneyNum, MoneyPoint moneyPoint, float _wait_time = 0)
		{
			// The first overload passes no delay, so this yields for zero seconds.
			yield return new WaitForSeconds(_wait_time);
			
			for (int i = 0; i < moneyNum; i++)
			{
				Transform moneyTrans;
					moneyTrans = GamePoolManager_42000116.Instance.Money1Assets;
					// Random.Range's integer upper bound is exclusive, so the offset falls between
					// -24 and 25.
					int distance = 25 - Random.Range(0, 50);
					Transform moneyGoTrans = GamePoolManager_42000116.Instance.GoldSpawnPool.Spawn(moneyTrans);
					moneyGoTrans.localScale = Vector3.one;
					moneyGoTrans.localPosition = new Vector3(moneyPoint.FishPos.x + distance, moneyPoint.FishPos.y, 0);
					moneyGoTrans.GetComponent<MoneyGold_42000116>().Init(new Vector3(moneyPoint.TargetPos.x, moneyPoint.TargetPos.y, 0));
					yield return new WaitForSeconds(0.2f);
			}
			
		}

		void OnDestroy()
		{
			_instance = null;
		}
	}
}
