/*
 * A voice-recording indicator whose sprite fill sweeps in a loop while PlayAnimation is active.
 * EndAnimation stops the sweep and leaves the sprite fully filled.
 */
using UnityEngine;

public class UIVoiceGrid : BaseUIGrid
{
    private UILabel mLabel_Tip;
    private UISprite mSprite_Voice;
    private bool mIsPlayAnimation;
    private float mSpeed = 4;

    protected override void InitUI()
    {
        base.InitUI();
        mLabel_Tip = mTran.FindChild("Label_Tip").GetComponent<UILabel>();
        mSprite_Voice = mTran.FindChild("Sprite_Voive").GetComponent<UISprite>();
    }
    void Update()
    {
        if (mIsPlayAnimation)
        {
            float fill = mSprite_Voice.fillAmount;
            fill += Time.deltaTime * mSpeed;
            // With mSpeed 4, the fill loops four times a second. For example, 0.9 + 0.05 × 4 =
            // 1.1, which wraps to 0.1.
            fill %= 1f;
            fill = Mathf.Clamp01(fill);

            mSprite_Voice.fillAmount = fill;
        }
    }
    public void PlayAnimation()
    {
        mIsPlayAnimation = true;
        // Starting resets the fill to empty so every sweep begins at zero.
        mSprite_Voice.fillAmount = 0;
    }
    public void EndAnimation()
    {
        mIsPlayAnimation = false;
        mSprite_Voice.fillAmount = 1;
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        mLabel_Tip.text = TextManager.GetTextByKey("Hand_Up_To_Cancel");
    }

    /// <summary>
    /// AniIn and AniOut are empty, so the indicator has no show or hide animation.
    /// </summary>
    public override void AniIn(EventDelegate.Callback callBack)
    {

    } 
    public override void AniOut(EventDelegate.Callback callBack)
    {

    }
}
