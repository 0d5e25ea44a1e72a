/*
 * Shows a ranking list. On show, if the panel is not marked loaded, it displays a loading note,
 * recycles any existing rows and requests ranks from the server; SetPanelData later receives the
 * user list and lays out one row per user from the top down. Rows are recycled through a pool of
 * deactivated objects rather than destroyed, and a hidden template row is cloned when the pool is
 * empty. After the rows are laid out, the local user's rank is shown.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIRankPanel : BaseUIPanel
{

	private UILabel mLabel_Title;
	private UILabel mLabel_RankName;
	private UILabel mLabel_MyRank;
	protected UIPanel mPanel_Rank;
	private Transform mUIGrid;
	/// <summary>
	/// mRankList holds the shown rows in rank order; mResPoolList holds inactive rows waiting for
	/// reuse.
	/// </summary>
	private BetterList<UIRankGrid> mRankList = new BetterList<UIRankGrid>();
    private List<GameObject> mResPoolList = new List<GameObject>();
	protected GameObject mGO_MyRank;
	protected bool mIsInit = false;
	protected float mRankStartX;						//排行第一个Obj起始位置
	/// <summary>
	/// Row i is placed at y = mRankStartY - mRankStepY * i; for example, the third row (i = 2) sits
	/// at 170 - 160 = 10.
	/// </summary>
	protected float mRankStartY = 170;
	protected float mRankStepY = 80;
	protected GameObject mRankGridModel = null;


	protected override void InitUI()
	{
		mLabel_Title = mTran.FindChild("Content/Top/Title/Label_Title").GetComponent<UILabel>();
		mLabel_RankName = mTran.FindChild("Content/MyRank/Label_Name").GetComponent<UILabel>();
		mLabel_MyRank = mTran.FindChild("Content/MyRank/Label_MyRank").GetComponent<UILabel>();

		mPanel_Rank = mTran.FindChild("Content/Rank/RankPanel").GetComponent<UIPanel>();
		mUIGrid = mTran.FindChild("Content/Rank/RankPanel/Grid");
		mGO_MyRank = mTran.Find("Content/MyRank").gameObject;

		GameObject close = mTran.FindChild("Content/Top/Button_Close").gameObject;
		UIEventListener.Get(close).onClick = Button_Close;
	}

	public override void ShowPanel(System.Action action = null)
	{
		// The "my rank" area stays hidden until data arrives and SetSelfRankInfo shows it.
		mGO_MyRank.SetActive(false);
		mPanel_Rank.depth = Depth + 1;
		base.ShowPanel(action);
		if (!mIsInit)
		{
			ShowRequestLoad(TextManager.GetTextByKey("Request_Get_Rank"), 30, TextManager.GetTextByKey("Request_Get_Rank_Fail"));
			ClearRankList();
			NetController.Instance.ReqUserRank(1,2,10);
		}
	}

	public override void ResetPanel()
	{
		base.ResetPanel();
		mIsInit = false;
		ClearRankList();
	}

	/// <summary>
	/// A null list is ignored, and the loading note stays up in that case.
	/// </summary>
	public void SetPanelData(TUserInfo[] m_RspUserList)
	{
		if (m_RspUserList == null)
			return;

		HideRequestLoad();
		// The template is created once, kept inactive under the grid, and only ever cloned.
		if (mRankGridModel == null)
		{
			mRankGridModel = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.RankGrid), false, mUIGrid);
			mRankGridModel.SetActive(false);
		}

		float xVal = mRankStartX;
		float yVal = mRankStartY;
		float step = mRankStepY;
		for (int i = 0; i < m_RspUserList.Length; i++)
		{
			TUserInfo user = m_RspUserList[i];
            GameObject go = PoolRankRes();
			if(go == null)
			{
				go = Instantiate(mRankGridModel) as GameObject;
				go.SetActive(true);
			}
			go.name = "UI_RankGrid";
			go.transform.parent = mUIGrid;
			go.transform.localPosition = new Vector3(mRankStartX, yVal - step * i, 0);
			go.transform.localScale = Vector3.one;
			UIRankGrid grid = go.GetComponent<UIRankGrid>();
			// The array order decides the rank: index i is shown as rank i + 1.
			grid.SetRankIndex(i+1);
			grid.SetGridData(user);
			mRankList.Add(grid);
		}
		SetSelfRankInfo();
		UIScrollView scroll = mPanel_Rank.GetComponent<UIScrollView>();
		if (scroll)
		{
			scroll.ResetPosition();
		}
	}

	protected void ClearRankList()
	{
		for (int i = 0; i < mRankList.size; i++)
		{
			AddRankPool(mRankList[i].gameObject);
		}
		mRankList.Clear();
	}

	/// <summary>
	/// Searches the shown rows for the local user's ID. The position of the match plus one is the
	/// rank; for example, a match at index 4 shows "The" + 5 + "RankName". With no match, rank
	/// stays -1 and the No_User_Rank text is shown.
	/// </summary>
	private void SetSelfRankInfo()
	{
		mGO_MyRank.SetActive(true);
		int rank = -1;
		for (int i = 0; i < mRankList.size; i++)
		{
			TUserInfo user = mRankList[i].mUserInfo;
			if (user.m_unUIN == TSingleton<User>.Instance.UserInfo.uiUserID)
			{
				rank = i + 1;
				break;
			}
		}
		if (rank == -1)
		{
			mLabel_MyRank.text = TextManager.GetTextByKey("No_User_Rank");
		}
		else
		{
			mLabel_MyRank.text = TextManager.GetTextByKey("The") + rank + TextManager.GetTextByKey("RankName");
		}
	}

	/// <summary>
	/// Updates only the first row whose user ID matches; a null user is ignored.
	/// </summary>
	public void UpdateFriendRequest(TUserInfo user,UserRelationType type)
	{
		if (user == null)
			return;
		for (int i = 0; i < mRankList.size; i++)
		{
			if (mRankList[i].mUserInfo.m_unUIN == user.m_unUIN)
			{
				mRankList[i].SetRelationType(type);
				break;
			}
		}
	}

	public void UpdateFriendRequest(int userID, UserRelationType type)
	{
		for (int i = 0; i < mRankList.size; i++)
		{
			if (mRankList[i].mUserInfo.m_unUIN == userID)
			{
				mRankList[i].SetRelationType(type);
				break;
			}
		}
	}

	void Button_Close(GameObject go)
	{
		SoundManager.Instance.PlaySound("ButtonClick");
		TSingleton<UIManager>.Instance.HidePanel(PanelID);
	}


	public override void OnLanguageChanged()
	{
		base.OnLanguageChanged();
		mLabel_Title.text = TextManager.GetTextByKey("Rank");
		mLabel_RankName.text = TextManager.GetTextByKey("My_Rank") + ":";
	}


	public override void AniIn(EventDelegate.Callback callBack)
	{
	}

	public override void AniOut(EventDelegate.Callback callBack)
	{
	}
    /// <summary>
    /// Deactivates the row and parks it for reuse by PoolRankRes.
    /// </summary>
    private void AddRankPool(GameObject go)
    {
        go.SetActive(false);
        mResPoolList.Add(go);
    }
    /// <summary>
    /// Takes the oldest pooled row and reactivates it. It returns null when the pool is empty, in
    /// which case SetPanelData clones the template instead.
    /// </summary>
    private GameObject PoolRankRes()
    {
        GameObject go = null;
        if (mResPoolList.Count > 0)
        {
            go = mResPoolList[0];
            go.SetActive(true);
            mResPoolList.RemoveAt(0);
        }

        return go;
    }
}
