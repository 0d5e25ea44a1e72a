/*
 * Animates a pooled lightning line sprite. Awake records the sprite's original height. StartEffect
 * resets the line to width 1 at that height and starts it. Update then widens the line to its
 * target width, shrinks its width and height near the end of the effect time, and finally despawns
 * it into ThunderSpawnPool.
 */
using UnityEngine;

namespace Game_40000108
{
	public class EffectThunder_40000108 : MonoBehaviour
	{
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
		int TargetWitdh = 0;

		void Awake()
		{
			MyUISprite = GetComponent<UISprite>();
			OldHeight = MyUISprite.height;
		}

		void Update()
		{
			if (!BeginMove)
				return;
			if (!IsFinish)
			{
				if (MyUISprite.width < TargetWitdh)
				{
					// Each frame's step is cast to int; for a target of 500 the rate is 2000 per
					// second, about 33 per frame at 60 fps.
					MyUISprite.width += (int)(AddWidthRate * Time.deltaTime);
				}
				else
				{
					IsFinish = true;
					// Any overshoot is snapped back to the exact target width.
					MyUISprite.width = TargetWitdh;
				}
			}
			if (ExitTime > 0)
			{
				ExitTime -= Time.deltaTime;
				if (!HasReduce && ExitTime <= BeginReduceTime)
				{
					HasReduce = true;
					// The shrink rates are fixed once, from the size at this moment, so the width
					// nears 0 and the height nears 10 as ExitTime reaches 0; a width of 500
					// shrinks at about 1429 per second.
					ReduceWidthRate = MyUISprite.width * 1.0f / BeginReduceTime;
					ReduceHeightRate = (MyUISprite.height - 10) * 1.0f / BeginReduceTime;
				}
				if (ExitTime <= 0)
				{
					// Clearing BeginMove stops Update until the next StartEffect.
					BeginMove = false;
					GamePoolManager_40000108.Instance.ThunderSpawnPool.Despawn(transform);
					return;
				}
			}
			if (HasReduce)
			{
				MyUISprite.width -= (int)(Time.deltaTime * ReduceWidthRate);
				MyUISprite.height -= (int)(Time.deltaTime * ReduceHeightRate);
			}
		}

		/// <summary>
		/// The line grows from 1 to widthDistance in 0.25 s and shrinks over the last 0.35 s of effectTime.
		/// </summary>
		public void StartEffect(int widthDistance, float effectTime)
		{
			MyUISprite.width = 1;
			MyUISprite.height = OldHeight;
			ExitTime = effectTime;
			// With an effectTime of 0.35 s or less, shrinking starts on the first frame and
			// overlaps the growth.
			BeginReduceTime = 0.25f + 0.1f;
			HasReduce = false;
			TargetWitdh = widthDistance;
			IsFinish = false;
			BeginMove = true;
			AddWidthRate = TargetWitdh / 0.25f;
		}
	}
}
