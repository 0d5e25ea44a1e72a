/*
 * Shows a loading bar with rotating tips. Init sets the total, each UpdateProgress call advances
 * one step, and a coroutine that restarts itself changes the tip every two seconds.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 捕鱼Loading界面。
/// </summary>
public class FishGameLoadingBar : MonoBehaviour {

    // 进度显示条。
    private UISlider _progressBar;

    // 进度条上的百分比。
    private UILabel _progressTxt;

    // Tips。
    private UILabel _tipTxt;

    // 总加载数量。
    private float _totalCount;

    // 当前已加载数量。
    private int _curCount;

    private string[] _tipStringArray = new string[] { "点击屏幕来进行捕鱼哦！",
                                                      "长按屏幕五秒可自动射击哦！",
                                                      "点的越快,射的越快！",
                                                      "快速点击屏幕再长按五秒可自动急速射击！",
                                                      "上/下滑动自己的炮台可加/减炮！",
                                                      "大炮多得，小炮少得！" };

    private void Awake ()
    {
        _progressBar = transform.Find("Loading_Bar").GetComponent<UISlider>();
        _progressBar.value = 0.0f;

        _progressTxt = transform.Find("Loading_Bar/Label").GetComponent<UILabel>();
        _progressTxt.text = "0%";

        _tipTxt = transform.Find("Label_Tips").GetComponent<UILabel>();
        _tipTxt.text = string.Empty;
    }
	
	private void Start ()
    {
        // The randomly picked entry is never shown itself. ChangeTips first shows the entry after
        // it, wrapping to 0.
        int random = Random.Range(0, _tipStringArray.Length);
        StartCoroutine(ChangeTips(random));
	}
	
	private void Update ()
    {
	}

    /// <summary>
    /// 初始化进度条。
    /// </summary>
    /// <param name="totalCount">总进度数量。</param>
    public void Init(int totalCount)
    {
        _totalCount = totalCount;
        _curCount = 0;
    }

    /// <summary>
    /// 更新进度条。
    /// </summary>
    public void UpdateProgress()
    {
        // A total below 1 logs an error and leaves the bar unchanged. This covers Init never
        // having run and Init(0).
        if (_totalCount < 1.0f)
        {
            Debug.LogError("=====Loading进度条加载总数量未初始化=====");
            return;
        }

        ++_curCount;

        // _totalCount is a float, so the division is not truncated. Example: with a total of 3,
        // one step gives 0.33 and shows 33%, three steps show 100%, and further steps stay clamped
        // at 1.
        float tmp = _curCount / _totalCount;
        tmp = tmp > 1.0f ? 1.0f : tmp;

        _progressBar.value = tmp;
        _progressTxt.text = ((int)(tmp * 100)) + "%";
    }

    /// <summary>
    /// 滚动Tips。
    /// </summary>
    /// <returns></returns>
    private IEnumerator ChangeTips(int random)
    {
        int temp = random + 1;
        if (temp >= _tipStringArray.Length)
        {
            temp = 0;
        }

        _tipTxt.text = _tipStringArray[temp];

        yield return new WaitForSeconds(2);

        // Each step starts a new coroutine and lets the current one end, so the tips keep cycling
        // while the object is alive.
        StartCoroutine(ChangeTips(temp));
    }
}
