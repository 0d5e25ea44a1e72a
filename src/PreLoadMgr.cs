/*
 * Runs one-time startup preloading. It starts the saved background music, shows a loading message,
 * and asks the UI manager to preload every panel listed in mUIPreLoad. When preloading finishes,
 * the callback clears the game's resource-update flag and frees unused assets. The same map also
 * supplies each panel's loading name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 资源预加载管理
/// </summary>
public class PreLoadMgr : TSingleton<PreLoadMgr>
{
    private bool mIsInit = false;

    /// <summary>
    /// Selects asynchronous preloading; false switches Initilize to PreLoadUIPanel.
    /// </summary>
    private bool isAsyncLoad = true;

    /// <summary>
    /// UI预加载
    /// </summary>
    public Dictionary<UIPanelDefine.PanelID, string> mUIPreLoad = new Dictionary<UIPanelDefine.PanelID, string>()
    {
        {UIPanelDefine.PanelID.LoginBG,string.Empty},
        {UIPanelDefine.PanelID.LoginLoad,string.Empty},
        {UIPanelDefine.PanelID.MessageBox,string.Empty},
        {UIPanelDefine.PanelID.NoteMsg,string.Empty},
        {UIPanelDefine.PanelID.NetWorkMsg,string.Empty},
        {UIPanelDefine.PanelID.Login,"Loading_Login_Panel"},
        {UIPanelDefine.PanelID.Hall_New,"Loading_Hall_Panel"},
        {UIPanelDefine.PanelID.Hall_Game,"Loading_Game_Panel"},
        {UIPanelDefine.PanelID.Hall_Room,"Loading_Room_Panel"},
        {UIPanelDefine.PanelID.Hall_Desk,"Loading_Desk_Panel"},
        {UIPanelDefine.PanelID.Hall_Bg,"Loading_HallBG_Panel"},
        {UIPanelDefine.PanelID.Mail,"Loading_Mail_Panel"},
        {UIPanelDefine.PanelID.Friend,"Loading_Friend_Panel"},
        {UIPanelDefine.PanelID.SetRecommendCode,string.Empty},
    };

    public void Initilize()
    {
        if (!mIsInit)
        {
            // The flag is set first, so later calls do nothing, including after the early return
            // for an empty map.
            mIsInit = true;

            Debug.LogError("预加载开始");
            // Music starts before the empty check, so it plays even when there is nothing to
            // preload.
            SoundManager.Instance.PrePlaySound((SoundDefine.BGSoundID)GameSet.BGMusic);
            if (this.mUIPreLoad == null || this.mUIPreLoad.Count == 0)
            {
                return;
            }
            UIManager.Instance.ShowLoginLoadMessage(TextManager.GetTextByKey("Load_Res"), string.Empty);
            Action aChangeRay = delegate ()
            {
                Debug.LogError("预加载完成");
                GameManager.Instance.IsNeedResUpdate = false;
                // Runs once preloading completes: unloading unused assets and forcing a collection
                // release memory held during loading.
                Resources.UnloadUnusedAssets();
                GC.Collect();
                
            };
            // The keys are copied into a new list, so the UI manager gets its own list instead of
            // enumerating the dictionary.
            List<UIPanelDefine.PanelID> panelIDs = new List<UIPanelDefine.PanelID>(mUIPreLoad.Keys);
            if (isAsyncLoad)
            {
                UIManager.Instance.PreLoadUIPanelAysic(panelIDs, aChangeRay);
            }
            else
            {
                UIManager.Instance.PreLoadUIPanel(panelIDs, aChangeRay);
            }
        }
    }

    /// <summary>
    /// 获取面板名称name
    /// </summary>
    /// <param name="panelID"></param>
    /// <returns></returns>
    public string GetPanelName(UIPanelDefine.PanelID panelID)
    {
        // Returns an empty string both for panels missing from the map and for listed panels that
        // have no loading name.
        if (mUIPreLoad.ContainsKey(panelID))
        {
            return mUIPreLoad[panelID];
        }
        return string.Empty;
    }
}
