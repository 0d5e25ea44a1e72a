/*
 * Base class for full panels. It adds panel identity, type and hide behaviour, show and hide entry
 * points that toggle visibility before running a callback, and accessors for the NGUI UIPanel
 * depth and render queue. Depth and RenderQ add a UIPanel to the GameObject when none is present,
 * so even reading them has that side effect. A request-load overlay grid is created on the first
 * ShowRequestLoad call, reused afterwards, and stacked above this panel's depth.
 */
using System;
using UnityEngine;

/// <summary>
/// all panel`s base class
/// </summary>
public class BaseUIPanel : BaseUI
{
    /// <summary>
    /// panel`s unity id
    /// </summary>
    public UIPanelDefine.PanelID PanelID { get; set; }

    /// <summary>
    /// panel`s type
    /// </summary>
    public UIPanelDefine.PanelType mPanelType = UIPanelDefine.PanelType.Normal;

    /// <summary>
    /// panel`s hide type
    /// </summary>
    public UIPanelDefine.PanelHideType mPanelHideType = UIPanelDefine.PanelHideType.Normal;

    /// <summary>
    /// Hidden from the inspector; set by ShowRequestLoad on first use and reused on later calls.
    /// </summary>
    [HideInInspector]
    public UIRequestLoadGrid mRequestLoad;

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    /// <summary>
    /// unhide will recall this function
    /// </summary>
    public virtual void ResetPanel()
    {

    }

    #region panel interface

    /// <summary>
    /// show
    /// </summary>
    public virtual void ShowPanel(Action action = null)
    {
        // The panel is made visible before the callback runs, so the callback sees an active
        // GameObject.
        SetVisible(true);
        if (action != null)
        {
            action();
        }
    }
    /// <summary>
    /// hide
    /// </summary>
    public virtual void HidePanel(Action action = null)
    {
        SetVisible(false);
        if (action != null)
        {
            action();
        }
    }


    #endregion
    /// <summary>
    /// the depth 
    /// </summary>
    public int Depth
    {
        get
        {
            // A missing UIPanel is added even on a read, so the getter always returns the depth of
            // a real UIPanel.
            var panel = GetComponent<UIPanel>();
            if (null == panel)
            {
                panel = gameObject.AddComponent<UIPanel>();
            }
            return panel.depth;
        }

        set
        {
            var panel = GetComponent<UIPanel>();
            if (null == panel)
            {
                panel = gameObject.AddComponent<UIPanel>();
            }
            panel.depth = value;
        }
    }

    /// <summary>
    /// panel render queue
    /// </summary>
    public int RenderQ
    {
        get
        {
            var panel = GetComponent<UIPanel>();
            if (null == panel)
            {
                panel = gameObject.AddComponent<UIPanel>();
            }
            return panel.startingRenderQueue;
        }

        set
        {
            var panel = GetComponent<UIPanel>();
            if (null == panel)
            {
                panel = gameObject.AddComponent<UIPanel>();
            }
            // Switching the mode to StartAt is what makes NGUI use startingRenderQueue; under
            // Automatic the value would be ignored.
            panel.renderQueue = UIPanel.RenderQueue.StartAt;
            panel.startingRenderQueue = value;
        }
    }

    /// <summary>
    /// if the panel need to rememberbackstack when hide
    /// </summary>
    /// <returns>true: rember, false: not </returns>
    public bool IsAddBackStack()
    {
        bool is_add_backstack = false;
        // Only Normal and SecondLevel panels count toward the back stack; every other PanelType
        // returns false.
        if (mPanelType == UIPanelDefine.PanelType.Normal || mPanelType == UIPanelDefine.PanelType.SecondLevel)
        {
            is_add_backstack = true;
        }

        return is_add_backstack;
    }
    /// <summary>
    /// if the panel destroyd
    /// </summary>
    /// <returns></returns>
    public bool IsPanelDestroy()
    {
        bool is_panel_destroy = false;
        // True only for PanelHideType.Destroy.
        if (mPanelHideType == UIPanelDefine.PanelHideType.Destroy)
        {
            is_panel_destroy = true;
        }

        return is_panel_destroy;
    }
    /// <summary>
    /// show request load
    /// </summary>
    /// <param name="msg"></param>
    public virtual void ShowRequestLoad(string msg, float showingTime = -1f, string noteMessage = "", int layer = 5, Action action = null)
    {
        if (mRequestLoad == null)
        {
            Transform parent = base.mTran;
            // The overlay is parented under a child named Content when one exists, otherwise under
            // this panel's own transform.
            if ((parent = base.mTran.FindChild("Content")) == null)
            {
                parent = base.mTran;
            }

            // The prefab path comes from UIPanelDefine for GridID.RequestLoad. If the created
            // object has no UIRequestLoadGrid, mRequestLoad stays null, the block below is
            // skipped, and the next call tries to create it again.
            GameObject gameObject = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.RequestLoad), false, parent, null);
            this.mRequestLoad = gameObject.GetComponent<UIRequestLoadGrid>();
        }
        if (null != mRequestLoad)
        {
            mRequestLoad.ShowOrHide(true);
            mRequestLoad.SetPanelData(msg, showingTime, noteMessage, action);
            // Places the overlay six depth levels above this panel, so a panel at depth 10 gets an
            // overlay at depth 16. Reading Depth may add a UIPanel to this panel.
            mRequestLoad.GetComponent<UIPanel>().depth = this.Depth + 6;
            mRequestLoad.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// hide reqquest load
    /// </summary>
    public virtual void HideRequestLoad()
    {
        // Hiding only calls ShowOrHide(false); the overlay object is kept for reuse.
        if (null != mRequestLoad)
        {
            mRequestLoad.ShowOrHide(false);
        }
    }
    /// <summary>
    /// 适用于Config.UIFuncProc和UIFuncHelper，屏蔽或开启某些功能
    /// </summary>
    public virtual void UIFuncitionSwitch()
    { 
    
    }
    /// <summary>
    /// fix panel depth ,多层级的界面上需要子界面去设置子界面 自己的Panel的层次
    /// </summary>
    public virtual void SetChildPanelDepth()
    {
    }
}
