/*
 * Loading screen that shows progress on an optional slider. ResetUI stores a finish callback and
 * zeroes the slider; UpdateUI activates the object, sets the value, and invokes the callback once
 * progress reaches 1.
 */
using UnityEngine;

namespace _10003100
{
	public class GameUILoading_10003100 : MonoBehaviour
	{
		public UISlider SldProgress;

		EventDelegate.Callback _onFinishCallback;

		public GameUILoading_10003100()
		{
			
		}

		public void ResetUI(EventDelegate.Callback onFinishCallback)
		{
			_onFinishCallback = onFinishCallback;

			SetSldProgressVal(0f);
		}

		public void UpdateUI(float val)
		{
			TorriZa_10003100.UICommonHelp_10003100.SetActiveStatus(true, gameObject);

			// 更新进度
			SetSldProgressVal(val);

			if(_onFinishCallback!=null && val >= 1f)
			{
				_onFinishCallback();
				// Cleared so that later updates at or above 1 don't call it again.
				_onFinishCallback = null;
			}
		}

		void SetSldProgressVal(float val)
		{
			if(SldProgress)
			{
				SldProgress.value = val;
			}
		}

		public void SetDepth(int depth)
		{
			UIPanel mUIPanel = gameObject.GetComponent<UIPanel>();
			if(mUIPanel)
			{
				mUIPanel.depth = depth;
			}
		}
	}
}
