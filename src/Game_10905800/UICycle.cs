/*
 * Shows a spinning coloured ring that blinks a few times and then stays lit. Init must run before
 * ShowColor: it fills in the renderer and the parent UITower, and adds a looping 0–360°
 * TweenRotation only when none exists. ShowColor takes a texture from the tower's mTexture array,
 * shows the object and schedules Flash with Invoke. Flash keeps rescheduling itself until its
 * count passes mFalshCount. Hide cancels any pending Flash and deactivates the object.
 */
using UnityEngine;

namespace Game_10905800
{
	public class UICycle : MonoBehaviour
	{
		// 闪烁图片
		[HideInInspector]
		public MeshRenderer mLightRender;
		// tower
		[HideInInspector]
		public UITower mTower;
		// 旋转
		[HideInInspector]
		public TweenRotation mRota;
		private int mCurCount = 0;
		private float mDuration = 0.2f;
		private int mFalshCount = 4;

		/// <summary>
		/// 初始化
		/// </summary>
		public void Init()
		{
			if(null == mLightRender)
			{
				mLightRender = gameObject.GetComponent<MeshRenderer>();
			}

			if(null == mTower)
			{
				mTower = NGUITools.FindInParents<UITower>(gameObject);
			}

			if(null == mRota)
			{
				mRota = gameObject.GetComponent<TweenRotation>();

				if(null == mRota)
				{
					mRota = gameObject.AddComponent<TweenRotation>();
					mRota.style = UITweener.Style.Loop;
					mRota.to = new Vector3(0f, 0f, 360f);
					mRota.duration = 1f;
					mRota.enabled = true;
				}
			}
		}

		/// <summary>
		/// 显示光圈
		/// </summary>
		public void ShowColor(int nIndex)
		{
			mRota.enabled = true;
			mRota.ResetToBeginning();
			mCurCount = 0;
			// nIndex must be a valid index into the tower's mTexture array.
			mLightRender.material.mainTexture = mTower.mTexture[nIndex];
			gameObject.SetActive(true);
			Invoke("Flash", mDuration);
		}

		/// <summary>
		/// 灯光闪烁，最后停留在点亮效果
		/// </summary>
		public void Flash()
		{
			// Trace with mFalshCount 4: counts 1 to 4 give hidden, shown, hidden, shown; at 5 the
			// count exceeds 4, so the ring is forced visible and the timer stops. That is five
			// steps of 0.2 s each.
			++mCurCount;
			gameObject.SetActive( 0 == mCurCount % 2);
			if(mFalshCount < mCurCount)
			{
				mCurCount = 0;
				gameObject.SetActive(true);
				CancelInvoke("Flash");
			}
			else
			{
				Invoke("Flash", mDuration);
			}
		}

		/// <summary>
		/// 隐藏
		/// </summary>
		public void Hide()
		{
			CancelInvoke("Flash");
			mCurCount = 0;
			gameObject.SetActive(false);
		}
	}
}
