// The gem game's treasure result: coins and the treasure won, closed by continue (GameUIManager_12000100).
using UnityEngine;

public class UITotal_Group : MonoBehaviour
{
    public UILabel Label_All;
    public UILabel Label_Reward;
    public UIButton UIBtn_Continue;

    void Start()
    {
        EventDelegate.Set(UIBtn_Continue.onClick, OnBtnContinuePress);
    }

    public void Init(long nAll, int nReward)
    {
        Label_All.text = nAll.ToString();
        Label_Reward.text = nReward.ToString();
    }

    public void OnBtnContinuePress()
    {
        gameObject.SetActive(false);
    }
}
