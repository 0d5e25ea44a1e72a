/*
 * Builds the notice panel from GameManager's two notice lists. On start it binds the close and
 * return buttons, hides the return button, and clones one image item per image notice and one word
 * item per word notice under two grids. Each clone receives its notice data and a reference back
 * to this panel. Image items then download their picture in a coroutine that this panel runs. A
 * word item swaps the word list for the detail label by itself, and the return button reverses
 * that swap.
 */
using System;
using UnityEngine;
using LitJson;

public class UINotice : BaseUIPanel
{
	public Transform Parent_ImageNotice;
	public Transform Parent_WordNotice;
	public GameObject Pre_ImageItem;
	public GameObject Pre_NoteItem;
	public UILabel UILbl_WordNoticeDetail;
    public UIButton UIBtn_Close;
    public UIButton UIBtn_Return;
	
	//实例化
    protected override void InitUI()
    {
        base.InitUI();
		// The paths are relative to this panel; if a child is missing, FindChild returns null and
		// the following .gameObject or GetComponent call throws.
		Parent_ImageNotice = transform.FindChild("Scroll View Tex/Grid");
		Parent_WordNotice = transform.FindChild("Scroll View Note/Grid");
		Pre_ImageItem = transform.FindChild("Scroll View Tex/Item_Image").gameObject;
		Pre_NoteItem = transform.FindChild("Scroll View Note/Item_Note").gameObject;
		UILbl_WordNoticeDetail = transform.FindChild("Scroll View Note/Item_Label_Note").GetComponent<UILabel>();
        UIBtn_Close = transform.FindChild("Panel6/Button_Close").GetComponent<UIButton>();
        UIBtn_Return = transform.FindChild("Panel6/Button_Back").GetComponent<UIButton>();
    }

    //一开始运行
    protected override void OnStart()
    {
        base.OnStart();
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClose);
        EventDelegate.Set(UIBtn_Return.onClick, OnBtnReturn);
        // Return stays hidden until a word item has loaded and shown its detail text.
        UIBtn_Return.gameObject.SetActive(false);
		ShowNote ();
    }

    #region 界面处理
    //显示
    public override void ShowPanel(System.Action action = null)
    {
        base.ShowPanel(action);
    }

    //隐藏
    public override void HidePanel(System.Action action = null)
    {
        base.HidePanel(action);
    }

    #endregion
    #region 功能函数
	private void ShowNote()
	{
		//显示ImageNotice
		for(int i = 0; i < GameManager.Instance.ImageNoticeList.Count; i++)
		{
			// Each clone is activated explicitly, so it shows whatever the template's own active
			// state is.
			GameObject tempObj = Instantiate(Pre_ImageItem) as GameObject;
			// The parent is set first, then local position and scale are reset, so each clone
			// starts at the grid origin with unit scale until the grid lays it out.
			tempObj.transform.parent = Parent_ImageNotice;
			tempObj.transform.localPosition = Vector3.zero;
			tempObj.transform.localScale = Vector3.one;
			tempObj.SetActive(true);
			UINoticeItem noticeItem = tempObj.GetComponent<UINoticeItem>();
			noticeItem.TheImageNotice = GameManager.Instance.ImageNoticeList[i];
			noticeItem.NoticeManager = this;
			// The coroutine belongs to this panel, so Unity stops it if this panel's object is
			// disabled or destroyed.
			StartCoroutine(noticeItem.ShowImageNotice());
		}
		// Setting repositionNow asks UIGrid to lay out its children once, after all the items have
		// been added, rather than once per item.
		Parent_ImageNotice.GetComponent<UIGrid>().repositionNow = true;
		
		//显示WordNotice
		for(int i = 0; i < GameManager.Instance.WordNoticeList.Count; i++)
		{
			GameObject tempObj = Instantiate(Pre_NoteItem) as GameObject;
			tempObj.transform.parent = Parent_WordNotice;
			tempObj.transform.localPosition = Vector3.zero;
			tempObj.transform.localScale = Vector3.one;
			tempObj.SetActive(true);
			UINoticeItem noticeItem = tempObj.GetComponent<UINoticeItem>();
			noticeItem.TheWordNotice = GameManager.Instance.WordNoticeList[i];
			noticeItem.NoticeManager = this;
			noticeItem.ShowWordNotice();
		}
		Parent_WordNotice.GetComponent<UIGrid>().repositionNow = true;
	}
	#endregion
	#region 按钮事件
	private void OnBtnClose()
	{
		TSingleton<UIManager>.Instance.HidePanel(this.PanelID);
	}
	private void OnBtnReturn()
	{
		// Undoes the swap a word item makes when its detail loads: hide the detail label, show the
		// list again, hide return.
		UILbl_WordNoticeDetail.gameObject.SetActive(false);
		Parent_WordNotice.gameObject.SetActive(true);
		UIBtn_Return.gameObject.SetActive(false);
	}
	#endregion
}
