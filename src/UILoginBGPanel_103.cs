/*
 * Login background that adds a fish effect, kept hidden until SetEffectVisible shows it.
 */
using UnityEngine;

public class UILoginBGPanel_103 : UILoginBGPanel
{
    GameObject mFishEffect;

    protected override void InitUI()
    {
        base.InitUI();

        mFishEffect = mTran.FindChild("Content/BG/Fish_Team").gameObject;
        // The effect starts hidden even though the base setup has run.
        mFishEffect.SetActive(false);
    }
    public override void ShowPanel(System.Action action = null)
    {
        base.ShowPanel(action);
    }
    public override void SetEffectVisible(bool visible)
    {
        // SetActive is called only when the state actually changes.
        if (mFishEffect.activeSelf != visible)
        {
            mFishEffect.SetActive(visible);
        }
    }

}
