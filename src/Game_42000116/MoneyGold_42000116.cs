using UnityEngine;
using System.Collections;

namespace Game_42000116
{
	public class MoneyGold_42000116 : MonoBehaviour 
	{
		/// <summary>
		/// Both components are cached on first Init, so a coin reused from the pool looks them up
		/// only once.
		/// </summary>
		private UISpriteAnimation SpriteAni;
		private TweenPosition _tp;
		private Vector3 TargetPos;
		private bool IsCanMove;
		
		public void Init(  Vector3 targetPos)
		{
			if (SpriteAni == null)
			{
				SpriteAni = GetComponent<UISpriteAnimation>();
			}

			if (!_tp)
			{
				_tp = GetComponent<TweenPosition>();
				// The finish callback is registered only when the tween is first cached.
				_tp.SetOnFinished(MoveEndHandler);
			}
		
			SpriteAni.ResetToBeginning();
			SpriteAni.enabled = true;
			TargetPos = targetPos;
			StartCoroutine(GoldJump());
		}
		
		IEnumerator GoldJump()
		{


			// The coin first moves away from the target's vertical side, then falls back toward
			// it. Starting at 500 and decelerating at 2222 per second, it hops about 56 units in
			// about 0.22 seconds, then falls about 45 units while speeding up to 450.
			bool isReversal =  TargetPos.y > 0;
			float speed = 500f;
			float acc = 2222f;
			while (speed > 0)
			{
				transform.localPosition += new Vector3(0, Time.deltaTime * speed * (isReversal ? -1: 1), 0);
				speed -= acc * Time.deltaTime;
				yield return null;
			}
			
			while (speed < 450f)
			{
				transform.localPosition -= new Vector3(0, Time.deltaTime * speed * (isReversal ? -1: 1), 0);
				speed += acc * Time.deltaTime;
				yield return null;
			}
			
			// After a half-second pause, the tween runs from wherever the hop left the coin to
			// TargetPos.
			yield return new WaitForSeconds(0.5f);
			_tp.from = transform.localPosition;
			_tp.to = TargetPos;
			_tp.ResetToBeginning();
			_tp.enabled = true;		
		}
		
		
		/// <summary>
		/// Fires when the tween finishes, returning the coin to the pool.
		/// </summary>
		void MoveEndHandler()
		{
			GamePoolManager_42000116.Instance.GoldSpawnPool.Despawn(transform);
		}
	}
}
