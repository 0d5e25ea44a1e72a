//------------------------ 野味飞禽设置界面 -----------------------
using UnityEngine;

namespace Game_10905800
{
	// 设置
	public class UISLWHGameSet : MonoBehaviour
	{
		// 确定
		public UIButton UIBtn_Confrim;
		// 取消
		public UIButton UIBtn_Cancel;
		// 关闭
		public UIButton UIBtn_Close;
		// 背景音量
		public UISlider Slider_BGVolume;
		// 音效声
		public UISlider Slider_GameVolume;

		void Start()
		{
			// Slider values are loaded before onChange is hooked, so this first assignment does
			// not write or save anything.
			Init();
			EventDelegate.Set(UIBtn_Confrim.onClick, new EventDelegate.Callback(OnBtnConfirmPress));
			EventDelegate.Set(UIBtn_Cancel.onClick, new EventDelegate.Callback(OnBtnCancelPress));
			EventDelegate.Set(UIBtn_Close.onClick, new EventDelegate.Callback(OnBtnClosePress));
			
			// Both sliders share one handler, so any change writes both volumes, applies them and
			// saves them.
			EventDelegate.Set(Slider_BGVolume.onChange, new EventDelegate.Callback(OnDragFinished));
			EventDelegate.Set(Slider_GameVolume.onChange, new EventDelegate.Callback(OnDragFinished));
		}

		public void Init()
		{
			Slider_BGVolume.value = GameSet.BGMusicVolume;
			Slider_GameVolume.value = GameSet.GameMusicVolume;
		}

		public void OnDragFinished()
		{
			GameSet.BGMusicVolume = Slider_BGVolume.value;
			GameSet.GameMusicVolume = Slider_GameVolume.value;
			// Without a UI manager the volumes are still stored and saved, but not applied.
			if(null != GameUIManager_10905800.Instance)
			{
				GameUIManager_10905800.Instance.UpdateVolume();
			}
			// Saved to PlayerPrefs under GameSet's keys on every slider change, not only on
			// Confirm.
			PlayerPrefs.SetFloat(GameSet.Key_GameMusic, GameSet.GameMusicVolume);
			PlayerPrefs.SetFloat(GameSet.Key_BGMusic, GameSet.BGMusicVolume);
		}

		void OnBtnConfirmPress()
		{
			OnDragFinished();
			HideHelp();
		}

		void OnBtnCancelPress()
		{
			// Cancel only hides the panel; it does not undo slider changes, because each change
			// was already saved.
			HideHelp();
		}

		void OnBtnClosePress()
		{
			HideHelp();
		}

		/// <summary>
		/// 隐藏界面
		/// </summary>
		public void HideHelp()
		{
			gameObject.SetActive(false);
		}

		public void DestroyGameObject()
		{
			GameManager_10905800.Instance.DestroyGameObject(gameObject);
		}
	}
}
