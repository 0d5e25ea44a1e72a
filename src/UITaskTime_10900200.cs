/*
 * Counts a timer down each frame and draws it as a 360-degree radial fill of LeftTime over
 * MaxTime. The background shows only while time remains, and any task other than TASK_9001 forces
 * the timer to zero.
 */
using Game_10900200;
using UnityEngine;

public class UITaskTime_10900200 : MonoBehaviour {

	public float MaxTime;
	public float LeftTime;
	public UISprite UISprite_TaskTime;
	public UISprite UISprite_Background;
	// Use this for initialization
	void Start () 
	{
		//设置时间显示扇形的方向
		UISprite_TaskTime.fillDirection = UIBasicSprite.FillDirection.Radial360;
	}

	void Update()
	{
		if (GameTaskManager_10900200.Instance.CUR_TASK_CODE != TaskEnum10900200.TASK_9001) 
		{
			if (LeftTime != 0) 
			{
				LeftTime = 0;
			}
		}
		if (LeftTime > 0) 
		{
			LeftTime -= Time.deltaTime;
			if (!UISprite_Background.gameObject.activeInHierarchy) 
			{
				UISprite_Background.gameObject.SetActive (true);
			}
		} 
		else 
		{
			LeftTime = 0;
			if (UISprite_Background.gameObject.activeInHierarchy) 
			{
				UISprite_Background.gameObject.SetActive (false);
			}
		}

		// A zero MaxTime becomes 1 to avoid dividing by zero; with 3 of 10 seconds left the fill
		// is 0.3.
		if (MaxTime == 0)
		{
			MaxTime = 1;
		}
		UISprite_TaskTime.fillAmount = LeftTime / MaxTime;
	}
}
