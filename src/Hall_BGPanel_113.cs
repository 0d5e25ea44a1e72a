// Stand-in for the missing hall background of skin 113 (UIGame_113): the background whose figure shows while the game list is up.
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
