/*
 * Fills a statistics window from a Game_11301800.Statistics value and a round count, and closes it
 * when either button is pressed. Init writes totals, per-round averages and win percentages for
 * three columns into fixed labels. It then shows one item per entry of nHePrizeIndex, up to
 * nPrizeCount[1]. Items are instantiated from an asset bundle that Awake loads, kept in listIterm,
 * and reused by index through GetIterm on later calls. Closing destroys the items and the window,
 * and OnDestroy unloads the bundle.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Timers;

public class UIRecordTable_11301800 : MonoBehaviour
{
    public UIButton UIBtn_Close;
    public UIButton UIBtn_BGroup;
    public UILabel UILabel_Ju;
    public UILabel UILabel_Win;
    public UILabel UILabel_HighWin;
    public UILabel UILabel_BetTime;
    public UILabel UILabel_AverageTime;
    public UILabel UILabel_AverageBet;
    public UILabel UILabel_AverageWin;
    public UILabel Label_GuanWinPercent;
    public UILabel Label_HeWinPercent;
    public UILabel Label_QinWinPercent;

    /// <summary>
    /// Each array holds eight rows for one column, read from index 0, 1 or 2 of the data arrays.
    /// Rows 0 to 4 show mBet, nAllWins, nHighWins, nPrizeCount and nBetTime, and rows 5 to 7 show
    /// nBetTime, mBet and nAllWins divided by the round count.
    /// </summary>
    public UILabel[] UILabel_Guang = new UILabel[8];
    public UILabel[] UILabel_He = new UILabel[8];
    public UILabel[] UILabel_Qin = new UILabel[8];
    public UITable Table_he;
    private GameObject Ob_temp;
    private AssetBundle _abItemHe;
    /// <summary>
    /// Item instances in creation order; index i is the i-th shown entry, and entries past the
    /// shown count stay hidden for reuse.
    /// </summary>
    private List<GameObject> listIterm = new List<GameObject>();

	void Start()
	{
		//设置窗口关闭事件
		EventDelegate.Set(UIBtn_Close.onClick, OnClosePress);
        // The background button closes the window in the same way as the close button.
        EventDelegate.Set(UIBtn_BGroup.onClick, OnClosePress);
        this.gameObject.AddComponent<AssignDefaultFont>();
	}
    //初始化统计界面
    public void Init(Game_11301800.Statistics data,int nChang)
    {
        // The round count is copied to a float and raised to 1 when it is zero or negative, so
        // every average below is a float division that never divides by zero; with nChang 0 the
        // label still reads 0/66 and each average equals its total.
        float a=nChang;
        if(a<=0)
            a=1;
        UILabel_Ju.text = nChang.ToString()+"/66";
        long allPrice = data.nAllWins[0]+data.nAllWins[1]+data.nAllWins[2];
        UILabel_Win.text = allPrice.ToString();
        UILabel_HighWin.text = data.nHighWin.ToString();
        long nbettTime=data.nBetTime[0]+data.nBetTime[1]+data.nBetTime[2];
        UILabel_BetTime.text = nbettTime.ToString();
        UILabel_AverageTime.text = (nbettTime/a).ToString();
        float mBet=(data.mBet[0]+data.mBet[1]+data.mBet[2])/a;
        UILabel_AverageBet.text = mBet.ToString();
        UILabel_AverageWin.text = (allPrice /a).ToString();
        // The percent base is the sum of the three prize counts, raised to 1 so that all-zero
        // counts give 0 rather than NaN.
        float WinTotle=data.nPrizeCount[0]+data.nPrizeCount[1]+data.nPrizeCount[2];
        if(WinTotle<=0)
            WinTotle=1;
        string temp;
        // The float percent is cut to its first five characters; for example, counts 1, 1, 1 give
        // 33.33333, which shows as 33.33.
        temp=(100*data.nPrizeCount[0]/WinTotle).ToString();
        if(temp.Length>5)
        temp=temp.Substring(0, 5);
        Label_GuanWinPercent.text = temp;
        temp = (100 * data.nPrizeCount[1] / WinTotle).ToString();
        if (temp.Length > 5)
            temp = temp.Substring(0, 5);
        Label_HeWinPercent.text = temp;
        temp = (100 * data.nPrizeCount[2] / WinTotle).ToString();
        // This column is cut to four characters instead, so the same 33.33333 shows as 33.3.
        if (temp.Length > 4)
            temp = temp.Substring(0, 4);
        Label_QinWinPercent.text = temp;

        UILabel_Guang[0].text = data.mBet[0].ToString();
        UILabel_He[0].text = data.mBet[1].ToString();
        UILabel_Qin[0].text = data.mBet[2].ToString();
        UILabel_Guang[1].text = data.nAllWins[0].ToString();
        UILabel_He[1].text = data.nAllWins[1].ToString();
        UILabel_Qin[1].text = data.nAllWins[2].ToString();
        UILabel_Guang[2].text = data.nHighWins[0].ToString();
        UILabel_He[2].text = data.nHighWins[1].ToString();
        UILabel_Qin[2].text = data.nHighWins[2].ToString();
        UILabel_Guang[3].text = data.nPrizeCount[0].ToString();
        UILabel_He[3].text = data.nPrizeCount[1].ToString();
        UILabel_Qin[3].text = data.nPrizeCount[2].ToString();
        UILabel_Guang[4].text = data.nBetTime[0].ToString();
        UILabel_He[4].text = data.nBetTime[1].ToString();
        UILabel_Qin[4].text = data.nBetTime[2].ToString();
        UILabel_Guang[5].text = (data.nBetTime[0]/a).ToString();
        UILabel_He[5].text = (data.nBetTime[1] / a).ToString();
        UILabel_Qin[5].text = (data.nBetTime[2] / a).ToString();
        UILabel_Guang[6].text = (data.mBet[0] / a).ToString();
        UILabel_He[6].text = (data.mBet[1] / a).ToString();
        UILabel_Qin[6].text = (data.mBet[2] / a).ToString();
        UILabel_Guang[7].text = (data.nAllWins[0] / a).ToString();
        UILabel_He[7].text = (data.nAllWins[1] / a).ToString();
        UILabel_Qin[7].text = (data.nAllWins[2] / a).ToString();

        // nPrizeCount[1] sets how many entries are shown, so nHePrizeIndex needs at least that
        // many elements.
        int Tlen=data.nPrizeCount[1];
        for (int i = 0; i < Tlen; i++)
		{
		    // GetIterm creates and appends an item when i reaches the list size, so the second
		    // GetIterm(i) call below returns that same item rather than another new one.
		    UILabel  label=GetIterm(i).GetComponentInChildren<UILabel>();
		    if (null != label)
			{
	            label.text  = data.nHePrizeIndex[i].ToString();
			}
			GetIterm(i).SetActive(true);
		}
        // Items left over from a larger earlier call are hidden, not destroyed.
        for (int i = Tlen; i < listIterm.Count; i++)
		{
			GetIterm(i).SetActive(false);
		}
    }

	//获得条目  当nIndex >= 列表成员个数的时候 自动返回一个新的实例
	public GameObject GetIterm(int nIndex)
	{
		// An index below Count reuses an item; any larger index appends one new item at the end,
		// which sits at index nIndex only when nIndex equals Count.
		if (listIterm.Count > nIndex)
		{
			return listIterm[nIndex];
		}
		return GetNewIterm();
	}

	//唤醒函数
	void Awake()
	{
		// Loads the item bundle once, before any GetNewIterm call needs its mainAsset.
		if (!_abItemHe)
		{
            _abItemHe = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Item_He.u3d"));
		}
	}

	//初始化新的实例
	public GameObject GetNewIterm()
	{
        // Instantiates the bundle's main asset under Table_he at unit scale and adds the font
        // component. It also flags the table to reposition, so the new row gets laid out.
        GameObject ob = Instantiate(_abItemHe.mainAsset) as GameObject;
        ob.AddComponent<AssignDefaultFont>();
		ob.transform.parent = Table_he.transform;
		ob.transform.localScale = Vector3.one;
		ob.transform.localPosition = Vector3.one;
		ob.SetActive(true);

		Table_he.GetComponent<UITable>().repositionNow = true;

		listIterm.Add(ob);

		return ob;
	}
	//窗口关闭事件
	private void OnClosePress()
	{
		//删除条目实例
		for (int i = 0; i < listIterm.Count; i++)
		{
			if (null != listIterm[i])
			{
				// Items are destroyed before the window, so none outlive it; null entries are
				// skipped.
				Destroy(listIterm[i].gameObject);
			}
		}
        //清除数据
        listIterm.Clear();
		//关闭窗口
        Destroy(this.gameObject);
	}

	//销毁回调
	private void OnDestroy()
	{
		if (_abItemHe)
		{
			// Unload(true) also unloads assets loaded from the bundle, so it runs only when the
			// window itself is destroyed.
			_abItemHe.Unload(true);
		}
	}
}
