// Replaces NGUI's UISpriteAnimation: steps the UISprite of its object through the atlas sprites named namePrefix... at framesPerSecond.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	/// <summary>Frames a placeholder atlas lends an animation whose prefix it has no sprites for: namePrefix + "01" ... "08".</summary>
	const int PlaceholderFrames = 8;

	[SerializeField] protected int mFPS = 30;
	[SerializeField] protected string mPrefix = "";
	[SerializeField] protected bool mLoop = true;
	/// <summary>Each frame takes its sprite's size.</summary>
	public bool Snap = true;

	protected float mDelta = 0f;
	protected int mIndex = 0;
	protected bool mActive = true;
	protected List<string> mSpriteNames = new List<string>();
	protected string mBuiltFor;

	public int frames { get { return mSpriteNames.Count; } }

	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

	public string namePrefix { get { return mPrefix; } set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } } }

	public bool loop { get { return mLoop; } set { mLoop = value; } }

	public bool isPlaying { get { return mActive; } }

	UISprite sprite { get { return NGUITools.Find<UISprite>(gameObject); } }

	protected virtual void Start () { RebuildSpriteList(); }

	protected virtual void Update ()
	{
		if (!mActive || mFPS <= 0) return;
		if (mBuiltFor != mPrefix) RebuildSpriteList();
		if (mSpriteNames.Count < 2) return;

		mDelta += RealTime.deltaTime;
		float rate = 1f / mFPS;
		while (mActive && mDelta >= rate)
		{
			mDelta -= rate;
			if (++mIndex >= mSpriteNames.Count)
			{
				mIndex = 0;
				mActive = mLoop;
			}
			if (mActive) ShowFrame();
		}
	}

	void ShowFrame ()
	{
		UISprite sp = sprite;
		if (sp == null || mIndex >= mSpriteNames.Count) return;
		sp.spriteName = mSpriteNames[mIndex];
		if (Snap) sp.MakePixelPerfect();
	}

	/// <summary>Collects the atlas sprites that start with namePrefix, in name order.</summary>
	public void RebuildSpriteList ()
	{
		mBuiltFor = mPrefix;
		mSpriteNames.Clear();
		UISprite sp = sprite;
		if (sp == null || sp.atlas == null) return;

		List<UISpriteData> list = sp.atlas.spriteList;
		for (int i = 0; i < list.Count; ++i)
		{
			if (list[i] == null || string.IsNullOrEmpty(list[i].name)) continue;
			if (string.IsNullOrEmpty(mPrefix) || list[i].name.StartsWith(mPrefix)) mSpriteNames.Add(list[i].name);
		}
		if (mSpriteNames.Count < 2 && !string.IsNullOrEmpty(mPrefix))
		{
			mSpriteNames.Clear();
			for (int i = 1; i <= PlaceholderFrames; ++i) mSpriteNames.Add(mPrefix + i.ToString("00"));
		}
		mSpriteNames.Sort(string.CompareOrdinal);
	}

	public void Play () { mActive = true; }

	public void Pause () { mActive = false; }

	/// <summary>Back to the first frame, playing.</summary>
	public void ResetToBeginning ()
	{
		mActive = true;
		mIndex = 0;
		mDelta = 0f;
		if (mBuiltFor != mPrefix) RebuildSpriteList();
		if (mSpriteNames.Count > 0) ShowFrame();
	}
}
