/*
 * Creates on demand a holder object under UIManager.UpperUIParent and keeps at most one
 * FishGameLoadingBar prefab under it, forwarding Init and UpdateProgress to the current bar.
 */
using UnityEngine;

/// <summary>
/// 捕鱼Loading界面管理类。
/// </summary>
public class FishGameLoadingBarManager : MonoBehaviour
{
    private FishGameLoadingBar _loadingBar;

    private static FishGameLoadingBarManager _instance;

    public static FishGameLoadingBarManager Instance
    {
        get
        {
            // Unity's null test also treats a destroyed holder as absent, so a new holder is built
            // on the next access.
            if (_instance)
            {
                return _instance;
            }

            _instance = new GameObject("FishGameLoadingBarManager")
                                { transform = { parent = TSingleton<UIManager>.Instance.UpperUIParent, localPosition = Vector3.zero, localScale = Vector3.one } }
                                .AddComponent<FishGameLoadingBarManager>();

            return _instance;
        }
    }

    /// <summary>
    /// 初始化进度条。
    /// </summary>
    /// <param name="totalCount">总进度数量。</param>
    public void Init(int totalCount)
    {
        // Each Init replaces any existing bar with a new one at 0% and then sets its total.
        ShowLoadingBar();

        if (_loadingBar)
        {
            _loadingBar.Init(totalCount);
        }
    }

    /// <summary>
    /// 更新进度条。
    /// </summary>
    public void UpdateProgress()
    {
        if (_loadingBar)
        {
            _loadingBar.UpdateProgress();
        }
    }

    /// <summary>
    /// 隐藏Loading界面。
    /// </summary>
    public void HideLoadingBar()
    {
        if (_loadingBar)
        {
            Destroy(_loadingBar.gameObject);
            // Destroy only takes effect at the end of the frame, so the field is cleared at once
            // and UpdateProgress stops reaching the old bar.
            _loadingBar = null;
        }
    }

    /// <summary>
    /// 显示Loading加载界面。
    /// </summary>
    private void ShowLoadingBar()
    {
        HideLoadingBar();

        string path = "/Prefabs/FishGameLoadingBar.u3d";
        // Parented under the singleton holder, at the same z = -2050 that the button bar uses.
        GameObject go = TSingleton<UIManager>.Instance.CreateUI(path, true, Instance.transform);

        go.transform.localPosition = new Vector3(0.0f, 0.0f, -2050.0f);
        go.transform.localScale = Vector3.one;

        _loadingBar = go.AddComponent<FishGameLoadingBar>();

        go.AddComponent<AssignDefaultFont>();
    }
}
