/*
 * Fills the statistics labels from a tagGameStatisInfo and draws a window of the big road read
 * from GameManager_10301800. CreateRoadImg must run once before ShowRoadInfo, because ShowRoadInfo
 * indexes RoadImgList as column * RoadRows + row, which is the order CreateRoadImg adds cells in.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the round statistics and the big road kept in GameManager_10301800.m_arryBigRoadInfo
/// (56 columns of 56 cells, 1 banker, 2 player, 0 empty).
/// </summary>
public class Game_YSZX_10301800 : MonoBehaviour {

    public UIButton UIBtn_Close;

    public UILabel UILbl_Total;         //总局数
    public UILabel UILbl_Banker;        //庄
    public UILabel UILbl_Player;        //闲
    public UILabel UILbl_Peace;         //和
    public UILabel UILbl_Big;           //大
    public UILabel UILbl_Small;         //小
    public UILabel UILbl_BankerDouble;  //庄对
    public UILabel UILbl_PlayerDouble;  //闲对

    public Transform Parent_Road;       //大路
    public GameObject Pre_RoadImg;      //大路格子

    const int RoadRows = 6;
    const int RoadCols = 20;
    /// <summary>
    /// Cell sprites in column-major order, RoadCols * RoadRows = 120 entries once created.
    /// </summary>
    private List<UISprite> RoadImgList = new List<UISprite>();

	void Start () {
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
	}

    private void OnBtnClosePress()
    {
        // Closing only deactivates the panel, so the cells are kept for the next show.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Makes the RoadCols x RoadRows cells of the big road, column by column.
    /// </summary>
    public void CreateRoadImg()
    {
        // Stops a repeated call from creating a second set of cells.
        if (RoadImgList.Count > 0)
        {
            return;
        }
        for (int x = 0; x < RoadCols; x++)
        {
            for (int y = 0; y < RoadRows; y++)
            {
                GameObject goImg = (GameObject)Instantiate(Pre_RoadImg);
                goImg.name = "road" + x + "_" + y;
                goImg.transform.parent = Parent_Road;
                // Cells sit 20 units apart, with columns going right and rows going down.
                goImg.transform.localPosition = new Vector3(x * 20, -y * 20, 0);
                goImg.transform.localScale = Vector3.one;
                goImg.SetActive(false);
                RoadImgList.Add(goImg.GetComponent<UISprite>());
            }
        }
    }

    public void ShowGameStaticInfo(Game_10301800.tagGameStatisInfo Info)
    {
        UILbl_Total.text = Info.iTotalCnt.ToString();
        UILbl_Banker.text = Info.iTotalBankerCnt.ToString();
        UILbl_Player.text = Info.iTotalPlayerCnt.ToString();
        UILbl_Peace.text = Info.iTotalPeaceCnt.ToString();
        UILbl_Big.text = Info.iTotalBigCnt.ToString();
        UILbl_Small.text = Info.iTotalSmallCnt.ToString();
        UILbl_BankerDouble.text = Info.iTotalBankerDCnt.ToString();
        UILbl_PlayerDouble.text = Info.iTotalPlayerDCnt.ToString();
    }

    /// <summary>
    /// Draws the last RoadCols columns of the big road, up to the current column.
    /// </summary>
    public void ShowRoadInfo(bool isShow)
    {
        Parent_Road.gameObject.SetActive(isShow);
        if (!isShow)
        {
            return;
        }
        int[] bigRoad = GameManager_10301800.Instance.m_arryBigRoadInfo;
        // Scrolls so the current column m_iIndexBRX is the rightmost one: index 25 gives firstCol
        // 6 and shows columns 6 to 25, and any index below 19 starts at column 0.
        int firstCol = Mathf.Max(0, GameManager_10301800.Instance.m_iIndexBRX - RoadCols + 1);
        for (int x = 0; x < RoadCols; x++)
        {
            for (int y = 0; y < RoadRows; y++)
            {
                UISprite img = RoadImgList[x * RoadRows + y];
                int col = firstCol + x;
                // Only the first RoadRows cells of each 56-cell column are read, and columns past
                // 55 show as empty.
                int ret = col < 56 ? bigRoad[col * 56 + y] : 0;
                img.gameObject.SetActive(ret > 0);
                if (ret > 0)
                {
                    // 1 picks the banker sprite and any other positive value picks the player
                    // sprite; zero or a negative value hides the cell.
                    img.spriteName = ret == 1 ? "UI_Game_Road_Z" : "UI_Game_Road_X";
                }
            }
        }
    }
}
