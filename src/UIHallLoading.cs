/*
 * A loading panel that finds its Label_Msg child in InitUI and shows whatever text SetPanelData
 * gets. Show and hide defer to the base panel.
 */
using UnityEngine;

public class UIHallLoading : BaseUIPanel
{


    UILabel mLabel_Message;

    protected override void InitUI()
    {
        base.InitUI();
        mLabel_Message = mTran.FindChild("Label_Msg").GetComponent<UILabel>();
    }

    void Update()
    {

    }

    public void SetPanelData(string msg)
    {
		// InitUI must have run first, or the label is unset.
		mLabel_Message.text = msg;
    }



    public override void ShowPanel(System.Action action = null)
    {
        base.ShowPanel(action);
    }

    public override void HidePanel(System.Action action = null)
    {
        base.HidePanel(action);
    }


}
