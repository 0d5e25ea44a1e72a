/*
 * Manages the client's UI panels. It loads panel prefabs from asset bundles when first needed,
 * caches them by panel ID and tracks which ones are shown. ShowPanel goes through ReadUIPanel,
 * which reuses a shown or cached panel or else instantiates one under the UIAnchor transform, and
 * gives it a depth above the other shown panels of its type; the panel is then registered as
 * shown, displayed, and passed to type-specific handlers. HidePanel reverses this and may destroy
 * the panel. The current scene type decides how Escape closes panels in Back and when
 * GameManager.CanMove is toggled. In-game panels live in a separate dictionary that ShowPanel,
 * HidePanel and Back never read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
/// <summary>
/// The class's own helper methods reach the shared instance through
/// TSingleton&lt;UIManager&gt;.Instance rather than through this, so they all act on the same
/// dictionaries.
/// </summary>
public class UIManager : TSingleton<UIManager>
{
    #region UIPanel信息
    /// <summary>
    /// Parent transform for every panel this class creates; it is resolved once in the constructor.
    /// </summary>
    private Transform mUIParent;
    /// <summary>
    /// Current scene; Back and the second-level and prompt handlers branch on it, and only Hall
    /// triggers the CanMove and Hall_New handling.
    /// </summary>
    private UIPanelDefine.SceneType mSceneType;
    //全部的面板资源
    public Dictionary<UIPanelDefine.PanelID, BaseUIPanel> mAllUIPanel;
    //显示的面板资源
    public Dictionary<UIPanelDefine.PanelID, BaseUIPanel> mShowUIPanel;
    //返回堆栈的面板资源
    private Stack<BaseUIPanel> mBackUIPanel;
    #endregion
    #region 游戏内的UI信息  
    //游戏内的资源
    private Dictionary<UIPanelDefine.PanelID_Game, BaseUIPanel> mExistUIPanel;
    #endregion


    //reLogin激活重新加载面板
    private List<UIPanelDefine.PanelID> mLoginPanelList;
    /// <summary>
    /// Runs once per singleton instance, so "UI Root/Camera/UIAnchor" must already exist in the
    /// scene at that point; GameObject.Find returns null otherwise, and reading .transform on it
    /// throws.
    /// </summary>
    public UIManager()
    {
        //reLogin激活重新加载面板
        mLoginPanelList = new List<UIPanelDefine.PanelID>(){UIPanelDefine.PanelID.LoginBG,
                                                            UIPanelDefine.PanelID.LoginLoad,
                                                            UIPanelDefine.PanelID.MessageBox,
                                                            UIPanelDefine.PanelID.NoteMsg,
                                                            UIPanelDefine.PanelID.NetWorkMsg};

        // The dictionaries start empty. mAllUIPanel caches every loaded panel, shown or hidden.
        // mShowUIPanel holds only the shown subset, so a displayed panel normally appears in both.
        mSceneType = UIPanelDefine.SceneType.Login;
        mAllUIPanel = new Dictionary<UIPanelDefine.PanelID, BaseUIPanel>();
        mShowUIPanel = new Dictionary<UIPanelDefine.PanelID, BaseUIPanel>();
        mBackUIPanel = new Stack<BaseUIPanel>();

        // Game panels are kept apart from mAllUIPanel because their IDs are a different enum
        // (PanelID_Game) and they are loaded from the common bundle set.
        mExistUIPanel = new Dictionary<UIPanelDefine.PanelID_Game, BaseUIPanel>();

        //寻找UIRoot下的Camera下的UIAnchor
        mUIParent = GameObject.Find("UI Root/Camera/UIAnchor").transform;

        mAllUIPanel.Clear();
        mShowUIPanel.Clear();
        mBackUIPanel.Clear();
    }

    /// <summary>
    /// 上层父物体
    /// </summary>
    public Transform UpperUIParent
    {
        // Other code can parent its own UI objects under the same anchor through this property.
        get { return mUIParent; }
    }

    /// <summary>
    /// 当前场景
    /// </summary>
    public UIPanelDefine.SceneType SceneType
    {
        // Reads and writes only mSceneType; the value takes effect the next time Back or a type
        // handler runs, not at assignment.
        get { return mSceneType; }
        set
        {
            UIPanelDefine.SceneType oldValue = mSceneType;
            mSceneType = value;
            switch (oldValue)
            {
                case UIPanelDefine.SceneType.Login:
                    break;
                case UIPanelDefine.SceneType.Hall:
                    break;
                case UIPanelDefine.SceneType.Game:
                    break;
                default:
                    break;
            }
        }
    }

    //初始化面板
    public void Initilize()
    {
        // Resets the scene to Login; this touches no panel dictionaries.
        SceneType = UIPanelDefine.SceneType.Login;
    }

    /// <summary>
    /// 显示面板
    /// </summary>
    /// <param name="panelID">panelID</param>
    /// <param name="action">action</param>
    public void ShowPanel(UIPanelDefine.PanelID panelID, Action<BaseUIPanel> action = null)
    {
        // ReadUIPanel returns null when the ID is neither cached nor mapped in
        // UIPanelDefine.mPanelPrefabPath, or when instantiation fails; in that case nothing is
        // shown and the callback is not called.
        BaseUIPanel uiPanelTemp = ReadUIPanel(panelID);
        if (null == uiPanelTemp)
        {
            return;
        }
        //设置坐标位置
        uiPanelTemp.transform.localPosition = Vector3.zero;
        //记录panelID
        uiPanelTemp.PanelID = panelID;
        //记录正在显示的panel
        mShowUIPanel[panelID] = uiPanelTemp;
        //显示面板
        uiPanelTemp.ShowPanel(null);
        //添加回调
        if (action != null)
            action(uiPanelTemp);
        // Runs after the panel is in mShowUIPanel and after the caller's callback, so the
        // scene-level side effects (CanMove, hiding Hall_New) come last.
        ShowPanelTypeHandle(uiPanelTemp);
    }
    /// <summary>
    /// 读取UIPanel
    /// </summary>
    /// <param name="panelID"></param>
    /// <param name="isHandle"></param>
    /// <returns></returns>
    private BaseUIPanel ReadUIPanel(UIPanelDefine.PanelID panelID, bool isHandle = true)
    {
        // An already shown panel is returned at once and skips SetPanelDepth, so calling ShowPanel
        // again on a shown panel keeps its current depth instead of raising it.
        if (IsShowPanel(panelID))
        {
            return mShowUIPanel[panelID];
        }
        BaseUIPanel uiPanelTemp = null;
        if (mAllUIPanel.ContainsKey(panelID))
        {
            uiPanelTemp = mAllUIPanel[panelID];
        }
        // Creation only happens for IDs with a prefab path. CreateUI is called with isCommon false
        // and no completion callback, and it relies on CreateUI returning the object it just
        // built.
        if (null == uiPanelTemp && UIPanelDefine.mPanelPrefabPath.ContainsKey(panelID))
        {
            string panelPath = UIPanelDefine.GetPanelPrefabPath(panelID);
            Transform parent = mUIParent;
            GameObject panel = CreateUI(panelPath, false, parent, null);
            if (null != panel)
            {
                //panel上的创建出来的预设作为一个整体
                //查找带BaseUIPanel的脚本
                uiPanelTemp = panel.GetComponent<BaseUIPanel>();
                //存储在mAllUIPanel中
                mAllUIPanel[panelID] = uiPanelTemp;
            }
        }
        // Callers that pass isHandle false get a panel whose Depth is left as the prefab or an
        // earlier call set it.
        if (null != uiPanelTemp && isHandle)
        {
            SetPanelDepth(uiPanelTemp);
        }
        return uiPanelTemp;
    }
    /// <summary>
    /// 设置面板深度
    /// </summary>
    /// <param name="uiPanel"></param>
    private void SetPanelDepth(BaseUIPanel uiPanel)
    {
        // Guards callers such as ReSetPanelDepth that pass the result of GetUIPanel directly.
        if (null == uiPanel)
        {
            return;
        }
        // The +10 places the panel just above the highest shown panel of its type. Example: with
        // no shown SecondLevel panel, the first gets 0+1000+10 = 1010 and the next gets 1010+10 =
        // 1020.
        int depth = GetPanelMaxDepth(uiPanel);
        uiPanel.Depth = depth + 10;
    }
    /// <summary>
    /// 得到某种面板类型中的最大深度
    /// </summary>
    /// <param name="uiPanel"></param>
    /// <returns></returns>
    private int GetPanelMaxDepth(BaseUIPanel uiPanel)
    {
        // Scans only shown panels of the same mPanelType, excluding the panel itself so that
        // re-depthing a shown panel does not stack on its own value.
        int maxDepth = 0;
        int depth = 0;
        bool isFound = false;
        foreach (BaseUIPanel baseUIPanel in mShowUIPanel.Values)
        {
            if (baseUIPanel.mPanelType == uiPanel.mPanelType && baseUIPanel != uiPanel)
            {
                isFound = true;
                depth = baseUIPanel.Depth;
                if (depth > maxDepth)
                {
                    maxDepth = depth;
                }
            }
        }
        // Base offsets per type: Normal 1, Notify 500, SecondLevel 1000, Prompt 1500. Any other
        // type gets 0.
        int panelDepthValue = 0;
        if (uiPanel.mPanelType == UIPanelDefine.PanelType.Normal)
        {
            panelDepthValue = 1;
        }
        else if (uiPanel.mPanelType == UIPanelDefine.PanelType.SecondLevel)
        {
            panelDepthValue = 1000;
        }
        else if (uiPanel.mPanelType == UIPanelDefine.PanelType.Prompt)
        {
            panelDepthValue = 1500;
        }
        else if (uiPanel.mPanelType == UIPanelDefine.PanelType.Notify)
        {
            panelDepthValue = 500;
        }

        // The base is added only when no peer of the same type is shown; otherwise the peer's
        // depth already contains it. If peers exist but all have depth 0, the result is 0 with no
        // base.
        if (!isFound)
        {
            maxDepth += panelDepthValue;
        }
        return maxDepth;
    }
    /// <summary>
    /// 设置渲染队列 
    /// </summary>
    /// <param name="uiPanel"></param>
    private void SetRenderQSort(BaseUIPanel uiPanel)
    {
        int order = uiPanel.Depth;
        if (uiPanel.mPanelType == UIPanelDefine.PanelType.Normal)
        {
        }
        else if (uiPanel.mPanelType == UIPanelDefine.PanelType.SecondLevel)
        {
            uiPanel.RenderQ = 10000 + (order + 1) * 200;
        }
        else if (uiPanel.mPanelType == UIPanelDefine.PanelType.Prompt)
        {
            uiPanel.RenderQ = 30000 + (order + 1) * 200;
        }
        else if (uiPanel.mPanelType == UIPanelDefine.PanelType.Notify)
        {
            uiPanel.RenderQ = 100000 + (order + 1) * 200;
        }
    }
    /// <summary>
    /// 设置显示顺序（渲染顺序更优先）
    /// </summary>
    /// <param name="uiPanel"></param>
    private void SetSortOrder(BaseUIPanel uiPanel)
    {
        // Copies the logical depth into the UIPanel component's sortingOrder; it requires that
        // component on the same GameObject.
        int order = uiPanel.Depth;
        uiPanel.GetComponent<UIPanel>().sortingOrder = order;
    }


    public GameObject CreateUI(string path, bool isCommon, Transform uiParent = null, Action<GameObject> onComplete = null, uint GameId = 0)
    {
        // go is assigned only inside the callback, so the returned object is non-null only if
        // CommonManager runs the callback before CreateGameObjectFromAssetBundleImmediate returns.
        // A later callback would still parent the object but leave this method returning null.
        GameObject go = null;

        CommonManager.CreateGameObjectFromAssetBundleImmediate(isCommon, path,
            (go_) =>
            {
                go = go_;
                if (null != uiParent)
                {
                    // The parent is set before scale and position, so the resets apply in the
                    // parent's local space.
                    go_.transform.parent = uiParent;
                }
                go_.transform.localScale = Vector3.one;
                go_.transform.localPosition = Vector3.zero;
                //预制体实例化完成，执行回调函数
                if (onComplete != null)
                    onComplete(go_);
            }
            ,
            GameId);

        return go;
    }

    /// <summary>
    /// 创建UI（游戏外）
    /// </summary>
    /// <param name="relativePath">资源相对路径(资源名)</param>
    /// <param name="uiParent"></param>
    /// <returns></returns>
    public GameObject CreateUIByPath(string relativePath, Transform uiParent = null)
    {
        GameObject go = null;

        // Reads the bundle file directly from disk, beneath CommonManager.AssetBundlePath(),
        // rather than through CommonManager's loader.
        string path = CommonManager.AssetBundlePath() + relativePath;

        Byte[] fileBytes;
        try
        {
            System.IO.FileStream fileStream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            fileBytes = new Byte[fileStream.Length];
            fileStream.Read(fileBytes/*读取到哪个字节数组中*/, 0/*开始读取加密后的数据的索引值*/, (int)fileStream.Length/*读取长度*/);
            // The bytes read from disk are passed through CommonManager.PackBytes in place before
            // AssetBundle is given them.
            CommonManager.PackBytes(fileBytes, fileBytes.Length);
            fileStream.Close();
        }
        catch (Exception ex)
        {
            // Any I/O failure, such as a missing file or no access, is logged and returns null
            // without creating anything.
            Debug.LogError("读取资源" + path + "出错 ex:" + ex.ToString());
            return go;
        }

        if (fileBytes.Length <= 0)
        {
            Debug.LogError("实例化出错，路径为    ==   " + path);
            return go;
        }
        // Each failure after this point (empty file, unreadable bundle, main asset not a
        // GameObject) logs the path and returns null.
        AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(fileBytes);
        if (assetBundle == null)
        {
            Debug.LogError("实例化出错，路径为    ==   " + path);
            return go;
        }
        go = GameObject.Instantiate(assetBundle.mainAsset) as GameObject;
        if (go == null)
        {
            Debug.LogError("实例化出错，路径为    ==   " + path);
            return go;
        }
        // Unload(false) frees the bundle's data but keeps the instantiated object and the assets
        // it uses.
        assetBundle.Unload(false);

        if (null != uiParent)
        {
            go.transform.parent = uiParent;
        }
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        return go;
    }
    /// <summary>
    /// 该面板是否打开显示
    /// </summary>
    /// <param name="panelID"></param>
    /// <returns></returns>
    public bool IsShowPanel(UIPanelDefine.PanelID panelID)
    {
        // Only membership in mShowUIPanel counts; the GameObject's active flag is not checked.
        return mShowUIPanel.ContainsKey(panelID);
    }
    /// <summary>
    /// 关闭面板
    /// </summary>
    /// <param name="panelID">panelID</param>
    /// <param name="action">回调函数</param>
    public void HidePanel(UIPanelDefine.PanelID panelID, Action action = null)
    {
        //如果当前页面处于打开面板可见状态
        if (IsShowPanel(panelID))
        {
            // The panel is removed from mShowUIPanel before its own HidePanel runs and before
            // HidePanelTypeHandle. This lets HidePromptPanelHandle's IsHavePanelTypeShow check see
            // the remaining panels only.
            BaseUIPanel uiPanel = mShowUIPanel[panelID];
            //将隐藏的panel剔除至mShowUIPanel(记录正在显示的panel)
            mShowUIPanel.Remove(panelID);
            uiPanel.HidePanel(action);

            // Panels that report IsPanelDestroy are dropped from the cache and destroyed, so the
            // next ShowPanel reloads them from the bundle; the rest stay cached and hidden.
            if (uiPanel.IsPanelDestroy())
            {
                //在mAllUIPanel(全部的面板资源)中移除对应的panel
                mAllUIPanel.Remove(panelID);
                //删除panel物体
                GameObject.Destroy(uiPanel.gameObject);
            }

            // The reference is still usable here because Destroy takes effect at the end of the
            // frame, and mPanelType is all the handler reads.
            HidePanelTypeHandle(uiPanel);
        }
    }

    /// <summary>
    /// Lets externally created panels join the cache; an existing entry for the ID is never
    /// replaced, so the first registration wins.
    /// </summary>
    public void UIPanelHand(UIPanelDefine.PanelID panelID, BaseUIPanel uiPanel)
    {
        if (uiPanel == null)
        {
            return;
        }
        if (!mAllUIPanel.ContainsKey(panelID))
        {
            mAllUIPanel[panelID] = uiPanel;
        }
    }
    
    public void HidePanelAll()
    {
        // Keys are copied because HidePanel removes entries during iteration. The outer while
        // re-snapshots because hiding can add panels again, for example HideSecondLevelHandle
        // showing Hall_New in the Hall scene.
        while (mShowUIPanel.Count > 0)
        {
            List<UIPanelDefine.PanelID> keys = new List<UIPanelDefine.PanelID>(mShowUIPanel.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                HidePanel(keys[i], null);
            }
        }
    }

    /// <summary>
    /// 游戏外的UI
    /// </summary>
    /// <param name="panelID"></param>
    /// <param name="isCreate"></param>
    /// <returns></returns>
    public BaseUIPanel GetUIPanel(UIPanelDefine.PanelID panelID, bool isCreate = true)
    {
        // Defaults to creating the panel, so lookups of an unloaded ID load it as a side effect.
        return GetUIPanel_Hall(panelID, isCreate);
    }
    /// <summary>
    /// 获取游戏外的panel
    /// </summary>
    /// <param name="panelID">panelID</param>
    /// <param name="isCreate">是否创建</param>
    /// <returns></returns>
    public BaseUIPanel GetUIPanel_Hall(UIPanelDefine.PanelID panelID, bool isCreate = true)
    {
        BaseUIPanel uiPanelTemp = null;
        //如果全部的面板中已经包含了该panel，从字典中直接获取
        if (mAllUIPanel.ContainsKey(panelID))
        {
            uiPanelTemp = mAllUIPanel[panelID];
        }
        //如果不包含
        else if (isCreate)
        {
            //创建面板不进入堆栈
            uiPanelTemp = ReadUIPanel(panelID, true);
            if (null != uiPanelTemp)
            {
                uiPanelTemp.transform.localPosition = Vector3.zero;
                //记录panelID
                uiPanelTemp.PanelID = panelID;
                uiPanelTemp.gameObject.SetActive(false);
            }
        }

        return uiPanelTemp;
    }
    /// <summary>
    /// 为了获取滚动面板里的滚动条而做的接口
    /// </summary>
    /// <param name="panelID"></param>
    /// <param name="action"></param>
    public void GetUIPanelSpecial(UIPanelDefine.PanelID panelID, Action<BaseUIPanel> action = null)
    {
        // GetUIPanel already tries to create the panel. The ReadUIPanel(false) fallback only runs
        // when that returned null, and it skips the depth step.
        BaseUIPanel uiPanelTemp = GetUIPanel(panelID);
        if (null == uiPanelTemp)
        {
            //创建面板不进入堆栈
            uiPanelTemp = ReadUIPanel(panelID, false);
            if (null != uiPanelTemp)
                uiPanelTemp.gameObject.SetActive(false);
        }
        if (uiPanelTemp != null)
        {
            // The callback receives the panel whatever its active state, so a caller can read
            // child components before the panel is shown.
            uiPanelTemp.PanelID = panelID;
            if (action != null)
                action(uiPanelTemp);
        }
    }
    /// <summary>
    /// 销毁UI面板
    /// </summary>
    /// <param name="panelID"></param>
    /// <param name="action"></param>
    public void DestroyPanel(UIPanelDefine.PanelID panelID, Action action = null)
    {
        // Clears the ID from both the cache and the shown set and destroys the object. It runs
        // none of the type handlers that HidePanel runs, so CanMove and Hall_New are left as they
        // were.
        BaseUIPanel uiPanelTemp = null;
        //如果该面板存在依附的容器中
        if (mAllUIPanel.ContainsKey(panelID))
        {
            //从预设缓冲池中拿出该panel
            uiPanelTemp = mAllUIPanel[panelID];
            mAllUIPanel.Remove(panelID);
            if (null != uiPanelTemp)
            {
                GameObject.Destroy(uiPanelTemp.gameObject);
            }
        }
        //如果正在显示状态
        if (IsShowPanel(panelID))
        {
            uiPanelTemp = mShowUIPanel[panelID];
            //正在显示状态的移除
            mShowUIPanel.Remove(panelID);
            if (null != uiPanelTemp)
            {
                GameObject.Destroy(uiPanelTemp.gameObject);
            }
        }
    }



    //把所有加了堆栈管理的UI压入栈中
    private void BackStackPush(BaseUIPanel uiPanel)
    {
        if (null == uiPanel)
        {
            return;
        }
        // Only panels whose IsAddBackStack returns true are pushed; others are ignored silently.
        if (uiPanel.IsAddBackStack())
        {
            mBackUIPanel.Push(uiPanel);
        }
    }
    /// <summary>
    /// 堆栈弹出
    /// </summary>
    /// <param name="uiPanel"></param>
    private void BackStackPop(BaseUIPanel uiPanel)
    {
        if (null == uiPanel)
        {
            return;
        }
        if (mBackUIPanel.Contains(uiPanel))
        {
            //改变顺序
            BaseUIPanel[] uiPanelArry = mBackUIPanel.ToArray() as BaseUIPanel[];
            ClearBackStack();
            for (int i = 0; i < uiPanelArry.Length; ++i)
            {
                if (uiPanelArry[i] != uiPanel)
                {
                    mBackUIPanel.Push(uiPanelArry[i]);
                }
            }
        }
    }

    //清除堆栈管理
    public void ClearBackStack()
    {
        // Empties the back stack without hiding any of its panels.
        if (null != mBackUIPanel)
        {
            mBackUIPanel.Clear();
        }
    }
    /// <summary>
    /// 退出当前面板
    /// </summary>
    public void DoBack()
    {
        // On an empty stack this returns at once. Otherwise it hides the panel on top by its
        // PanelID; Peek leaves that entry on the stack, and HidePanel does not touch mBackUIPanel.
        if (mBackUIPanel.Count == 0)
        {
            return;
        }
        BaseUIPanel uiPanel = mBackUIPanel.Peek();
        HidePanel(uiPanel.PanelID, null);
    }
    public bool IsSecondLevelControlHall
    {
        get
        {
            bool isControl = false;
            // True only when ConfigInfo.UISkinID equals 101; the second-level handlers then also
            // hide and reshow Hall_New.
            int uiSkinID = ConfigInfo.UISkinID; 
            if (uiSkinID == 101)
            {
                isControl = true;
            }
            return isControl;
        }
    }
    /// <summary>
    /// 预加载面板
    /// </summary>
    public void PreLoadUIPanel(List<UIPanelDefine.PanelID> mUIPreLoad, Action action = null)
    {
        // Loads the panels synchronously, one after another, through ReadUIPanel, so each one gets
        // a depth. Each is then deactivated, and the action runs once after the whole list.
        for (int i = 0; i < mUIPreLoad.Count; ++i)
        {
            UIPanelDefine.PanelID panelID = mUIPreLoad[i];

            BaseUIPanel uiPanelTemp = ReadUIPanel(panelID, true);
            if (null != uiPanelTemp)
            {
                uiPanelTemp.PanelID = panelID;
                uiPanelTemp.gameObject.SetActive(false);
            }
        }

        if (action != null)
            action();
    }
    /// <summary>
    /// 预加载面板->异步
    /// </summary>
    public void PreLoadUIPanelAysic(List<UIPanelDefine.PanelID> mUIPreLoad, Action action = null)
    {
        // Consumes the caller's list by removing the head each step, so the list is empty when the
        // action finally runs. Example: with [A, B], A loads, its callback starts B, and B's
        // callback sees an empty list and calls action.
        if (mUIPreLoad != null && mUIPreLoad.Count > 0)
        {
            UIPanelDefine.PanelID panelID = mUIPreLoad[0];
            mUIPreLoad.RemoveAt(0);
            Action action_ = () =>
            {
                PreLoadUIPanelAysic(mUIPreLoad, action);
            };
            // Only one ReadyLoad coroutine is active per chain, and it runs on CoroutineMgr's
            // object. If ReadyLoad never calls action_, the rest of the list is never loaded.
            CoroutineMgr.Instance.StartCoroutine(ReadyLoad(panelID, action_));
        }
        else
        {
            if (action != null)
                action();
        }
    }
    IEnumerator ReadyLoad(UIPanelDefine.PanelID panelID, Action action = null)
    {
        // Cached IDs skip loading but still bump the LoginLoad counter, so every ID in the list
        // adds one count whether or not it was loaded.
        if (!mAllUIPanel.ContainsKey(panelID))
        {
            //创建面板不进入堆栈
            BaseUIPanel uiPanelTemp = null;
            //加载预设
            string path = UIPanelDefine.GetPanelPrefabPath(panelID);
            // Derives the object name from the prefab path. Example: "UI/Panels/Login.prefab"
            // gives "Login.prefab" and then "Login". A file name without '.' makes IndexOf return
            // -1, and Substring then throws.
            string fileName = path.Substring(path.LastIndexOf('/') + 1);
            fileName = fileName.Substring(0, fileName.IndexOf('.'));
            // The bundle bytes come from CommonManager.UnPackFile and are decoded asynchronously;
            // the request is also stored on GetWebData.Instance before yielding.
            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(0, false, path));
            GetWebData.Instance.wwwRequest = assets;
            // The coroutine resumes only once the AssetBundleCreateRequest is done, so
            // assets.assetBundle is ready on the next line.
            yield return assets;
            //添加预设
            //游戏对象面板assetBundle.mainAsset
            GameObject panel = GameObject.Instantiate(assets.assetBundle.mainAsset) as GameObject;
            assets.assetBundle.Unload(false);
            // GetUIPanel creates LoginLoad if it is not cached. The cast assumes that panel's
            // component is a LoginLoadAni.
            LoginLoadAni mLoadAni = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.LoginLoad) as LoginLoadAni;
            mLoadAni.AddLoadCount();
            // Panels loaded here get no depth, unlike the ReadUIPanel path. If instantiation
            // yields null, action is not called and the asynchronous preload chain stops at this
            // ID.
            if (null != panel)
            {
                panel.name = fileName;
                //panel上的创建出来的预设作为一个整体
                //查找带BaseUIPanel的脚本
                uiPanelTemp = panel.GetComponent<BaseUIPanel>();
                //把预设添加到Root节点下

                Transform parent = mUIParent;
                uiPanelTemp.transform.parent = parent;
                //设置缩放比例,设置坐标位置
                uiPanelTemp.transform.localScale = Vector3.one;
                uiPanelTemp.transform.localPosition = Vector3.zero;
                //存储在mAllUIPanel中
                mAllUIPanel[panelID] = uiPanelTemp;
                //隐藏面板
                uiPanelTemp.gameObject.SetActive(false);
                if (action != null)
                    action();
            }
        }
        else
        {
            LoginLoadAni mLoadAni = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.LoginLoad) as LoginLoadAni;
            mLoadAni.AddLoadCount();
            if (action != null)
                action();
        }
    }
    /// <summary>
    /// 重新设置面板深度
    /// </summary>
    /// <param name="panelID"></param>
    public void ReSetPanelDepth(UIPanelDefine.PanelID panelID)
    {
        // GetUIPanel may create the panel. The panel is then re-depthed against the other shown
        // panels of its type, excluding itself, and SetChildPanelDepth lets it update its own
        // children.
        BaseUIPanel uiPanelTemp = GetUIPanel(panelID);
        SetPanelDepth(uiPanelTemp);
        uiPanelTemp.SetChildPanelDepth();
    }
    /// <summary>
    /// 显示网络通讯类型的提示文本
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="showingTime"></param>
    public void ShowNetWorkMessage(string msg, float showingTime = -1, string noteMessage = "", BackAction action = null)
    {
        // Shows the panel only if it is hidden, so repeated messages reuse the visible instance;
        // the data is then pushed through the cached instance from GetUIPanel.
        if (!TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.NetWorkMsg))
        {
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.NetWorkMsg);
        }
        NetWorkMsg temp = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.NetWorkMsg) as NetWorkMsg;
        temp.ShowNotMsg(msg, showingTime, noteMessage, action);
    }
    /// <summary>
    /// 游戏loading界面
    /// </summary>
    /// <param name="mtex">静态图片</param>
    public void ShowGameLoadingMsg(string msg, Texture mtex, float showTime = -1, string noteMessage = "", BackAction action = null)
    {
        // GameManager.Instance.IsShowGameLoading gates the loading screen; when it is false,
        // nothing is shown and the arguments are dropped.
        if (!GameManager.Instance.IsShowGameLoading)
        {
            return;
        }
        // The data is applied in the ShowPanel callback, which runs after the panel's own
        // ShowPanel and before the type handlers.
        Action<BaseUIPanel> uiPanelCallBack = (uiPanel) =>
        {
            GameLoading temp = uiPanel as GameLoading;
            temp.ShowNotMsg(msg, mtex, showTime, noteMessage, action);
        };
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.GameLoading, uiPanelCallBack);
    }
    /// <summary>
    /// 显示短时间内会消失的提示文本
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="showingTime"></param>
    public void ShowNoteMessage(string msg, float showingTime = 0.5f)
    {
        // ShowPanel is called every time; if NoteMsg is already shown, it keeps its depth and
        // simply gets the new text and duration.
        Action<BaseUIPanel> uiPanelCallBack = (uiPanel) =>
        {
            NoteMsg temp = uiPanel as NoteMsg;
            temp.ShowNotMsg(msg, showingTime);
        };
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.NoteMsg, uiPanelCallBack);
    }
    /// <summary>
    /// 显示游戏异步加载提示文本
    /// </summary>
    /// <param name="msg"></param>
    public void ShowLoginLoadMessage(string msg, string loadResName = "")
    {
        // The label is set on the LoginLoad instance whether it was just shown or was already
        // visible.
        if (!TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.LoginLoad))
        {
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.LoginLoad);
        }
        LoginLoadAni temp = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.LoginLoad) as LoginLoadAni;
        temp.SetLable(msg, loadResName);
    }
    /// <summary>
    /// 显示游戏异步加载进度
    /// </summary>
    /// <param name="msg"></param>
    public void ShowLoginLoadProcess(float mpregress, bool isLoadHallAsset = false)
    {
        if (!TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.LoginLoad))
        {
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.LoginLoad);
        }
        LoginLoadAni temp = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.LoginLoad) as LoginLoadAni;
        temp.SetPregress(mpregress, isLoadHallAsset);
    }
    /// <summary>
    /// 振动提示
    /// </summary>
    /// <param name="msg">msg</param>
    public void ShowNotifyMessage(string msg, NGUIButtonEvent.ButtonEvent confirmEvent, bool isOnlyConfirm = true, bool isCopyBtn = false, bool isRotate = false)
    {
        // isOnlyConfirm true hides the No button. isCopyBtn swaps the Yes label from "Sure" to
        // "Copy" but keeps confirmEvent as the Yes action.
        ShowBoxData data = new ShowBoxData()
        {
            title = TextManager.GetTextByKey("Prompt"),
            message = msg,
            buttonYesName = isCopyBtn ? TextManager.GetTextByKey("Copy") : TextManager.GetTextByKey("Sure"),
            buttonNoName = TextManager.GetTextByKey("Cancel"),
            isShowNo = !isOnlyConfirm,
            isRotate = isRotate,
            actionYes = confirmEvent,
        };
        ShowNotifyMessage_Complex(data);
    }
    /// <summary>
    /// 振动提示函数复杂调用
    /// </summary>
    /// <param name="data"></param>
    public void ShowNotifyMessage_Complex(ShowBoxData data)
    {
        // A null data object does nothing. Otherwise MessageBox is shown, or re-shown, and filled
        // in from the callback.
        if (null == data)
        {
            return;
        }
        Action<BaseUIPanel> uiPanelCallBack = (uiPanel) =>
        {
            UIShowBox temp = uiPanel as UIShowBox;
            temp.ShowMessage(data);
        };
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.MessageBox, uiPanelCallBack);
    }
    /// <summary>
    /// 振动提示函数复杂调用
    /// </summary>
    /// <param name="data"></param>
    public void ShowNotifyMessage_Complex(ShowBoxData data, Action<BaseUIPanel> call)
    {
        if (null == data)
        {
            return;
        }
        Action<BaseUIPanel> uiPanelCallBack = (uiPanel) =>
        {
            // The caller's hook runs before ShowMessage, so it can prepare the panel first; call
            // must not be null.
            call(uiPanel);
            UIShowBox temp = uiPanel as UIShowBox;
            temp.ShowMessage(data);
        };
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.MessageBox, uiPanelCallBack);
    }
    /// <summary>
    /// 显示大厅异步加载进度
    /// </summary>
    /// <param name="msg"></param>
    public void ShowHallLoadAniProgress(float mpregress)
    {
        // Hall_LoadAni is shown if needed, and the null check guards against a cached panel that
        // is not a LoadAni.
        if (!TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Hall_LoadAni))
        {
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_LoadAni);
        }
        LoadAni temp = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_LoadAni) as LoadAni;
        if (null != temp)
        {
            temp.SetPregress(mpregress);
        }
    }
    /// <summary>
    /// 显示大厅异步加载【文本】
    /// </summary>
    /// <param name="msg"></param>
    public void ShowHallLoadAniLabel(string label)
    {
        if (!TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Hall_LoadAni))
        {
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_LoadAni);
        }
        LoadAni temp = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_LoadAni) as LoadAni;
        if (null != temp)
        {
            temp.SetLable(label);
        }
    }

    /// <summary>
    /// 重置所有面板
    /// </summary>
    public void ResetAllPanel()
    {
        // Calls ResetPanel on every cached panel, shown or not, without removing any of them or
        // changing the shown set.
        Debug.LogError("清除账号缓存");
        foreach (UIPanelDefine.PanelID panelID in mAllUIPanel.Keys)
        {
            mAllUIPanel[panelID].ResetPanel();
        }
    }
    /// <summary>
    /// 刷新用户金额
    /// </summary>
    public void RefleshUserInfo()
    {
        // Each panel is refreshed only while it is shown, so hidden cached panels keep stale data
        // until they next load it themselves.
        if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Hall_New))
        {
            BaseUIPanel uiPanelTemp = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New);
            Hall_GroupPanel panelTemp = (Hall_GroupPanel)uiPanelTemp;
            panelTemp.SetPanelData(TSingleton<User>.Instance.UserInfo);
        }
        if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.PlayerInfo))
        {
            BaseUIPanel uiPanelTemp = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.PlayerInfo);
            UIPlayerInfoTeam panelTemp = (UIPlayerInfoTeam)uiPanelTemp;
            panelTemp.SetPanelData(TSingleton<User>.Instance.UserInfo, true);
        }
        if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Bank))
        {
            UIBank panelTemp = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Bank) as UIBank;
            if (null != panelTemp)
            {
                panelTemp.ShowMoneyInfo();
            }
        }
        if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.ReCharge))
        {
            // Passing false stops GetUIPanel from creating the panel; since IsShowPanel was true,
            // it is normally cached already.
            ReChargePanel panelTemp = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.ReCharge, false) as ReChargePanel;
            if (panelTemp != null)
            {
                panelTemp.SetMoneyChange();
                panelTemp.UpdateLuckyBoomStatus(false, true);
                panelTemp.SetLuckyBoom(TSingleton<User>.Instance.UserInfo.iLuckyBomb,
                    TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom);
            }
        }
        if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Friend))
        {
            UIFriendPanel temp = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, false) as UIFriendPanel;
            if (temp != null)
            {
                temp.UpdateLuckyBombCount();
            }
        }
        // In the Game scene the user info is also forwarded to the active GameBaseManager; Unity's
        // object-to-bool test skips this when that manager is missing or destroyed.
        if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game && GameManager.Instance.GameBaseManager)
        {
            GameManager.Instance.GameBaseManager.Action_RefleshUserInfo(TSingleton<User>.Instance.UserInfo);
        }
    }

    #region 游戏内
    /// <summary>
    /// 游戏内UI初始化
    /// </summary>
    public void InitPanel_Game()
    {
        // Forgets the game panels without destroying their objects; ClearGameUI is the method that
        // destroys them.
        mExistUIPanel.Clear();
    }
    /// <summary>
    /// 获取游戏内的panel
    /// </summary>
    /// <param name="panelID">panelID</param>
    /// <param name="isCreate">是否创建</param>
    /// <returns></returns>
    public BaseUIPanel GetUIPanel_Game(UIPanelDefine.PanelID_Game panelID, bool isCreate = true)
    {
        BaseUIPanel uiPanelTemp = null;
        if (mExistUIPanel.ContainsKey(panelID))
        {
            uiPanelTemp = mExistUIPanel[panelID];
        }
        else if (isCreate)
        {
            // Game prefabs are created with isCommon true. They get a fixed depth of 1000 instead
            // of the per-type stacking, and they start inactive.
            if (UIPanelDefine.mPanelPrefabPath_Game.ContainsKey(panelID))
            {
                string panelPath = UIPanelDefine.GetPanelPrefabPath_Game(panelID);
                GameObject panel = CreateUI(panelPath, true, mUIParent, null);
                if (null != panel)
                {
                    uiPanelTemp = panel.GetComponent<BaseUIPanel>();
                    // These panels never enter mShowUIPanel, so IsShowPanel, Back and the type
                    // handlers ignore them.
                    mExistUIPanel[panelID] = uiPanelTemp;
                    uiPanelTemp.Depth = 1000;//游戏内  放到1000层以上
                    uiPanelTemp.gameObject.SetActive(false);
                }
            }
        }
        return uiPanelTemp;
    }
    /// <summary>
    /// 删除游戏内UI
    /// </summary>
    public void ClearGameUI()
    {
        // The keys are copied before destroying because the dictionary is modified inside the
        // loop.
        while (mExistUIPanel.Count > 0)
        {
            List<UIPanelDefine.PanelID_Game> keys = new List<UIPanelDefine.PanelID_Game>(mExistUIPanel.Keys);
            for (int i = 0; i < keys.Count; i++)
            {
                UIPanelDefine.PanelID_Game key = keys[i];
                GameObject.Destroy(mExistUIPanel[key].gameObject);
                mExistUIPanel.Remove(key);
            }
        }
    }
    #endregion



    /// <summary>
    /// 是否设置银行密码（未设置则跳转界面）
    /// </summary>
    /// <returns></returns>
    public bool IsBankSetPassword(Action<string> backAction, Action closeAction = null)
    {
        // When the password flag is unset, the set-password panel is shown with the callbacks. The
        // return value is the flag read again after ShowPanel, normally still false at that point.
        if (!TSingleton<User>.Instance.UserInfo.isSetPasswordFlag)
        {
            Action<BaseUIPanel> uiPanelCallBack = (uiPanel) =>
            {
                UIBankSetPasswordPanel temp = uiPanel as UIBankSetPasswordPanel;
                temp.SetPanelData(backAction, closeAction);
            };
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.BankSetPassword, uiPanelCallBack);
        }
        return TSingleton<User>.Instance.UserInfo.isSetPasswordFlag;
    }
    /// <summary>
    /// 是否输入银行密码（未输入则跳转界面）
    /// </summary>
    /// <returns></returns>
    public bool IsBankHavePassword(Action<string> onComplete = null)
    {
        // The same pattern as IsBankSetPassword, but driven by User.IsHaveBankPsd(), which is
        // queried again for the return value.
        if (!TSingleton<User>.Instance.IsHaveBankPsd())
        {
            Action<BaseUIPanel> uiPanelCallBack = (uiPanel) =>
            {
                UIBankPasswordPanel temp = uiPanel as UIBankPasswordPanel;
                temp.SetPanelData(onComplete);
            };
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.BankPassword, uiPanelCallBack);
        }
        return TSingleton<User>.Instance.IsHaveBankPsd();
    }

    /// <summary>
    /// 返回逻辑
    /// </summary>
    public void Back()
    {
        // Input.GetKeyDown is true only in the frame the key went down, so this has an effect only
        // when called every frame, such as from an Update loop.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BetterList<UIPanelDefine.PanelID> promptShowList = new BetterList<UIPanelDefine.PanelID>();
            BetterList<UIPanelDefine.PanelID> secondShowList = new BetterList<UIPanelDefine.PanelID>();
            //收集是否有二级面板或者提示面板打开
            foreach (UIPanelDefine.PanelID key in mShowUIPanel.Keys)
            {
                //如果网络通讯面板打开
                if (key == UIPanelDefine.PanelID.NetWorkMsg)
                {
                    // While the network message panel is shown, Escape is ignored completely.
                    return;
                }
                if (mShowUIPanel[key].mPanelType == UIPanelDefine.PanelType.Prompt)
                {
                    // Among Prompt panels only MessageBox is collected, so other prompt panels are
                    // never closed by Escape.
                    if (key == UIPanelDefine.PanelID.MessageBox)
                    {
                        promptShowList.Add(key);
                    }
                }
                else if (mShowUIPanel[key].mPanelType == UIPanelDefine.PanelType.SecondLevel)
                {
                    secondShowList.Add(key);
                }
            }
            //如果两个以上提示面板显示
            if (promptShowList.size >= 2)
            {
                promptShowList.Sort(
                    new BetterList<UIPanelDefine.PanelID>.CompareFunc((A, B) =>
                    {
                        // Sorts by descending depth so that index 0 is the top-most panel.
                        // Example: MessageBox entries at depths 1510 and 1520 sort as [1520,
                        // 1510], and the 1520 panel is hidden.
                        return mShowUIPanel[A].Depth < mShowUIPanel[B].Depth ? 1 : -1;
                    }
                    )
                 );
            }
            //如果两个以上二级界面显示
            if (secondShowList.size >= 2)
            {
                secondShowList.Sort(
                    new BetterList<UIPanelDefine.PanelID>.CompareFunc((A, B) =>
                    {
                        return mShowUIPanel[A].Depth < mShowUIPanel[B].Depth ? 1 : -1;
                    }
                    )
                 );
            }

            // Login: close the top prompt, else close the account sub-panel if it is open, else
            // ask to quit. Hall: close the top prompt, then the top second-level panel, else defer
            // to Hall_New.OnBtnBack. Other scenes do nothing here.
            if (mSceneType == UIPanelDefine.SceneType.Login)
            {
                if (promptShowList.size > 0)
                {
                    TSingleton<UIManager>.Instance.HidePanel(promptShowList[0]);//最新的层级最高面板
                }
                else
                {
                    // GetUIPanel creates the Login panel if it is not cached, and the cast assumes
                    // its component is a Login.
                    Login loginTemp = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Login) as Login;
                    if (loginTemp.IsAcountLoginShow())
                    {
                        loginTemp.ShowAccountPanel(false);
                    }
                    else
                    {
                        TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(
                            new ShowBoxData()
                            {
                                title = TextManager.GetTextByKey("Prompt"),
                                message = TextManager.GetTextByKey("Sure_Exit_Game"),
                                buttonYesName = TextManager.GetTextByKey("Quit"),
                                buttonNoName = TextManager.GetTextByKey("Cancel"),
                                isShowNo = true,
                                actionYes = () =>
                                {
                                    // Quit only happens when the user confirms in the message box;
                                    // Cancel just closes it.
                                    Application.Quit();
                                },
                            });
                    }
                }
            }
            else if (mSceneType == UIPanelDefine.SceneType.Hall)
            {
                if (promptShowList.size > 0)
                {
                    TSingleton<UIManager>.Instance.HidePanel(promptShowList[0]);//最新的层级最高面板
                }
                else if (secondShowList.size > 0)
                {
                    TSingleton<UIManager>.Instance.HidePanel(secondShowList[0]);//最新的层级最高面板
                }
                else
                {
                    Hall_GroupPanel hallGroup = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New) as Hall_GroupPanel;
                    if (null != hallGroup)
                    {
                        hallGroup.OnBtnBack();
                    }
                }
            }
        }
    }

    #region 去游戏大厅收到消息刷新面板
    /// <summary>
    /// 判断谁需要重新加载面板
    /// </summary>
    public void CheckLoginPanelReLoad()
    {
        // Checks each of the five login-scene panels listed in the constructor.
        for (int n = 0; n < mLoginPanelList.Count; n++)
        {
            LoginSceneSpecialHandle(mLoginPanelList[n]);
        }
    }
    /// <summary>
    /// 是否需要检测作为登录轮
    /// </summary>
    /// <param name="panelID"></param>
    public void LoginSceneSpecialHandle(UIPanelDefine.PanelID panelID)
    {
        // GameID and IsMaster are fixed at 0 and false, so the path is always AssetBundlePath +
        // Name_Hall + "/" + GetIsPadStr() + the panel's prefab path.
        uint GameID = 0;
        bool IsMaster = false;
        string panelPath = UIPanelDefine.GetPanelPrefabPath(panelID);
        string path = CommonManager.AssetBundlePath() + (GameID == 0 ? ConfigInfo.Name_Hall : GameID.ToString()) + "/" +
            (IsMaster ? "Common" : CommonManager.GetIsPadStr()) + panelPath;
        // Passing false avoids loading a panel just to check it, so only panels already cached are
        // reloaded.
        BaseUIPanel panel = TSingleton<UIManager>.Instance.GetUIPanel(panelID, false);
        bool bShow = TSingleton<UIManager>.Instance.IsShowPanel(panelID);
        // The panel is rebuilt only when its bundle file exists on disk. The old instance is
        // destroyed, and if it was visible ShowPanel loads a fresh copy through ReadUIPanel, with
        // a new depth.
        if (System.IO.File.Exists(path) && panel)
        {
            TSingleton<UIManager>.Instance.DestroyPanel(panelID, null);
            if (bShow)
            {
                TSingleton<UIManager>.Instance.ShowPanel(panelID);
            }
        }
    }
    #endregion




    //打开面板类型处理
    private void ShowPanelTypeHandle(BaseUIPanel uiPanelTemp)
    {
        // Only SecondLevel and Prompt panels have show-side effects; every other type returns
        // without doing anything.
        if (uiPanelTemp.mPanelType == UIPanelDefine.PanelType.SecondLevel)
        {
            ShowSecondLevelHandle();
        }
        else if (uiPanelTemp.mPanelType == UIPanelDefine.PanelType.Prompt)
        {
            ShowPromptPanelHandle();
        }
    }
    //关闭面板类型处理
    private void HidePanelTypeHandle(BaseUIPanel uiPanelTemp)
    {
        // Mirrors ShowPanelTypeHandle for hiding; it runs after the panel has left mShowUIPanel.
        if (uiPanelTemp.mPanelType == UIPanelDefine.PanelType.SecondLevel)
        {
            HideSecondLevelHandle();
        }
        else if (uiPanelTemp.mPanelType == UIPanelDefine.PanelType.Prompt)
        {
            HidePromptPanelHandle();
        }
    }
    /// <summary>
    /// 二级面板打开处理
    /// </summary>
    private void ShowSecondLevelHandle()
    {
        if (SceneType == UIPanelDefine.SceneType.Hall)
        {
            // Only in the Hall scene: disables movement and, under skin 101, hides Hall_New while
            // the second-level panel is open.
            GameManager.CanMove(false);
            if (IsSecondLevelControlHall)
                TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_New);
        }
    }
    /// <summary>
    /// 二级界面显示处理
    /// </summary>
    private void HideSecondLevelHandle()
    {
        if (SceneType == UIPanelDefine.SceneType.Hall)
        {
            // Re-enables movement and, under skin 101, shows Hall_New again, which goes through
            // the full ShowPanel path including depth assignment.
            GameManager.CanMove(true);
            if (IsSecondLevelControlHall)
                TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_New);
        }
    }
    /// <summary>
    /// 是否含有对应类型面板
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool IsHavePanelTypeShow(UIPanelDefine.PanelType type)
    {
        // Returns on the first shown panel of the given type, and false when mShowUIPanel is
        // empty.
        bool isHave = false;
        foreach (BaseUIPanel temp in mShowUIPanel.Values)
        {
            if (temp.mPanelType == type)
            {
                isHave = true;
                break;
            }
        }
        return isHave;
    }
    /// <summary>
    /// 提示面板显示处理
    /// </summary>
    private void ShowPromptPanelHandle()
    {
        if (SceneType == UIPanelDefine.SceneType.Hall)
        {
            // Prompts disable movement only in the Hall scene.
            GameManager.CanMove(false);
        }
    }
    /// <summary>
    /// 提示面板隐藏处理
    /// </summary>
    private void HidePromptPanelHandle()
    {
        if (SceneType == UIPanelDefine.SceneType.Hall)
        {
            // Movement comes back only when no SecondLevel panel remains shown, since that panel
            // disabled movement too.
            if (IsHavePanelTypeShow(UIPanelDefine.PanelType.SecondLevel) == false)
            {
                GameManager.CanMove(true);
            }
        }
    }
    private static NGUIButtonEvent.ButtonEvent btnEvent;
}
