/*
 * A skin picker cell. SetGridData takes a skin ID, checks whether that skin's version file exists
 * on disk, and picks an owned or not-owned sprite. The highlight shows the in-use label.
 */
using UnityEngine;
using System.IO;

public class UISkinGrid : BaseUIGrid
{
    private UILabel mLabel_Use;
    private UISprite mSprite_Skin;

    public int SkinID { get; set; }
    public bool IsHave { get; set; }

    protected override void InitUI()
    {
        base.InitUI();
        mLabel_Use = this.mTran.FindChild("Label_Use").GetComponent<UILabel>();
        mSprite_Skin = this.mTran.FindChild("Sprite_Skin").GetComponent<UISprite>();
        SetHighLight(false);
    }

    public override void SetGridData(object obj)
    {
        int skinID = (int)obj;
        SkinID = skinID;
        // For skin 3 the path is AssetBundlePath() + BaseName_Hall + "_3/version.txt", and the
        // sprite is "3_1" if that file exists, otherwise "3_0".
        string filePath = CommonManager.AssetBundlePath() + ConfigInfo.BaseName_Hall + "_" + skinID + "/version.txt";
        IsHave = File.Exists(filePath);
        mSprite_Skin.spriteName = skinID.ToString() + "_" + (IsHave ? 1 : 0);
    }

    public override void SetHighLight(bool isHigh)
    {
        base.SetHighLight(isHigh);
        // The label is both emptied and hidden when not highlighted.
        mLabel_Use.text = isHigh ? TextManager.GetTextByKey("InUsing") + "......" : string.Empty;
        mLabel_Use.gameObject.SetActive(isHigh);
    }
}
