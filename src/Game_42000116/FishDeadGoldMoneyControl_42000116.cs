/*
 * Keeps a pooled gold-number label on its fish every frame, at local z -1000. Once the fish
 * reference is gone, it moves the label back under the gold-number pool and despawns it.
 */
using UnityEngine;

namespace Game_42000116
{
	/// <summary>
	/// 鱼死亡时的倍数动画
	/// </summary>
	public class FishDeadGoldMoneyControl_42000116 : MonoBehaviour
	{

		[HideInInspector]
		public Transform FishTrans;

		void Start ()
		{
		
		}

		void LateUpdate ()
		{
			if (FishTrans) {
				transform.position = FishTrans.position;
				transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y,-1000);
			} else {
				transform.parent = GamePoolManager_42000116.Instance.GoldNumSpawnPool.transform;
				GamePoolManager_42000116.Instance.GoldNumSpawnPool.Despawn(transform);
			}
		}
	}
}
