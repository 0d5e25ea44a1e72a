/*
 * Pooled lightning sprite that stretches from width 1 to the given distance in about 0.25 s and
 * then holds. Over the last 0.35 s of its lifetime it shrinks in width, and in height toward 10,
 * before returning to the thunder pool. StartEffect resets the state and must be called after
 * Awake has cached the sprite and its original height.
 */
namespace Game_42000106{
public class EffectThunder_42000106 : UnityEngine.MonoBehaviour {

	float ExitTime = 0;

	float ReduceWidthRate = 0;

	float ReduceHeightRate = 0;

	float BeginReduceTime = 0;

	float AddWidthRate = 0;

	int OldHeight = 0;

	bool HasReduce = false;

	bool IsFinish = false;

	bool BeginMove = false;

	UISprite MyUISprite = null;

	int	TargetWitdh = 0;

	// Use this for initialization
	void Awake () {
		MyUISprite = GetComponent<UISprite>();
		OldHeight = MyUISprite.height;
		UnityEngine.Debug.LogError(name);
	}
	
	// Update is called once per frame
	void Update () {
		if (!BeginMove)
			return;

		if (!IsFinish)
		{
			if (MyUISprite.width < TargetWitdh)
			{
				// Growth is truncated each frame: at 60 fps a target of 300 grows by 20 per frame.
				MyUISprite.width += (int)(AddWidthRate * UnityEngine.Time.deltaTime);
			}
			else
			{
				IsFinish = true;
				MyUISprite.width = TargetWitdh;
			}
		}

		if (ExitTime > 0)
		{
			ExitTime -= UnityEngine.Time.deltaTime;
			if (!HasReduce && ExitTime <= BeginReduceTime)
			{
				HasReduce = true;
				// These rates make width and height shrink over the remaining 0.35 s.
				ReduceWidthRate = MyUISprite.width * 1.0f / BeginReduceTime;
				ReduceHeightRate = (MyUISprite.height-10) * 1.0f / BeginReduceTime;
			}

			if (ExitTime <= 0)
			{
				BeginMove = false;
				GamePoolManager_42000106.Instance.ThunderSpawnPool.Despawn(transform);
				return;
			}
		}

		if (HasReduce)
		{
			MyUISprite.width -= (int)(UnityEngine.Time.deltaTime*ReduceWidthRate);
			MyUISprite.height -= (int)(UnityEngine.Time.deltaTime*ReduceHeightRate);
		}

	}

	public void StartEffect(int widthDistance,float effectTime)
	{
		MyUISprite.width = 1;

		MyUISprite.height = OldHeight;

		ExitTime = effectTime;

		BeginReduceTime  = 0.25f + 0.1f;

		HasReduce = false;

		TargetWitdh = widthDistance;

		IsFinish = false;

		BeginMove = true;

		AddWidthRate = TargetWitdh/0.25f;
	}
}
}
