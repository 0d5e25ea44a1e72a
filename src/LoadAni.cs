/*
 * Loading panel with a text label and a bar sprite. SetLable stores the base text, and SetPregress
 * widens the sprite and appends a percentage to that text.
 */
using UnityEngine;


public class LoadAni : BaseUIPanel
{
    // UI控件

    private UILabel mLab;
    private UISprite mSprAni;
    private string mTxt;

    protected override void InitUI()
    {
        base.InitUI();
        mLab = transform.FindChild("Label").GetComponent<UILabel>();
      
        mSprAni = transform.FindChild("Load").GetComponent<UISprite>();

    }


	// Update is called once per frame
	void Update () 
    {
	   
	}


    /// <summary>
    /// 进度条
    /// </summary>
    public void SetPregress(float mpregress)
    {
        // Values outside 0 to 1 are ignored and the previous display stays. A value of 0.37 gives
        // a width of 185 and shows mTxt followed by "37%".
        if (mpregress > 1.0f || mpregress < 0.0f)
        {
            return;
        }
        mSprAni.width = (int)(mpregress * 500);
        // At exactly 1 the percentage is dropped and only the base text shows.
        if (mpregress == 1)
        {
            mLab.text = mTxt;
        }
        else
        {
            mLab.text = mTxt + (int)(mpregress * 100) + "%";
        }
    }

    /// <summary>
    /// 文字
    /// </summary>
    public void SetLable(string str)
    {
        mTxt = str;
        mLab.text = mTxt;

    }

    public override void HidePanel(System.Action action = null)
    {
        base.HidePanel(action);
    }

    public override void ShowPanel(System.Action action = null)
    {
        // Resets the bar to zero width and restores the bare text before showing the panel.
        mSprAni.width = 0;
        mLab.text = mTxt;
        base.ShowPanel(action);
    }
}
