/*
 * Player info panel variant that adds a tag marker for the chosen head portrait. After the base
 * setup it sets the portrait start X and step, finds the tag by path if it was not assigned, and
 * hides it. When the portraits are shown, the tag moves onto the grid whose name matches
 * ImageNOTemp, at local offset (70, -70).
 */
using System;
using UnityEngine;

public class UIPlayerInfoTeam_106: UIPlayerInfoTeam
{
    public Transform TranTag;

    protected override void InitUI()
    {
        base.InitUI();
        mPosX = -238;
        mStepX = 153;

        if (TranTag == null)
        {
            TranTag = mTran.FindChild("Content/Hall_PlayerHeadPortaitPanel/Content/HeadPortait/tag");
        }

        UpdateGridTag(false);
    }

    public void UpdateGridTag(bool isActive)
    {
        if (TranTag)
        {
            TranTag.gameObject.SetActive(isActive);
        }
    }

    public override void SetHeadPortaitVisibile(bool isVal)
    {
        base.SetHeadPortaitVisibile(isVal);

        UpdateGridTag(isVal);

        if (TranTag)
        {
            UIHeadPortaitGrid mGrid = mPlayerHeadPortaitList.Find(c =>
                {
                    return c.gameObject.name.Equals(ImageNOTemp + string.Empty);
                });

            if (mGrid)
            {
                TranTag.parent = mGrid.transform;
                TranTag.localPosition = new Vector3(70, -70);
            }

            // Reparenting keeps the world transform, so the local scale is reset to one under the
            // new parent.
            TranTag.localScale = Vector3.one;
        }
    }
}
