/*
 * Drives a radial countdown sprite each frame. LeftTime counts down by frame time only while the
 * current task is BAIRENWANGJIA, the background shows only while time remains, and the fill is
 * LeftTime divided by MaxTime.
 */
using UnityEngine;

public class UITaskTime_10901500 : MonoBehaviour
{

    public float MaxTime;
    public float LeftTime;
    public UISprite UISprite_TaskTime;
    public UISprite UISprite_Background;

	// Use this for initialization
	void Start () {
        UISprite_TaskTime.fillDirection = UIBasicSprite.FillDirection.Radial360;
	}

    void Update()
    {

        if (GameTaskManager_10901500.Instance.CUR_TASK_CODE != TaskCodes.BAIRENWANGJIA && LeftTime != 0)
        {//当前任务类别不是百人王家时，竖置任务倒计时
            LeftTime = 0;
        }
        if (LeftTime > 0)
        {
            LeftTime -= Time.deltaTime;
            if (!UISprite_Background.gameObject.activeInHierarchy)
            {
                UISprite_Background.gameObject.SetActive(true);
            }
        }
        else
        {
            LeftTime = 0;
            if (UISprite_Background.gameObject.activeInHierarchy)
            {
                UISprite_Background.gameObject.SetActive(false);
            }
        }
        // A MaxTime of zero is raised to 1 so the division never divides by zero; e.g. LeftTime 5
        // of MaxTime 10 fills half the circle.
        if (MaxTime == 0)
        {
            MaxTime = 1;
        }
        UISprite_TaskTime.fillAmount = LeftTime / MaxTime;
    }
}
