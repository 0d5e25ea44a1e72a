/*
 * Sits on an item's texture and passes the UI system's click and hover events to its owning game
 * item. It also records the hover state, which that item reads after a carousel move.
 */
using UnityEngine;

public class UIGameItemHover : MonoBehaviour
{
    public UIGameItem_Base GameItemManager;
    [System.NonSerialized] public bool IsHover = false;

	void Start () 
    {
	
	}

    void OnClick() 
    {
        GameItemManager.OnBtnClick();
    }

    void OnHover(bool isOver) 
    {
        IsHover = isOver;
        GameItemManager.OnItemHover(isOver);
    }
}
