/*
 * Cycles the UISprite on the same GameObject through atlas sprites, chosen by name prefix and a
 * two-digit number, at FramesPerSecond. RebuildSpriteList must run first: it fetches the sprite
 * and fills the sorted frame list that Update steps through. Update does nothing while that list
 * holds fewer than two names. Play, Pause and ResetToBeginning only change the shared mActive flag
 * and frame index.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameUISpriteAnimation : MonoBehaviour
{
	
	public int FramesPerSecond = 30;
	public string NamePrefix = string.Empty;
	public bool Loop = true;
	public bool Snap = false;
    /// <summary>
    /// Selects frames in RebuildSpriteList: 0 keeps names whose number is 10 or less, 1 keeps those
    /// above 10, and 2 keeps every prefixed name; any other value keeps none.
    /// </summary>
    public byte Type = (byte)0;

	protected UISprite mSprite;
	protected float mDelta = 0f;
	protected int mIndex = 0;
	protected bool mActive = true;
	protected List<string> mSpriteNames = new List<string>();

	public bool isPlaying { get { return mActive; } }
	protected virtual void Update()
	{
        if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && FramesPerSecond > 0)
        {
            mDelta += RealTime.deltaTime;
            float rate = 1f / FramesPerSecond;
            if (rate < mDelta)
            {
                // Only one frame advances per Update, and the leftover time carries over; at 30
                // fps the rate is about 0.0333, so an mDelta of 0.05 shows one frame and keeps
                // 0.0167.
                mDelta = (rate > 0f) ? mDelta - rate : 0f;
                if (++mIndex >= mSpriteNames.Count)
                {
                    mIndex = 0;
                    // On wrap with Loop false, the animation stops and the last frame stays on
                    // screen, because the sprite name below is not set.
                    mActive = Loop;
                }
                if (mActive)
                {
                    mSprite.spriteName = mSpriteNames[mIndex]; 
                    if (Snap)
                    {
                        mSprite.MakePixelPerfect();
                    }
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
                    if (Type == 2)
                    {
                        mSpriteNames.Add(sprite.name);
                    }
                    else
                    {
                        // Reads the two characters at index 6 and 7 of each name, so names must be
                        // at least eight characters long; e.g. "07" there parses to 7 and counts
                        // as 10 or less.
                        string tempnum = sprite.name.Substring(6, 2);
                        int tempintnum = 0;
                        if (int.TryParse(tempnum, out tempintnum))
                        {
                            if (Type == 0 && tempintnum <= 10)//应该匹配小于等于10
                            {
                                mSpriteNames.Add(sprite.name);
                            }
                            else if (Type == 1 && tempintnum > 10)//应该匹配大于10
                            {
                                mSpriteNames.Add(sprite.name);
                            }
                        }
                    }
				}
			}
			// Uses the default string comparer, so frames follow name order, not numeric order:
			// "x10" sorts before "x9".
			mSpriteNames.Sort();
		}
	}

	
	public void Play() { mActive = true; }
	public void Pause() { mActive = false; }

	/// <summary>
	/// Reset the animation to the beginning.
	/// </summary>
	public void ResetToBeginning()
	{
		mActive = true;
		mIndex = 0;
		if (mSprite != null && mSpriteNames.Count > 0)
		{
			// Shows frame 0 at once; mDelta is not reset, so leftover time may bring the next
			// frame sooner.
			mSprite.spriteName = mSpriteNames[mIndex];
			if (Snap) mSprite.MakePixelPerfect();
		}
	}
}
