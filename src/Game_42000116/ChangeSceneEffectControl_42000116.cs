/*
 * Plays and resets one scene's attack effect each time its object is enabled or disabled, with
 * index 0–3 choosing the scene. OnEnable caches the needed components on first use. It then starts
 * the boss variant in the Boss state and the normal scale tween otherwise. OnDisable resets the
 * scales and rewinds those tweens, so the next enable starts from the beginning.
 */
using UnityEngine;

namespace Game_42000116
{
	//场景切换Tween播放时对应动画播放（这里是攻击特效）
	public class ChangeSceneEffectControl_42000116 : MonoBehaviour
	{
		//场景1动画控制
		TweenScale _scene0TSNormal;
		/// <summary>
		/// TweenScale components on the first child, at least three of them: 0 is the normal one, 2
		/// is the boss one, and 1 starts when 2 finishes.
		/// </summary>
		TweenScale[] _scene0TSArray;
		//场景2动画控制
		TweenScale _scene1TSNormal;
		TextureMove _scene1TM;
		//场景3动画控制
		TweenScale _scene2TSNormal;
		//场景4动画控制
		TweenScale _scene3TSNormal;
		TweenColor _scene3TC;
		Animator _scene3Anim;
		
		public int index;
		
		void OnEnable()
		{
			switch (index)
			{
				case 0:
					if (!_scene0TSNormal)
					{
						_scene0TSNormal = GetComponent<TweenScale>();
					}
					if (_scene0TSArray == null)
					{
						_scene0TSArray = transform.GetChild(0).GetComponents<TweenScale>();
						// The finish callback is registered once, when the array is first cached.
						_scene0TSArray[2].SetOnFinished(Scene0BossHandler);
					}
					if (GameManager_42000116.Instance.CurrentGameState == GameState_42000116.GameState_Boss)
					{
						_scene0TSArray[2].enabled = true;
					}
					else
					{
						_scene0TSArray[0].enabled = true;
						_scene0TSNormal.enabled = true;
					}
					break;
				case 1:
					if (!_scene1TSNormal)
					{
						_scene1TSNormal = GetComponent<TweenScale>();
					}
					if (!_scene1TM)
					{
						_scene1TM = GetComponent<TextureMove>();
					}
					if (GameManager_42000116.Instance.CurrentGameState == GameState_42000116.GameState_Boss)
					{
						_scene1TM.enabled = true;
					}
					else
					{
						_scene1TSNormal.enabled = true;
					}
					break;
				case 2:
					if (!_scene2TSNormal)
					{
						_scene2TSNormal = GetComponent<TweenScale>();
					}
					// Scene 2 has no boss variant, so only the normal tween runs, and only outside
					// the Boss state.
					if (GameManager_42000116.Instance.CurrentGameState == GameState_42000116.GameState_Boss)
					{
					}
					else
					{
						_scene2TSNormal.enabled = true;
					}
					break;
				case 3:
					if (!_scene3TSNormal)
					{
						_scene3TSNormal = GetComponent<TweenScale>();
					}
					if (!_scene3TC)
					{
						_scene3TC = GetComponent<TweenColor>();
					}
					if (!_scene3Anim)
					{
						_scene3Anim = GetComponent<Animator>();
					}
					if (GameManager_42000116.Instance.CurrentGameState == GameState_42000116.GameState_Boss)
					{
						// In scene 3 the boss variant fires the Animator's Open trigger and starts
						// the color tween, and OnDisable fires Close.
						_scene3Anim.SetTrigger("Open");
						_scene3TC.enabled = true;
					}
					else
					{
						_scene3TSNormal.enabled = true;
					}
					break;
			}
		}
		
		void Scene0BossHandler()
		{
			_scene0TSArray[1].enabled = true;
		}
		
		void OnDisable()
		{
			switch (index)
			{
				case 0:
					transform.localScale = Vector3.one;
					transform.GetChild(0).localScale = Vector3.one;
					_scene0TSNormal.ResetToBeginning();
					_scene0TSNormal.enabled = false;
					_scene0TSArray[0].ResetToBeginning();
					_scene0TSArray[0].enabled = false;
					_scene0TSArray[1].ResetToBeginning();
					_scene0TSArray[1].enabled = false;
					_scene0TSArray[2].ResetToBeginning();
					_scene0TSArray[2].enabled = false;
					
					break;
				case 1:
					transform.localScale = Vector3.one;
					_scene1TSNormal.ResetToBeginning();
					_scene1TSNormal.enabled = false;
					_scene1TM.Reset();
					_scene1TM.enabled = false;
					break;
				case 2:
					transform.localScale = Vector3.one;
					_scene2TSNormal.ResetToBeginning();
					_scene2TSNormal.enabled = false;
					break;
				// Scene 3 does not reset the transform scale here. Its Animator gets the Close
				// trigger instead.
				case 3:
					_scene3TSNormal.ResetToBeginning();
					_scene3TSNormal.enabled = false;
					_scene3TC.ResetToBeginning();
					_scene3TC.enabled = false;
					_scene3Anim.SetTrigger("Close");
					break;
			}
		}
	}
}
