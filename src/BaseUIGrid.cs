using UnityEngine;


/// <summary>
/// Base for list and grid items: hooks for item data, highlight and the NGUI input events sent to
/// the item's object.
/// </summary>
public class BaseUIGrid : BaseUI
{
    #region inherit function
    /// <summary>
    /// user to set item data
    /// </summary>
    /// <param name="data"> item data can be bool, int or object etc</param>
    public virtual void SetGridData(object obj)
    {

    }
    /// <summary>
    /// clear item ui data
    /// </summary>
    public virtual void ResetGridData()
    {

    }
    /// <summary>
    /// 设置UI亮色  IsClickDown
    /// isHigh 
    /// </summary>
    public virtual void SetHighLight(bool isHigh)
    {

    }

    #endregion

    #region unity gui function

    /// <summary>
    /// click emit
    /// </summary>
    protected virtual void OnClick()
    {


    }

    /// <summary>
    /// double click emit
    /// </summary>
    protected virtual void OnDoubleClick()
    {

    }
    /// <summary>
    /// press: true,not press:false  
    /// button emit and listview item emit
    /// </summary>
    protected virtual void OnPress(bool isPressed)
    {
    }

    /// <summary>
    /// Drag start
    /// listview item emit
    /// </summary>
    protected virtual void OnDragStart()
    {
    }
    /// <summary>
    /// Drag in
    /// listview item emit
    /// </summary>
    protected virtual void OnDrag(Vector2 delta)
    {
    }

    /// <summary>
    /// drag end
    /// button and listview emit
    /// </summary>
    protected virtual void OnDragEnd()
    {
    }

    /// <summary>
    /// hover emit
    /// </summary>
    protected virtual void OnHover(bool isHover)
    {
    }
    #endregion
}
