/*
 * Plays a frame animation on the attached UISprite by cycling through the atlas sprites whose
 * names start with NamePrefix, in name order. Update advances at most one frame per call at
 * Framerate, timed in real time. A non-looping run stops after its last frame and fires
 * endOnceCallBack once. Play, Pause, ResetToBeginning and SetToLastFrame let other code drive it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game_40000118
{
    [RequireComponent(typeof(UISprite))]
    public class FishSpriteAnimation_40000118 : MonoBehaviour
    {
        public int Framerate = 30;


        public string NamePrefix;

        public bool Loop;

        public bool PixelSnap;
      
        protected UISprite mSprite;
        protected float mDelta = 0f;
        protected bool mActive = true;
        protected List<string> mSpriteNames = new List<string>();
        protected int mIndex = 0;


        public delegate void EndOnceCallBack();

        [HideInInspector]
        public EndOnceCallBack endOnceCallBack;
        

        public bool isLastFrame
        {
            get { return mIndex == mSpriteNames.Count-1; }
        }

        public string CurSpriteName
        {
            get
            {
                // Needs at least one matched sprite; with an empty list, index 0 is out of range.
                return mSpriteNames[mIndex];
            }
        }

        public int CurFrame
        {
            get
            {
                return mIndex;
            }
        }

        void Start()
        {
            RebuildSpriteList();
        }
        // Update is called once per frame
        void Update()
        {
            if (Time.timeScale == 0f)
            {
                return;
            }
            if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && Framerate > 0)
            {
                // Uses RealTime, but still pauses while timeScale is 0 because of the check above.
                mDelta += RealTime.deltaTime;
                float rate = 1f / Framerate;
                // With Framerate 30 the rate is about 0.033 s. Only one frame is stepped per
                // Update and the rest of mDelta carries over, so a slow frame delays the animation
                // rather than skipping frames.
                if (rate < mDelta)
                {
                    mDelta = (rate > 0f) ? mDelta - rate : 0f;
                    if (++mIndex >= mSpriteNames.Count)
                    {
                        mIndex = 0;
                        // After the last frame, a non-looping run sets mIndex to 0 but the sprite
                        // keeps showing the last frame, since the name is only updated while
                        // active. CurFrame then reads 0.
                        mActive = Loop;

                        if (!mActive)
                        {
                            if (endOnceCallBack != null)
                            {
                                endOnceCallBack();
                            }
                            endOnceCallBack = null;
                        }
                    }

                    if (mActive)
                    {
                        mSprite.spriteName = mSpriteNames[mIndex];
                        if (PixelSnap) mSprite.MakePixelPerfect();
                    }
                }
            }
        }

        public void RebuildSpriteList()
        {
            if (mSprite == null) mSprite = GetComponent<UISprite>();
            mSpriteNames.Clear();

            if (mSprite != null && mSprite.atlas != null)
            {
                List<UISpriteData> sprites = mSprite.atlas.spriteList;

                for (int i = 0, imax = sprites.Count; i < imax; ++i)
                {
                    UISpriteData sprite = sprites[i];

                    if (string.IsNullOrEmpty(NamePrefix) || sprite.name.StartsWith(NamePrefix))
                    {
                        mSpriteNames.Add(sprite.name);
                    }
                }
                // The default string sort means frame numbers need zero padding: "Fish10" sorts
                // before "Fish2".
                mSpriteNames.Sort();
            }
        }

        /// <summary>
        /// 播放
        /// </summary>
        public void Play()
        {
            mActive = true;
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause()
        {
            mActive = false;
        }

        /// <summary>
        /// 重置到第一针
        /// </summary>
        public void ResetToBeginning()
        {
            // Restarts even a stopped animation and shows frame 0 at once.
            mActive = true;
            mIndex = 0;

            if (mSprite != null && mSpriteNames.Count > 0)
            {
                mSprite.spriteName = mSpriteNames[mIndex];
                if (PixelSnap) mSprite.MakePixelPerfect();
            }
        }

        /// <summary>
        /// 进度到最后一祯
        /// </summary>
        public void SetToLastFrame()
        {
            if (mSprite != null && mSpriteNames.Count > 0)
            {
                // Leaves mActive unchanged, so a running animation wraps to frame 0 on its next
                // step.
                mIndex = mSpriteNames.Count - 1;
                mSprite.spriteName = mSpriteNames[mIndex];
                if (PixelSnap) mSprite.MakePixelPerfect();
            }
        }
    }
}
