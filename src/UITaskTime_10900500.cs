/*
 * Shows a radial countdown: each frame LeftTime drops by the frame time, and the sprite fills to
 * LeftTime / MaxTime. The background is shown only while time remains.
 */
using UnityEngine;

public class UITaskTime_10900500 : MonoBehaviour
{
    /// <summary>
    /// 最大时间
    /// </summary>
    public float MaxTime = 0.0f;
    /// <summary>
    /// 剩余时间
    /// </summary>
    public float LeftTime = 0.0f;

    //时间图片
    public UISprite UISprite_TaskTime;
    //背景图片
    public UISprite UISprite_Background;

	// Use this for initialization
	void Start () 
    {
        UISprite_TaskTime.fillDirection = UIBasicSprite.FillDirection.Radial360;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // While any task code other than CODE_INVALID is current, the countdown is cleared, so it
        // only runs when no task is active.
        if ((GameTaskManager_10900500.CODE_TASK)GameTaskManager_10900500.Instance.CUR_TASK_CODE != GameTaskManager_10900500.CODE_TASK.CODE_INVALID)
        {
            if (LeftTime != 0.0f)
            {
                LeftTime = 0;
            }
        }
            
        //如果剩余时间大于0
        if (LeftTime > 0)
        {
            LeftTime -= Time.deltaTime;
            if (!UISprite_Background.gameObject.activeInHierarchy)
            {
                UISprite_Background.gameObject.SetActive(true);
            }
        }
        //如果剩余时间小于等于0
        else
        {
            LeftTime = 0;
            if (UISprite_Background.gameObject.activeInHierarchy)
            {
                UISprite_Background.gameObject.SetActive(false);
            }
        }
        //防止意外的除零错误
        if (MaxTime == 0)
        {
            MaxTime = 1;
        }
        // E.g. LeftTime 5 of MaxTime 10 fills half; a MaxTime of 0 is first replaced by 1.
        UISprite_TaskTime.fillAmount = LeftTime / MaxTime;
	}
}
