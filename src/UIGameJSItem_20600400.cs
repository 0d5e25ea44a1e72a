/*
 * One player's row on the per-hand result panel. The owning panel calls ShowInfo with that
 * player's end data. ShowInfo first calls Clear to return the previous tiles and holders to the
 * shared pools, then fills the labels and marks and lays tiles out from left to right: kong, chi
 * and peng groups, then the sorted hand, then the held-back winning tile. Positions come from
 * CalculateCurrentXPos, which reads its spacing from the owning panel, so mGameJSManager must be
 * set before any tile is created.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 游戏内结算界面-单个子项
/// </summary>
public class UIGameJSItem_20600400 : MonoBehaviour
{
    #region Dependence


    /// <summary>
    /// 赢家标识
    /// </summary>
    private GameObject mObjWinSign;
    /// <summary>
    /// 庄家标识
    /// </summary>
    private GameObject mObjZhuangIcon;
    /// <summary>
    /// Nick名字
    /// </summary>
    private UILabel mUILbl_NickName;
    /// <summary>
    /// 番数
    /// </summary>
    private UILabel mUILbl_FanShu;
    /// <summary>
    /// 本把分数
    /// </summary>
    private UILabel mUILbl_Score;
    /// <summary>
    /// 胡牌类型文字
    /// </summary>
    private UILabel mUILbl_HuTips;

    /// <summary>
    /// 当前麻将创建坐标
    /// </summary>
    private float mCurrentPosX;
    #endregion

    /// <summary>
    /// Set by ShowInfo and read by CalculateCurrentXPos and CreateMJObj for layout values;
    /// NonSerialized keeps Unity from storing it.
    /// </summary>
    [System.NonSerialized]
    public UIGameJS_20600400 mGameJSManager;
    /// <summary>
    /// Tiles and their holders are kept in parallel lists, one entry each per CreateMJObj call, so
    /// that Clear can send each back to its own pool.
    /// </summary>
    private List<GameObject> mMJObjList = new List<GameObject>();
    private List<GameObject> mMJParentObjList = new List<GameObject>();

    /// <summary>
    /// ShowInfo writes to these fields without null checks, so the row prefab needs every one of
    /// these children.
    /// </summary>
    void Awake()
    {
        Transform tempObj = transform.FindChild("Win_Sign");
        if (tempObj)
        {
            this.mObjWinSign = tempObj.gameObject;
        }

        tempObj = transform.FindChild("Zhuang_Sign");
        if (tempObj)
        {
            this.mObjZhuangIcon = tempObj.gameObject;
        }

        tempObj = transform.FindChild("Label_Name");
        if (tempObj)
        {
            this.mUILbl_NickName = tempObj.GetComponent<UILabel>();
        }

        tempObj = transform.FindChild("Label_Fan");
        if (tempObj)
        {
            this.mUILbl_FanShu = tempObj.GetComponent<UILabel>();
        }

        tempObj = transform.FindChild("Label_Score");
        if (tempObj)
        {
            this.mUILbl_Score = tempObj.GetComponent<UILabel>();
        }

        tempObj = transform.FindChild("Label_HuTips");
        if (tempObj)
        {
            this.mUILbl_HuTips = tempObj.GetComponent<UILabel>();
        }
    }

    #region 清理
    /// <summary>
    /// Returns each tile to the tile pool and each holder to the settlement-tile pool, then empties
    /// both lists. ShowInfo calls it first, so repeated showings don't stack tiles, and the panel
    /// calls it before recycling the row.
    /// </summary>
    public void Clear()
    {
        mCurrentPosX = 0f;
        for (int i = 0; i < mMJObjList.Count; i++)
        {
            GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.麻将对象, mMJObjList[i]);
        }
        mMJObjList.Clear();

        for (int i = 0; i < mMJParentObjList.Count; i++)
        {
            GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.结算麻将, mMJParentObjList[i]);
        }
        mMJParentObjList.Clear();
    }
    #endregion

    #region 显示结算信息
    public void ShowInfo(Game_20600400.stOneUserEndInfo endInfo, UIGameJS_20600400 gameJS, bool isZhuang)
    {
        Clear();
        this.mGameJSManager = gameJS;
        this.mCurrentPosX = gameJS.mStartMJPos.x;

        mUILbl_NickName.text = CommonManager.ByteArrayToString(endInfo.szUserNick);

        this.mUILbl_FanShu.text = endInfo.iTotalPan + "番";
        this.mUILbl_Score.text = endInfo.iCurTotalMoney.ToString();

        this.mObjZhuangIcon.SetActive(isZhuang);


        // Index 0 or 2 of iDetailCount above zero marks this row as a winner. The same flag later
        // decides whether the last hand tile is held back as the winning tile.
        bool isHu = false;
        if (endInfo.iDetailCount[0] > 0 || endInfo.iDetailCount[2] > 0)
        {
            isHu = true;
        }
        this.mObjWinSign.SetActive(isHu);


        // One space-prefixed fragment is appended for each nonzero count, in the index order 0, 1,
        // 2, 5, 3, 4, 6, 7, 8, 9. Index 2 gets an X suffix only when its count is above 1.
        // Example: counts [0]=1 and [5]=2 give " 自摸胡 暗杠X2".
        string tips = string.Empty;
        if (endInfo.iDetailCount[0] > 0)
        {
            isHu = true;
            tips += " 自摸胡";
        }

        if (endInfo.iDetailCount[1] > 0)
        {
            tips += " 点炮";
        }

        if (endInfo.iDetailCount[2] > 0)
        {
            if (endInfo.iDetailCount[2] > 1)
            {
                tips += " 接炮X" + endInfo.iDetailCount[2];
            }
            else
            {
                tips += " 接炮";
            }
        }

        if (endInfo.iDetailCount[5] > 0)
        {
            tips += " 暗杠X" + endInfo.iDetailCount[5];
        }


        if (endInfo.iDetailCount[3] > 0)
        {
            tips += " 点杠X" + endInfo.iDetailCount[3];
        }

        if (endInfo.iDetailCount[4] > 0)
        {
            tips += " 接杠X" + endInfo.iDetailCount[4];
        }

        if (endInfo.iDetailCount[6] > 0)
        {
            tips += " 明杠X" + endInfo.iDetailCount[6];
        }

        if (endInfo.iDetailCount[7] > 0)
        {
            tips += " 中鸟X" + endInfo.iDetailCount[7];
        }

        if (endInfo.iDetailCount[8] > 0)
        {
            tips += " 被抢杠";
        }

        if (endInfo.iDetailCount[9] > 0)
        {
            tips += " 抢杠胡";
        }

        this.mUILbl_HuTips.text = tips;


        // isFirst is shared across every group and the hand, so only the row's very first tile
        // sits at the start position; the first tile of each later group gets the group gap.
        bool isFirst = false;
        for (int i = 0; i < endInfo.byAnGangCardList.Length; i++)
        {
            if (endInfo.byAnGangCardList[i] > 0)
            {
                // Each nonzero kong entry is drawn as four holders showing the same tile.
                for (int s = 0; s < 4; s++)
                {
                    this.CalculateCurrentXPos(s, ref isFirst);
                    this.CreateMJObj(endInfo.byAnGangCardList[i], false, mCurrentPosX);
                }
            }
        }

        for (int i = 0; i < endInfo.byMingGangCardList.Length; i++)
        {
            if (endInfo.byMingGangCardList[i] > 0)
            {
                for (int s = 0; s < 4; s++)
                {
                    this.CalculateCurrentXPos(s, ref isFirst);
                    this.CreateMJObj(endInfo.byMingGangCardList[i], false, mCurrentPosX);
                }
            }
        }

        for (int i = 0; i < endInfo.byChiList.Length; i++)
        {
            if (endInfo.byChiList[i] > 0)
            {
                for (int s = 0; s < 3; s++)
                {
                    this.CalculateCurrentXPos(s, ref isFirst);
                    this.CreateMJObj(endInfo.byChiList[i], false, mCurrentPosX);
                }
            }
        }

        for (int i = 0; i < endInfo.byPengCardList.Length; i++)
        {
            if (endInfo.byPengCardList[i] > 0)
            {
                for (int s = 0; s < 3; s++)
                {
                    this.CalculateCurrentXPos(s, ref isFirst);
                    this.CreateMJObj(endInfo.byPengCardList[i], false, mCurrentPosX);
                }
            }
        }


        List<MahJong> tempCardList = new List<MahJong>();
        // Hand bytes are read up to the first zero, so a zero ends the hand even if later bytes
        // are nonzero.
        for (int i = 0; i < endInfo.byHandMjs.Length; i++)
        {
            if (endInfo.byHandMjs[i] > 0)
            {
                MahJong mj = new MahJong(endInfo.byHandMjs[i]);
                tempCardList.Add(mj);
            }
            else
            {
                break;
            }
        }


        MahJong lastMj = null;
        // On a winning row the last tile read is held back and drawn last with the hu mark. A row
        // without a win keeps every tile in the sorted hand.
        if (tempCardList.Count > 0 && isHu)
        {
            lastMj = tempCardList[tempCardList.Count - 1];
            tempCardList.RemoveAt(tempCardList.Count - 1);
        }


        tempCardList.Sort();
        tempCardList.Reverse();

        for (int i = 0; i < tempCardList.Count; i++)
        {
            // Index 0 gives the first hand tile a group gap, or the start position when the hand
            // is the first thing drawn.
            this.CalculateCurrentXPos(i, ref isFirst);
            this.CreateMJObj(tempCardList[i].Data, false, mCurrentPosX);
        }


        if (lastMj != null)
        {
            // Index 0 sets the winning tile apart from the hand by a group gap.
            this.CalculateCurrentXPos(0, ref isFirst);
            this.CreateMJObj(lastMj.Data, true, mCurrentPosX);
        }
    }
    #endregion


    #region 计算麻将保存坐标
    /// <summary>
    /// Advances the shared x cursor. A j above 0 adds mMJPosXDis. A j of 0 adds mMJGroupXDis,
    /// except when isHaveValue is still false: then the cursor stays where it is and the flag is
    /// set. With the panel's field initializers (-520, 50, 60), a first four-tile kong lands at
    /// -520, -470, -420 and -370, and the next group starts at -310.
    /// </summary>
    private void CalculateCurrentXPos(int j, ref bool isHaveValue)
    {
        if (j == 0)
        {
            if (!isHaveValue)
            {
                mCurrentPosX = this.mCurrentPosX;
                isHaveValue = true;
            }
            else
            {
                mCurrentPosX = this.mCurrentPosX + mGameJSManager.mMJGroupXDis;
            }
        }
        else
        {
            mCurrentPosX = this.mCurrentPosX + mGameJSManager.mMJPosXDis;
        }
    }
    #endregion

    #region 创建麻将对象
    /// <summary>
    /// Each tile gets its own holder from the settlement-tile pool, placed under this row at posX,
    /// with the panel's start y and z and the holder template's scale. The pooled tile is centered
    /// inside the holder at unit scale. Both are recorded for Clear.
    /// </summary>
    private void CreateMJObj(byte mjData, bool isShowHuSign, float posX)
    {
        //使用父类控制位置,麻将一张一张摆放位置
        GameObject tempParent = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.结算麻将);
        tempParent.transform.parent = this.transform;
        tempParent.transform.localScale = mGameJSManager.mPre_MJParentItem.transform.localScale;
        tempParent.transform.localPosition = new Vector3(posX, mGameJSManager.mStartMJPos.y, mGameJSManager.mStartMJPos.z);
        tempParent.SetActive(true);

        GameObject tempObj = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.麻将对象);
        tempObj.transform.parent = tempParent.transform;
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localScale = Vector3.one;
        tempObj.SetActive(true);

        UIMahjong_20600400 mahjong = tempObj.GetComponent<UIMahjong_20600400>();
        // Drawn as a 拦牌 tile, using the panel's depth and pixel size; isShowHuSign is true only
        // for the held-back winning tile.
        mahjong.ShowMJ(0, false, MJTypes.拦牌, new MahJong(mjData), mGameJSManager.mMJDepth,
            mGameJSManager.MJPiexelWidth, mGameJSManager.MJPiexelHeight, null, -1, isShowHuSign, false);

        mMJObjList.Add(tempObj);
        mMJParentObjList.Add(tempParent);
    }
    #endregion

}
