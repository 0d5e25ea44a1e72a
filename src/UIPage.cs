/*
 * Passes a toggle switching on to ShowPage_CallBack with this page's PageIndex, which is set by
 * the code that creates the page; a toggle switching off calls nothing.
 */
using UnityEngine;

public class UIPage : MonoBehaviour
{
	[System.NonSerialized]
	public int PageIndex;
	public UIToggle MyToggle;
	
	public delegate void Event_ShowPage(int pageIndex);
	/// <summary>
	/// 显示分页的回调方法
	/// </summary>
	public Event_ShowPage ShowPage_CallBack;

	void Awake () 
	{
		MyToggle = transform.GetComponent<UIToggle>();
		
	}
	
	void Start () 
	{
		EventDelegate.Set(MyToggle.onChange, OnToggleChange);
	}
	
	void OnToggleChange()
	{
		if(MyToggle.value)
		{
			if(ShowPage_CallBack != null)
			{
				ShowPage_CallBack(PageIndex);
			}
		}
	}
}
