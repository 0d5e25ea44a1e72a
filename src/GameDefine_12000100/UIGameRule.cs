// The gem game's rules page: the stake range of the room (GameUIManager_12000100).
using UnityEngine;

public class UIGameRule : MonoBehaviour
{
    public UIScrollView ScrollView_Rule;
    public UILabel Label_MinBet;
    public UILabel Label_MaxBet;
    public UIButton UIBtn_Close;

    void Start()
    {
        // EventDelegate.Set replaces any handlers onClick already had with this one.
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
    }

    public void Reset()
    {
        // Returns the rule text to its starting scroll position when the page is shown again.
        ScrollView_Rule.ResetPosition();
    }

    public void UpdateRule(int nMinBet, int nMaxBet)
    {
        Label_MinBet.text = nMinBet.ToString();
        Label_MaxBet.text = nMaxBet.ToString();
    }

    private void OnBtnClosePress()
    {
        // Destroys the whole page, so it has to be created again to show it.
        Destroy(gameObject);
    }
}
