//------------------------ 野味飞禽帮助界面 -----------------------
using UnityEngine;

namespace Game_10905800
{
	// 帮助
	public class UISLWHHelp : MonoBehaviour
	{
		public UIButton UIBtn_Close;

		void Start()
		{
			EventDelegate.Set(UIBtn_Close.onClick, new EventDelegate.Callback(OnBtnClosePress));
		}

		void OnBtnClosePress()
		{
			// Close plays the panel's TweenPosition in reverse instead of hiding it at once.
			TweenPosition Aplha = gameObject.GetComponent<TweenPosition>();
			Aplha.enabled = true;
			Aplha.PlayReverse();
		}

		public void PlayFinished()
		{
			// Deactivates the whole help panel object.
			gameObject.SetActive(false);
		}

		public void DestroyGameObject()
		{
			GameManager_10905800.Instance.DestroyGameObject(gameObject);
		}
	}
}
