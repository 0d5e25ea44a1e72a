/*
 * Per-hand result panel. Awake finds the ready button, title sprite, row template, tile holder
 * template, bird area and one row slot per seat, prebuilds hidden rows and registers the holder
 * template as the settlement-tile pool. ShowInfo clears the last result, picks the title and
 * sound, sets the button text, lays out the bird tiles and fills one pooled row per seat. Each row
 * gets this panel so it can read the public layout fields. The ready button sends a next-hand
 * message unless this was the last hand, then resets the game UI and clears and hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 游戏内结算界面
/// </summary>
public class UIGameJS_20600400 : MonoBehaviour
{
    #region Dependence
    /// <summary>
    /// 当前标题符号
    /// </summary>
    private UISprite mUISprite_TitleWinSign;

    /// <summary>
    /// 继续下一局按钮按钮节点
    /// </summary>
    private GameObject mButtonReady;

    /// <summary>
    /// 预设_Item
    /// </summary>
    private GameObject mPre_JSItem;
    /// <summary>
    /// 抓鸟文字描述
    /// </summary>
    private GameObject mZhuaNiaoObjNote;


    /// <summary>
    /// 预设_麻将父对象
    /// </summary>
    [System.NonSerialized]
    public GameObject mPre_MJParentItem;


    /// <summary>
    /// 父对象容器
    /// </summary>
    private Transform[] mParent_JSItem;
    /// <summary>
    /// 抓鸟父对象
    /// </summary>
    private Transform mParent_ZhuaNiao;
    #endregion

    public int MJPiexelWidth;
    public int MJPiexelHeight;


    private List<GameObject> mZhuaNiaoList = new List<GameObject>();
    /// <summary>
    /// Holders of the bird tiles; Clear returns them to the settlement-tile pool.
    /// </summary>
    private List<GameObject> mZhuaNiaoParentList = new List<GameObject>();
    /// <summary>
    /// 创建出来的JS_Item对象
    /// </summary>
    private List<GameObject> mJSItemList = new List<GameObject>();
    /// <summary>
    /// 创建的JS_Item对象池
    /// </summary>
    private List<GameObject> mJSItemPoolList = new List<GameObject>();

    /// <summary>
    /// 麻将的初始坐标
    /// </summary>
    public Vector3 mStartMJPos = new Vector3(-520, -12, 0);
    //麻将层级深度
    public int mMJDepth = 17;
    /// <summary>
    /// 单个麻将的坐标x偏移值
    /// </summary>
    public float mMJPosXDis = 50f;
    /// <summary>
    /// 每组麻将x偏移值
    /// </summary>
    public float mMJGroupXDis = 60f;
    /// <summary>
    /// Taken from ShowInfo's isAllEnd and reset by Clear; the ready button uses it to decide
    /// whether to send the next-hand message.
    /// </summary>
    private bool mIsAllEnd;

    /// <summary>
    /// Must run before any ShowInfo call, because the row slots, the row pool and the
    /// settlement-tile pool are all set up here. The number of slots follows GameUserCount, and
    /// slots are found as children named JS0, JS1 and so on; a missing slot stays null.
    /// </summary>
    void Awake()
    {

        //判断是否有按钮
        Transform tempButton = transform.FindChild("Content/Button_Start");
        if (tempButton)
        {
            this.mButtonReady = tempButton.gameObject;
        }

        Transform tempTitle = transform.FindChild("Content/Title_TargetBox");
        if (tempTitle)
        {
            this.mUISprite_TitleWinSign = tempTitle.GetComponent<UISprite>();
        }

        //游戏结算项预设
        Transform tempItem = transform.FindChild("Content/JS_Panel/JSItem");
        if (tempItem)
        {
            this.mPre_JSItem = tempItem.gameObject;
        }

        //麻将父对象预设
        Transform tempMJParentItem = transform.FindChild("Content/JS_Panel/JSItem/MJParentItem");
        if (tempMJParentItem)
        {
            this.mPre_MJParentItem = tempMJParentItem.gameObject;
        }

        //抓鸟容器
        Transform tempParentItem = transform.FindChild("Content/JS_Panel/ZhuaNiao_Grid");
        if (tempParentItem)
        {
            this.mParent_ZhuaNiao = tempParentItem;
        }

        Transform tempZhuaNiaoNote = transform.FindChild("Content/JS_Panel/ZhuaNiao_Grid/Label_Name");
        if (tempZhuaNiaoNote)
        {
            this.mZhuaNiaoObjNote = tempZhuaNiaoNote.gameObject;
        }

        //游戏结算项父对象
        mParent_JSItem = new Transform[GameManager_20600400.Instance.GameUserCount];
        for (int i = 0; i < mParent_JSItem.Length; i++)
        {
            Transform tempParentItem1 = transform.FindChild("Content/JS_Panel/JS" + i);
            if (tempParentItem1)
            {
                this.mParent_JSItem[i] = tempParentItem1;
            }
        }

        //创建好JSItem对象池
        for (int i = 0; i < 5; i++)
        {
            // Five rows are built from the template up front and hidden under this panel;
            // GetPoolJSItem instantiates more only when these run out.
            GameObject tempItem1 = Instantiate(mPre_JSItem) as GameObject;
            tempItem1.transform.parent = transform;
            tempItem1.transform.localPosition = Vector3.zero;
            tempItem1.transform.localScale = Vector3.one;
            tempItem1.SetActive(false);
            this.mJSItemPoolList.Add(tempItem1);
        }

        //初始化Pools池
        GamePoolManager_20600400.Instance.InitPool(Game_20600400.GamePoolNames.结算麻将, this.mPre_MJParentItem, this.transform, 70);
    }

    void Start()
    {
        UIEventListener.Get(this.mButtonReady).onClick = OnBtnReadyPress;
    }

    #region 清理
    /// <summary>
    /// Returns the bird tiles and their holders to their pools. Each row clears its own tiles
    /// before the row goes back to the local pool, and mIsAllEnd is reset. ShowInfo calls this
    /// first, and the ready button calls it before hiding the panel.
    /// </summary>
    private void Clear()
    {
        for (int i = 0; i < mZhuaNiaoList.Count; i++)
        {
            GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.麻将对象, mZhuaNiaoList[i]);
        }
        mZhuaNiaoList.Clear();

        for (int i = 0; i < mZhuaNiaoParentList.Count; i++)
        {
            GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.结算麻将, mZhuaNiaoParentList[i]);
        }
        mZhuaNiaoParentList.Clear();

        for (int i = 0; i < mJSItemList.Count; i++)
        {
            mJSItemList[i].GetComponent<UIGameJSItem_20600400>().Clear();
            DestroyJSItem(mJSItemList[i]);
        }
        mJSItemList.Clear();

        mIsAllEnd = false;
    }
    #endregion


    #region 显示结算信息
    public void ShowInfo(Game_20600400.CMD_S_GameEnd endMsg, bool isAllEnd, int zhuangStation)
    {
        Clear();

        mIsAllEnd = isAllEnd;

        Debug.Log("显示计算信息  MyUserInfo.iDeskStation:" + CommonBase._MyUserInfo.iDeskStation);

        // A byIsLiuJu of 1 marks a drawn hand, which gets its own title and sound; no win check is
        // made for it.
        if (endMsg.byIsLiuJu == 1)
        {
            this.mUISprite_TitleWinSign.spriteName = "UI_Game_JS_Title2";
            AudioManager_20600400.Instance.PlayCommonAudio(Game_20600400.GameAudioPath.LiuJu, false);
        }
        else
        {
            //本人是否赢了
            bool isWin = false;
            // Only the entry at the local player's seat is checked, and a win means a nonzero
            // count at index 0 or 2, the same test the rows use. If the seat is outside the array,
            // isWin stays false and the lose title and sound are used.
            for (int i = 0; i < endMsg.userDetail.Length; i++)
            {
                if (i == CommonBase._MyUserInfo.iDeskStation)
                {
                    if (endMsg.userDetail[i].iDetailCount[0] > 0)
                    {
                        isWin = true;
                    }

                    if (endMsg.userDetail[i].iDetailCount[2] > 0)
                    {
                        isWin = true;
                    }
                    break;
                }
            }

            if (isWin)
            {
                AudioManager_20600400.Instance.PlayCommonAudio(Game_20600400.GameAudioPath.Win, false);
                this.mUISprite_TitleWinSign.spriteName = "UI_Game_JS_Title0";
            }
            else
            {
                AudioManager_20600400.Instance.PlayCommonAudio(Game_20600400.GameAudioPath.Lose, false);
                this.mUISprite_TitleWinSign.spriteName = "UI_Game_JS_Title1";
            }
        }


        // After the last hand the label reads 查看总成绩, otherwise 开始游戏. If the Label child is
        // missing, the text is left unchanged.
        Transform tempButton = this.mButtonReady.transform.FindChild("Label");
        if (tempButton)
        {
            UILabel tempLbl = tempButton.GetComponent<UILabel>();
            if (isAllEnd)
            {
                tempLbl.text = "查看总成绩";
            }
            else
            {
                tempLbl.text = "开始游戏";
            }
        }
        // Bird entries with a zero tile byte are dropped; the bird note is shown only when at
        // least one entry remains.
        List<Game_20600400.stZhuaNiaoCard> zhuaNiaoList = new List<Game_20600400.stZhuaNiaoCard>();
        for (int i = 0; i < endMsg.lsZhuaNiao.Length; i++)
        {
            if (endMsg.lsZhuaNiao[i].byNiaoMj > 0)
            {
                zhuaNiaoList.Add(endMsg.lsZhuaNiao[i]);
            }
        }
        if (zhuaNiaoList.Count > 0)
        {
            this.ShowZhuaNiao(zhuaNiaoList);
            this.mZhuaNiaoObjNote.SetActive(true);
        }
        else
        {
            this.mZhuaNiaoObjNote.SetActive(false);
        }


        // Seat i goes into slot i, and only the seat equal to zhuangStation is flagged as banker.
        // userDetail needs at least GameUserCount entries.
        int tempCount = 0;
        for (int i = 0; i < GameManager_20600400.Instance.GameUserCount; i++)
        {
            GameObject itemObj = this.GetPoolJSItem();
            itemObj.transform.parent = this.mParent_JSItem[tempCount];
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localScale = Vector3.one;
            tempCount++;
            itemObj.SetActive(true);
            UIGameJSItem_20600400 tempItem = itemObj.GetComponent<UIGameJSItem_20600400>();
            //是否是庄
            tempItem.ShowInfo(endMsg.userDetail[i], this, (i == zhuangStation));

            this.mJSItemList.Add(itemObj);
        }
    }
    #endregion

    #region 获取池对象
    /// <summary>
    /// Takes the first hidden row from the local pool. When the pool is empty, a new row is
    /// instantiated from the template, and ShowInfo then sets its parent, position and scale.
    /// </summary>
    private GameObject GetPoolJSItem()
    {
        //先从缓存中找
        GameObject itemObj;
        if (mJSItemPoolList.Count > 0)
        {
            itemObj = mJSItemPoolList[0];
            mJSItemPoolList.RemoveAt(0);
            return itemObj;
        }

        itemObj = Instantiate(mPre_JSItem) as GameObject;
        return itemObj;

    }
    #endregion

    #region 回收池对象
    /// <summary>
    /// Puts the row back under this panel, resets its position and scale, hides it, and adds it to
    /// the pool only if it is not already there, so a row released twice is never handed out twice.
    /// </summary>
    private void DestroyJSItem(GameObject go)
    {
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(false);

        if (!mJSItemPoolList.Contains(go))
        {
            mJSItemPoolList.Add(go);
        }
    }
    #endregion


    #region 显示抓鸟信息
    /// <summary>
    /// Bird tiles are laid in one line under the bird area, starting at mStartMJPos with mMJPosXDis
    /// between tiles and no group gaps. With the field initializers the first three sit at x -520,
    /// -470 and -420. A tile whose byIsZhongNiao is 1 is highlighted through ShowColor(true).
    /// </summary>
    private void ShowZhuaNiao(List<Game_20600400.stZhuaNiaoCard> zhuaNiaoList)
    {
        Vector3 startPos = mStartMJPos;
        float tempStartPosX = startPos.x;

        for (int i = 0; i < zhuaNiaoList.Count; i++)
        {
            //使用父类控制位置,麻将一张一张摆放位置
            GameObject tempParent = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.结算麻将);
            tempParent.transform.parent = mParent_ZhuaNiao;
            tempParent.transform.localScale = mPre_MJParentItem.transform.localScale;
            tempParent.transform.localPosition = new Vector3(startPos.x + i * mMJPosXDis, startPos.y, startPos.z);
            tempParent.SetActive(true);

            GameObject tempObj = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.麻将对象);
            tempObj.transform.parent = tempParent.transform;
            tempObj.transform.localScale = Vector3.one;
            tempObj.transform.localPosition = Vector3.zero;
            tempObj.SetActive(true);

            UIMahjong_20600400 tempMJ = tempObj.GetComponent<UIMahjong_20600400>();

            tempMJ.ShowMJ(0, false, MJTypes.手牌, new MahJong(zhuaNiaoList[i].byNiaoMj), mMJDepth,
                MJPiexelWidth, MJPiexelHeight, null, -1, false, false);

            if (zhuaNiaoList[i].byIsZhongNiao == 1)
            {
                tempMJ.ShowColor(true);
            }
            mZhuaNiaoList.Add(tempObj);
            mZhuaNiaoParentList.Add(tempParent);

        }



    }
    #endregion


    #region 处理继续下一局按钮事件（也可以恢复到大厅）
    /// <summary>
    /// Before the last hand this sends game data 180, 1 through GameManager; after the last hand
    /// nothing is sent. In both cases the game UI is reset.
    /// </summary>
    private void OnBtnReadyPress(GameObject go)
    {
        if (!mIsAllEnd)
        {
            GameManager_20600400.Instance.SendGameData(180, 1);
        }
        else
        {

        }

        GameUIManager_20600400.Instance.Init();

        // Clear runs only after mIsAllEnd has been read above, because Clear resets it.
        Clear();
        this.gameObject.SetActive(false);
    }
    #endregion
}
