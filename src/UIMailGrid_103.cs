/*
 * Mail list cell that shows read or unread text from the text table.
 */
using UnityEngine;

public class UIMailGrid_103 : UIMailGrid
{
    private UILabel mLabel_Read;

    protected override void InitUI()
    {    
        // Looked up before base.InitUI so that the label exists if the base setup calls
        // MailReadState.
        mLabel_Read = mTran.FindChild("Label_Read").GetComponent<UILabel>();
        
        base.InitUI();
    
    }
    public override void MailReadState(bool state)
    {
        // true gives the "Have_Read" text key, and false gives "No_Read".
        string stateDes = state ? "Have_Read" : "No_Read";
        mLabel_Read.text = TextManager.GetTextByKey(stateDes);
    }
}
