//------------------------ 闪烁图片 -----------------------
using UnityEngine;
using System.Collections;

namespace Game_10905800
{
	/// <summary>
	/// While mColorIndex is non-negative, swaps the renderer texture between the chosen colour and
	/// white every 0.3 s of unscaled time.
	/// </summary>
	public class UILight : MonoBehaviour
	{
		private float mCurTime = 0;
		/// <summary>
		/// Tick counter: odd ticks show the colour, even ticks show white.
		/// </summary>
		private int mCount = 0;
		// 颜色下标
		private int mColorIndex = -1;
		// 时间间隔
		private float mDuration = 0.3f;
		// 闪烁图片
		[HideInInspector]
		public MeshRenderer mLightRender;
		/// <summary>
		/// Order is 0 red, 1 green, 2 yellow, 3 white; LoadTexture fills the array, and StartFlash
		/// and StopFlash read index 3 directly.
		/// </summary>
		[HideInInspector]
		public Texture[] mTexture = new Texture[4];

		void Start()
		{
			mLightRender = GetComponent<MeshRenderer>();
		}

		/// <summary>
		/// 加载贴图
		/// </summary>
		/// <returns>The texture.</returns>
		public IEnumerator LoadTexture()
		{
			string[] resStrArray = new string[] { "Light_Red", "Light_Green", "Light_Yellow", "Light_White" };
			for (int i = 0; i < 4; ++i)
			{
				// Loads one bundle per frame. Unload(false) frees the bundle but keeps the loaded
				// texture.
				AssetBundle temp = AssetBundle.CreateFromMemoryImmediate ( CommonManager.UnPackFile(10905800u, true, "/Image/Light/" + resStrArray[i] + ".u3d") );
				yield return null;
				mTexture[i] = temp.mainAsset as Texture;
				temp.Unload(false);
			}

			Debug.LogError("加载灯完成！！！");
		}

		void Update()
		{
			if(0 <= mColorIndex)
			{
				// NGUI's RealTime is not affected by Time.timeScale, so the blink keeps going when
				// the game is paused.
				mCurTime += RealTime.deltaTime;
				if(mDuration <= mCurTime)
				{
					mCount++;
					// StartFlash shows white, so the first tick after 0.3 s shows the colour.
					int index = (0 < mCount % 2) ? mColorIndex : 3;
					if(null != mTexture[index])
					{
						mLightRender.material.mainTexture = mTexture[index];
					}
					mCurTime = 0;
				}
			}
		}

		/// <summary>
		/// 开启闪烁
		/// </summary>
		/// <param name="nColor">0:红，1：绿，2：黄，3：白.</param>
		public void StartFlash(int nColor)
		{
			mLightRender.material.mainTexture = mTexture[3];
			mColorIndex = nColor; 
			mCurTime = 0;
			mCount = 0;
			this.enabled = true;
		}

		/// <summary>
		/// 停止闪烁
		/// </summary>
		public void StopFlash()
		{
			mLightRender.material.mainTexture = mTexture[3];
			mColorIndex = -1;
			mCurTime = 0;
			mCount = 0;
			// Disabling the component stops Update, and the light is left white.
			this.enabled = false;
		}

	}
}
