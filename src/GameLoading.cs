/*
 * Loading panel that shows a texture and a message. ShowNotMsg arms a timer, and Update hides the
 * panel and loading bar once it expires, shows an optional note and then runs the callback.
 */
using UnityEngine;

public class GameLoading : BaseUIPanel
{
	private UITexture mTex2D;

	private UILabel mText;

	private bool IsShowed;

	private float showTime;

	private float countTime;

	private float LongTime;

	private string noteMsg;

	private BackAction DoAction;

	protected override void InitUI()
	{
		base.InitUI();
		mTex2D = base.transform.FindChild("Content/GameLoading/Texture").GetComponent<UITexture>();
		mText = base.transform.FindChild("Content/Waiting/Label_Msg").GetComponent<UILabel>();
		mText.transform.parent.gameObject.SetActive(false);
	}

	private void Update()
	{
		if (IsShowed)
		{
			countTime += Time.deltaTime;
			// A non-positive showTime never auto-hides. SetShowingTime can arm it later, measured
			// from the last ShowNotMsg, since countTime keeps running.
			if (showTime > 0f && countTime > showTime)
			{
				IsShowed = false;
				TSingleton<UIManager>.Instance.HidePanel(PanelID);
				FishGameLoadingBarManager.Instance.HideLoadingBar();
				if (!string.IsNullOrEmpty(noteMsg))
				{
					TSingleton<UIManager>.Instance.ShowNoteMessage(noteMsg);
				}
				noteMsg = null;
				// The callback runs after the panel is hidden and the note is shown.
				if (DoAction != null)
				{
					DoAction();
				}
			}
		}
	}

	public override void HidePanel(System.Action action = null)
	{
		base.HidePanel(action);
	}

	/// <summary>
	/// Each call restarts the timer and replaces any pending note or callback.
	/// </summary>
	public void ShowNotMsg(string msg, Texture mtex, float showingTime = -1f, string noteMessage = "", BackAction action = null)
	{
		countTime = 0f;
		IsShowed = true;
		mText.text = msg;
		mTex2D.mainTexture = mtex;
		showTime = showingTime;
		DoAction = action;
		noteMsg = noteMessage;
	}

	public void SetShowingTime(float mTime)
	{
		showTime = mTime;
	}
}
