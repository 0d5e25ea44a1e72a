/*
 * Drives the login loading screen. InitUI collects the prompt, resource-name and tip labels, plus
 * one sprite animation per child of Ray_Animations. While the UI is enabled, a repeating invoke
 * every 0.3 seconds lights these rays one at a time in a cycle, and it stops and rewinds the
 * previous ray each time. Disabling the UI cancels the cycle. mCurLightIndex is reset to -1 on
 * each enable, so every enable restarts the cycle at the first ray.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 进入游戏UI,游戏登陆
/// </summary>

public class LoginLoadAni_110 : LoginLoadAni
{

    private UISpriteAnimation mCurUISpriteAnimation;

    private List<UISpriteAnimation> mLightList = new List<UISpriteAnimation>();
    /// <summary>
    /// This counter is advanced by the loop. The value -1 means no ray has been lit yet, so the
    /// first tick makes it 0.
    /// </summary>
    private int mCurLightIndex = -1;

    protected override void InitUI()
    {

        mLabel_Prompt = mTran.FindChild("Ani/Label").GetComponent<UILabel>();
        mLabel_ResName = mTran.FindChild("Label_ResName").GetComponent<UILabel>();
        mLabel_LoadingTip = mTran.FindChild("Label_LoadingTip").GetComponent<UILabel>();
        m_DoLoadPanel = 0;

        // The list is cleared before refilling so that a repeated InitUI does not add duplicate
        // entries.
        mLightList.Clear();
		
        Transform lightTran = mTran.FindChild("Ray_Animations");
        for (int i = 0, max = lightTran.childCount; i < max; i++)
        {
            UISpriteAnimation childUISpriteAni = lightTran.GetChild(i).GetComponent<UISpriteAnimation>();
            mLightList.Add(childUISpriteAni);
        }
    }

    protected override void OnUIEnable()
    {
        base.OnUIEnable();
        mCurLightIndex = -1;
        // The IsInvoking check stops a second enable from stacking another 0.3-second repeat.
        if(!IsInvoking("SetSingleLightLoop"))
        {
            InvokeRepeating("SetSingleLightLoop", 0f, 0.3f);
        }
    }

    protected override void OnUIDisable()
    {
        base.OnUIDisable();
        if(IsInvoking("SetSingleLightLoop"))
        {
            CancelInvoke("SetSingleLightLoop");
        }
    }

    public override void SetPregress(float mpregress, bool isLoadHallAsset = false)
    {

        if (mpregress > 1 || mpregress < 0)
        {
            return;
        }
        float mUpdatePregress;
        if (isLoadHallAsset)
        {
            mUpdatePregress = mpregress;
        }
        else
        {
            //需要计算
            mUpdatePregress = (mpregress + m_DoLoadPanel) * 1f / TSingleton<PreLoadMgr>.Instance.mUIPreLoad.Count;
        }
        return;
    }

    /// <summary>
    /// 设置单光条loop动画
    /// </summary>
    /// <param name="progress"></param>
    private void SetSingleLight(float progress)
    {
        // Progress from 0 to 1 is mapped to a ray slot. With 4 rays each slot covers 0.25, so
        // progress 0.6 gives (int)2.4 = index 2.
        float sectionVal = 1f / mLightList.Count;
        int lightIndex = (int)(progress / sectionVal);
        lightIndex = Mathf.Min(lightIndex, mLightList.Count);
        
        if (mCurLightIndex != lightIndex)
        {
            mCurLightIndex = lightIndex;
            Debug.LogError("Light Index " + mCurLightIndex);
            for (int i = 0, max = mLightList.Count; i < max; i++)
            {
                if (i == mCurLightIndex)
                {
                    mLightList[i].enabled = true;
                }
                else
                {
                    mLightList[i].enabled = false;
                    mLightList[i].ResetToBeginning();
                }
            }
        }
    }

    /// <summary>
    /// 设置单光条Loop动画
    /// </summary>
    private void SetSingleLightLoop()
    {
        mCurLightIndex++;
        int maxLightCount = mLightList.Count;

        // The modulo wraps the counter. With 4 rays, the counter values 0 to 5 light rays 0, 1, 2,
        // 3, 0, 1.
        int lightIndex = mCurLightIndex % maxLightCount;

        // This is null only before the first tick. After that, the previous ray is disabled and
        // rewound so that only one ray plays.
        if(mCurUISpriteAnimation != null)
        {
            mCurUISpriteAnimation.enabled = false;
            mCurUISpriteAnimation.ResetToBeginning();
        }
        mCurUISpriteAnimation = mLightList[lightIndex];
        mCurUISpriteAnimation.enabled = true;
    }

}
