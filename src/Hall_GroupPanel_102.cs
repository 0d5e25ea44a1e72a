/*
 * Panel variant that sets red-point offsets and the start and step values for the top and bottom
 * button rows, then runs base InitUI and finds a Girl object toggled by HideOrShowGirl.
 */
using UnityEngine;

public class Hall_GroupPanel_102 : Hall_GroupPanel {

    GameObject mObj_Girl;

    protected override void InitUI()
    {
        mFriendRedPointPos = new Vector3(19, 10, 0f);
        mMailRedPointPos = new Vector3(19, 10, 0);

        mTopStartX = 475f;
        mTopButtonStepX = 103f;

        mDownStartX = 246f;
        mDownButtonStepX = 103f;

        base.InitUI();
        mObj_Girl = mTran.FindChild("Content/Info_Team/Content/Girl").gameObject;
    }

    public override void HideOrShowGirl(bool IsShow)
    {
        mObj_Girl.SetActive(IsShow);
    }

}
