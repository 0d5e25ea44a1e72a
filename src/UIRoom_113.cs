/*
 * Shows room info 0, makes the panel visible and runs the callback, without calling the base
 * ShowPanel.
 */
using UnityEngine;

public class UIRoom_113 : UIRoom_103
{
    public override void ShowPanel(System.Action action = null)
    {
        ShowInfo(0);

        SetVisible(true);
        if (action != null)
        {
            action.Invoke();
        }
    }
}
