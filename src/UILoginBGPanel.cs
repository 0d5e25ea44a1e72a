/*
 * The login background panel registers itself with UIManager on Awake and shows at once. It looks
 * up an optional warning label and an effects object, keeping the effects hidden. The warning text
 * is set whenever the language changes.
 */
using UnityEngine;

public class UILoginBGPanel : BaseUIPanel
{


    private GameObject LoginPartile;
    private UILabel mLabel_Warn;

    protected override void OnAwake()
    {
        base.OnAwake();
        PanelID = UIPanelDefine.PanelID.LoginBG;
        mPanelType = UIPanelDefine.PanelType.Normal;

        // It registers under LoginBG before ShowPanel, so the manager can find it by id.
        TSingleton<UIManager>.Instance.UIPanelHand(PanelID, this);
        TSingleton<UIManager>.Instance.ShowPanel(this.PanelID);




    }


    protected override void InitUI()
    {
        base.InitUI();
        // Each child is optional. Missing ones leave the field null and are skipped later.
        if (mTran.FindChild("Content/Label_Warn"))
        {
            mLabel_Warn = mTran.FindChild("Content/Label_Warn").GetComponent<UILabel>();
        }
        if (mLabel_Warn)
        {
            mLabel_Warn.alignment = NGUIText.Alignment.Left;
        }
        if (mTran.FindChild("Content/BG/Effects"))
        {
            LoginPartile = mTran.FindChild("Content/BG/Effects").gameObject;
            LoginPartile.SetActive(false);
        }
    }

	public override void ShowPanel(System.Action action = null)
	{
        base.ShowPanel(action);
	}

    public virtual void SetEffectVisible(bool visible)
    {
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        string tips = null;
        // tips starts null, so the fixed notice text is always the one shown.
        if (string.IsNullOrEmpty(tips))
        {
            tips = "健康游戏公告 ：\n抵制不良游戏，拒绝盗版游戏，注意自我保护，谨防受骗上当，\n适度游戏益脑，沉迷游戏伤身，合理安排时间，享受健康生活。";
        }

        if (mLabel_Warn)
        {

            mLabel_Warn.text = tips;
        }
    }
}
