/*
 * UpdateBGMMStatus shows or hides BgMM and does nothing when it is unassigned.
 */
using UnityEngine;

public class Hall_BGPanel_113 : Hall_BGPanel
{
    public GameObject BgMM;

    public void UpdateBGMMStatus(bool isShow)
    {
        if (BgMM != null)
        {
            BgMM.SetActive(isShow);
        }
    }
}
