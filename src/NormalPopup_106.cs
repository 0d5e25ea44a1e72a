/*
 * Rebinds the popup's yes and no buttons so a click calls Button_Yes or Button_No with a null
 * argument.
 */
using UnityEngine;

public class NormalPopup_106 : NormalPopup
{
    public override void Init()
    {
        base.Init();
        if (mGO_Yes)
        {
            UIButton but = mGO_Yes.GetComponent<UIButton>();
            if (but != null)
            {
                // EventDelegate.Set replaces any handlers already on the button, so each button
                // ends up with only this callback.
                EventDelegate.Set(but.onClick, OnBtnYesCallback);
            }
        }
        if (mGO_NO)
        {
            UIButton but = mGO_NO.GetComponent<UIButton>();
            if (but != null)
            {
                EventDelegate.Set(but.onClick, OnBtnNoCallback);
            }
        }
    }

    void OnBtnNoCallback()
    {
        Button_No(null);
    }

    void OnBtnYesCallback()
    {
        Button_Yes(null);
    }
}
