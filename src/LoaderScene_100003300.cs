/*
 * Runs the loading screen. Start additively loads the Hall scene asynchronously. Update then waits
 * until loading has finished and Loading_100003300 allows the switch. At that point it fades this
 * screen out through the tween, and the tween's finish callback destroys the screen and marks the
 * hall as loaded.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 加载场景控制
/// </summary>
public class LoaderScene_100003300 : MonoBehaviour
{
    private float LoadLevelTime;        //加载时间
    public UIButton UIBtn_Background;      //点击加速进入
    private AsyncOperation async;
    private bool IsComplete = false;
    public TweenAlpha MyTweenAlpha;

    // Use this for initialization
    IEnumerator Start()
    {
        EventDelegate.Set(UIBtn_Background.onClick, OnBtnBackgroundPress);
        async = Application.LoadLevelAdditiveAsync("Hall");
        yield return async;
        Debug.Log("Loading scene complete  time:" + Time.realtimeSinceStartup);
    }

    void OnBtnBackgroundPress()
    {
        // Clearing the countdown lets the timer clause in Update pass at once.
        LoadLevelTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("退出游戏！");
            Application.Quit();
        }
        LoadLevelTime -= Time.deltaTime;

        if (LoadLevelTime <= 0 && async.progress >= 1f && !IsComplete && Loading_100003300.Instance.IsCanLoadLevel)
        {
            // Set first so the fade and its finish callback are started only once.
            IsComplete = true;
            Debug.Log("跳转场景 Hall");
            this.MyTweenAlpha.enabled = true;
            MyTweenAlpha.SetOnFinished(new EventDelegate.Callback(DestroyGameOject));
        }
    }

    private void DestroyGameOject()
    {
        Destroy(this.gameObject);
        // Runs after the fade completes, once this screen object has been queued for destruction.
        Resources.UnloadUnusedAssets();
        HallManager_100003300.IsLoadingFinish = true;
    }
}
