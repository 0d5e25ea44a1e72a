/*
 * Draws one seat's mahjong table area: the hand, the drawn tile, the discard rows, the exposed
 * meld groups, and the action animations and voices. Awake reads template children to work out
 * start positions, spacing, pixel sizes and depth steps, and fills a small pool of meld groups;
 * every later call places pooled tile objects from those numbers. Server events drive the calls in
 * turn: SendAllMJ deals, MoPai adds a drawn tile, ChuPai moves a played tile into the discards
 * through ShowOutMJ, ShowLanPaiAction takes meld tiles out of the hand and builds a group, and
 * ShowDaoPai lays the hand open. Clear returns every object to its pool and drops the shared
 * references mMoPai and mWillOutMahJong. Direction picks face-up hand drawing (only seat 0) and
 * the tip indices.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPlayerGroup_20600400 : MonoBehaviour {
    /// <summary>
    /// Taken from the singleton at the end of Awake and used only to send the out-card action.
    /// </summary>
    private GameManager_20600400 mGameManager;
    private GameObject mObjZhuangICON;              //庄家的图标显示
    private GameObject mObjReady;                   //准备时的提示
    /// <summary>
    /// Moved over the newest discard by ShowOutMJ; hidden by Clear, by DestroyLastOutMJ and by
    /// HideOutMJArrowTips.
    /// </summary>
    private GameObject mObjOutMJArrowTips;

    private bool IsMyGroup;
    /// <summary>
    /// Hand tile objects in display order. MoPai appends the drawn tile here too, so counts include
    /// it and mMoPai points into this list.
    /// </summary>
    private List<UIMahjong_20600400> mHandMJObjList = new List<UIMahjong_20600400>();
    /// <summary>
    /// Meld groups now on the table. A group is in this list or in the idle pool below, never both:
    /// GetLanPaiGroup and DestroyLanPaiGroup move it between them.
    /// </summary>
    private List<UILanPaiGroup_20600400> mLanPaiMJObjList = new List<UILanPaiGroup_20600400>();
    private List<UILanPaiGroup_20600400> mLanPaiMJObjPoolList = new List<UILanPaiGroup_20600400>();
    /// <summary>
    /// Discards in play order; the count decides the row and slot of the next discard in ShowOutMJ.
    /// </summary>
    private List<UIMahjong_20600400> mOutMJObjList = new List<UIMahjong_20600400>();
    private UIMahjong_20600400 mMoPai;              //摸牌的麻将牌 如果为空则是整理后的牌面

    #region 手牌相关变量
    private int mHandMJDepth;               //手中麻将牌的层级
    /// <summary>
    /// Found in Awake as the MJ_StartPos1 depth minus the MJ_MoPai depth, so hand tiles stack above
    /// the drawn tile.
    /// </summary>
    private int mHandMJDepthDis;            //手中麻将牌层级相邻间距
    private Transform mParent_HandMJ;       //手中麻将牌的父节点
    private Transform mParent_Out;          //打出去的麻将牌的父节点
    private Transform mParent_MoPai;        //摸牌的麻将牌的父节点
    private Transform mParent_LanPai;       //手中蓝牌的父节点
    private Vector3 mHandMJStartPos;        //手中第一张麻将牌的坐标
    private int mHandMJPiexelWidth;         //手中麻将牌的宽度
    private int mHandMJPiexelHeight;        //手中麻将牌的高度
    private float mHandMJXDis;              //手中麻将牌之间的X轴间距
    private float mHandMJYDis;              //手中麻将牌之间的Y轴间距   
    #endregion

    #region 出牌相关变量
    private Vector3 mAOutStartPos;           //前10张出牌的出牌的起始坐标（1-10）
    private Vector3 mBOutStartPos;           //10后张出牌的出牌的起始坐标(10-20)
    private int mAOutPiexelWidth;            //前10出的牌的宽度
    private int mAOutPiexelHeight;           //前10出的牌的高度
    private int mBOutPiexelWidth;            //10后出的牌的宽度
    private int mBOutPiexelHeight;           //10后出的牌的高度
    /// <summary>
    /// Both discard rows use this spacing; it is measured from row A's two templates only.
    /// </summary>
    private float mOutPosXDis;               //出的牌之间的X间隔
    private float mOutPosYDis;               //出的牌之间的Y间隔
    private int mAOutStartDepth;             //出的牌的初始层级
    private int mBOutStartDepth;             //出的牌的初始层级
    #endregion

    private GameObject mObjAniChi;          //蓝牌的吃动画
    private GameObject mObjAniPeng;         //蓝牌的碰动画
    private GameObject mObjAniGang;         //蓝牌的杠动画
    private GameObject mObjAniAnGang;       //蓝牌的暗杠动画
    private GameObject mObjAniHu;           //蓝牌的胡动画
    private GameObject mObjAniZiMo;         //蓝牌的自摸动画
    private GameObject mObjAniNiaoHeat;     //蓝牌鸟的动画

    private GameObject mPre_LanPaiGroup;     //蓝牌组的资源
    private Vector3 mLanPaiGroupStartPos;    //第一个蓝牌组的位置
    /// <summary>
    /// Public, so the spacing and depth steps of the meld groups are set on the component and not
    /// read from templates.
    /// </summary>
    public float mLanpaigroupXDis;           //蓝牌组之间X间距
    public float mLanpaigroupYDis;           //蓝牌组之间Y间距
    public int mLanpaigroupStartDepth;       //蓝牌组初始层级
    public int mLanpaigroupDepthDis;         //蓝牌组相邻间距
    private UIHeadInfo_20600400 mUIHeadInfo; //头像信息
    private Transform mMyTransform;
    /// <summary>
    /// NonSerialized keeps these public fields out of Unity serialization, so they exist only at
    /// runtime.
    /// </summary>
    [System.NonSerialized]
    public SUserBaseInfo mUserInfo;
    [System.NonSerialized]
    public int Direction;                   //方位信息
    [System.NonSerialized]
    public UIMahjong_20600400 mWillOutMahJong;//将要发送出去的麻将
    private Transform mDaoPaiTrans;

    /// <summary>
    /// The row A template's scale is used for every discard, row B included.
    /// </summary>
    private Vector3 mOutScale;              //出的牌的缩放

    private int mOutDepthDis;               //打出去的牌出牌间隔间距

    private AudioSource mAudioSource;
    private Transform mChuPaiTransform;
    [System.NonSerialized]
    public UIMahjong_20600400 mChuPaiMahJong;

    /// <summary>
    /// Each child is found by path, and a missing child leaves its field at the default. The order
    /// counts: the MJ_MoPai depth must be read before MJ_StartPos1 and MJAStartPos1 before
    /// MJAStartPos2, because the later blocks subtract the earlier values.
    /// </summary>
    void Awake() {
        mMyTransform = transform;
        mAudioSource = gameObject.audio;
        Transform td = mMyTransform.FindChild("HeadBox");
        if (td)
        {
            mUIHeadInfo = td.GetComponent<UIHeadInfo_20600400>();
        }
        td = mMyTransform.FindChild("Ready");
        if (td) {
            mObjReady = td.gameObject;
        }
        td = mMyTransform.FindChild("ZhuangIcon");
        if (td) {
            mObjZhuangICON = td.gameObject;
        }
        td = mMyTransform.FindChild("ParentTips/OutMJArrowTips");
        if (td) {
            mObjOutMJArrowTips = td.gameObject;
        }
        td = mMyTransform.FindChild("Hand_Card_Panel/LanPai_Parent/Pre_Group");
        if (td) {
            mPre_LanPaiGroup = td.gameObject;
            // The template's local position becomes the slot of meld group 0; later groups are
            // offset from it.
            mLanPaiGroupStartPos = td.localPosition;
        }

        td = mMyTransform.FindChild("Hand_Card_Panel/MoPai_Parent");
        if (td) {
            mParent_MoPai = td;

            //模仿第一张牌麻将的位置 来取得麻将的一些信息（坐标，层级）
            td = mMyTransform.FindChild("Hand_Card_Panel/MoPai_Parent/MJ_MoPai");
            if (td) {
                // This depth is the base for the whole hand; it must be set before the
                // MJ_StartPos1 block below subtracts it.
                mHandMJDepth = td.GetComponent<UISprite>().depth;
                mHandMJPiexelWidth = td.GetComponent<UISprite>().width;
                mHandMJPiexelHeight = td.GetComponent<UISprite>().height;
            }
        }

        td = mMyTransform.FindChild("Hand_Card_Panel/Out_Parent");
        if (td) {
            mParent_Out = td;
        }

        td = mMyTransform.FindChild("Hand_Card_Panel/ChuPai");
        if (td)
        {
            mChuPaiTransform = td;
        }

        td = mMyTransform.FindChild("Hand_Card_Panel/Hand_Parent");
        if (td) {
            mParent_HandMJ = td;
        }

        td = mMyTransform.FindChild("Hand_Card_Panel/LanPai_Parent");
        if (td) {
            mParent_LanPai = td;
        }

        td = mMyTransform.FindChild("LanPai_Flash/Chi_Ani");
        if (td) {
            mObjAniChi = td.gameObject;
        }

        td = mMyTransform.FindChild("LanPai_Flash/Peng_Ani");
        if (td) {
            mObjAniPeng = td.gameObject;
        }

        td = mMyTransform.FindChild("LanPai_Flash/MingGang_Ani");
        if (td) {
            mObjAniGang = td.gameObject;
        }

        td = mMyTransform.FindChild("LanPai_Flash/AnGang_Ani");
        if (td) {
            mObjAniAnGang = td.gameObject;
        }

        td = mMyTransform.FindChild("LanPai_Flash/Hu_Ani");
        if (td) {
            mObjAniHu = td.gameObject;
        }

        td = mMyTransform.FindChild("LanPai_Flash/ZiMo_Ani");
        if (td) {
            mObjAniZiMo = td.gameObject;
        }

        td = mMyTransform.FindChild("LanPai_Flash/Niao_Ani");
        if (td) {
            mObjAniNiaoHeat = td.gameObject;
        }

        #region 手牌尺寸坐标的相关数据
        td = mMyTransform.FindChild("Hand_Card_Panel/Hand_Parent/MJ_StartPos1");
        if (td) {//初始化第一张牌的基础信息
            mHandMJStartPos = td.localPosition;
            int depth = td.GetComponent<UISprite>().depth;
            // Example: drawn template depth 10 and StartPos1 depth 12 give a step of 2, so hand
            // tile i gets depth 10 + (i+1)*2.
            mHandMJDepthDis = depth - mHandMJDepth;
        }

        td = mMyTransform.FindChild("Hand_Card_Panel/Hand_Parent/MJ_StartPos2");
        if (td) {//获取牌之间的间距
            // Example: StartPos1 at x -300 and StartPos2 at x -240 give a step of 60, so hand slot
            // i sits at x -300 + 60*i.
            mHandMJXDis = td.localPosition.x - mHandMJStartPos.x;
            mHandMJYDis = td.localPosition.y - mHandMJStartPos.y;
        }
        #endregion

        #region 出的牌的尺寸坐标的相关数据
        td = mMyTransform.FindChild("Hand_Card_Panel/Out_Parent/MJAStartPos1");
        if (td) {
            mAOutStartPos = td.localPosition;
            mOutScale = td.localScale;
            mAOutStartDepth = td.GetComponent<UISprite>().depth;
            mAOutPiexelWidth = td.GetComponent<UISprite>().width;
            mAOutPiexelHeight = td.GetComponent<UISprite>().height;
        }

        // This template supplies only the pixel size used when the hand is shown open in
        // ShowDaoPai.
        td = mMyTransform.FindChild("Hand_Card_Panel/JS_MJ/MJ_1");
        if (td)
        {
            mDaoPaiTrans = td;
        }

        // Row B takes its own start, depth and size from this template but reuses row A's spacing
        // and depth step.
        td = mMyTransform.FindChild("Hand_Card_Panel/Out_Parent/MJBStartPos1");
        if (td) {
            mBOutStartPos = td.localPosition;
            mBOutStartDepth = td.GetComponent<UISprite>().depth;
            mBOutPiexelWidth = td.GetComponent<UISprite>().width;
            mBOutPiexelHeight = td.GetComponent<UISprite>().height;
        }

        td = mMyTransform.FindChild("Hand_Card_Panel/Out_Parent/MJAStartPos2");
        if (td) {//获取牌之间的间距
            mOutPosXDis = td.localPosition.x - mAOutStartPos.x;
            mOutPosYDis = td.localPosition.y - mAOutStartPos.y;
            // The difference in depth between the first two row A templates becomes the step
            // between discard slots.
            mOutDepthDis = td.GetComponent<UISprite>().depth - mAOutStartDepth;
        }
        #endregion

        #region 创建蓝牌对象池
        // Five meld groups are made up front and parked at the parent's origin; CreateLanPaiGroup
        // positions them when used. No more are created, so at most five groups can be shown
        // between clears.
        for (int i = 0; i < 5; i++) {
            GameObject obj = Instantiate(mPre_LanPaiGroup) as GameObject;
            obj.transform.parent = mParent_LanPai;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            mLanPaiMJObjPoolList.Add(obj.GetComponent<UILanPaiGroup_20600400>());
        }
        #endregion

        mGameManager = GameManager_20600400.Instance;
    }

	public void ShowInfo (SUserBaseInfo userInfo)
	{
        // Kept for the voice choice in ShowOutMJ and ShowLanPaiAction.
        mUserInfo = userInfo;
        mUIHeadInfo.gameObject.SetActive(true);
		mUIHeadInfo.ShowInfo (userInfo);
	}

    public void UserLeft()
    {
        // A new empty info object is stored, not null, before the area is cleared and the head box
        // reset.
        mUserInfo = new SUserBaseInfo();
        Clear();
        mUIHeadInfo.Init();
    }

    public void ShowCut(bool isOff) {
        mUIHeadInfo.ShowCut(isOff);
    }

    /// <summary>
    /// Meld groups go back to the local pool; hand and discard objects go back to the shared game
    /// pool. Then the references, the arrow, the flying tile and the ready hint are reset.
    /// </summary>
    public void Clear() {
        Debug.Log(" Direction" + Direction + " 初始化");
        for (int i = 0; i < mLanPaiMJObjList.Count; i++) {
            DestroyLanPaiGroup(mLanPaiMJObjList[i]);
        }
        mLanPaiMJObjList.Clear();

        for (int i = 0; i < mHandMJObjList.Count; i++) {
            GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.麻将对象, mHandMJObjList[i].gameObject);
        }
        mHandMJObjList.Clear();

        for (int i = 0; i < mOutMJObjList.Count; i++) {
            GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.麻将对象, mOutMJObjList[i].gameObject);
        }
        mOutMJObjList.Clear();

        // mMoPai points at an object in mHandMJObjList, which was returned just above, so only the
        // reference is dropped.
        if (mMoPai != null) {
            mMoPai = null;
        }

        if (mWillOutMahJong != null) {
            mWillOutMahJong = null;
        }

        HideOutMJArrowTips();

        DestroyChuPaiObj();

        ShowOrHideReadyTishi(false);
    }

    /// <summary>
    /// 将用完的蓝牌对象缓存到池中 （使用对象池管理此类对象）
    /// </summary>
    /// <param name="item">Group.</param>
    private void DestroyLanPaiGroup(UILanPaiGroup_20600400 item) {
        // The group's content is cleared before pooling, so the next GetLanPaiGroup gets a blank
        // group.
        item.Clear();
        mLanPaiMJObjPoolList.Add(item);
    }

    /// <summary>
    /// Takes the front idle group. The pool starts with five and refills only through Clear; on an
    /// empty pool the List indexer throws ArgumentOutOfRangeException.
    /// </summary>
    private UILanPaiGroup_20600400 GetLanPaiGroup() {
        UILanPaiGroup_20600400 td = mLanPaiMJObjPoolList[0];
        mLanPaiMJObjPoolList.RemoveAt(0);
        return td;
    }

    /// <summary>
    /// 显示或者隐藏庄家的标志
    /// </summary>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
    public void ShowZhuangICON(bool isShow) {
        mObjZhuangICON.SetActive(isShow);
    }

    /// <summary>
    /// 显示或者隐藏 准备提示
    /// </summary>
    /// <param name="isShow">If set to <c>true</c> is show.</param>
    public void ShowOrHideReadyTishi(bool isShow) {
        mObjReady.SetActive(isShow);
    }

    /// <summary>
    /// 服务器下发适合自己的牌区
    /// </summary>
    /// <param name="byteData">该位置的牌</param>
    public void SendAllMJ(byte[] byteData) {
        List<MahJong> allMJ = new List<MahJong>();
        for (int i = 0; i < byteData.Length; i++) {
            MahJong mj = new MahJong(byteData[i]);
            allMJ.Add(mj);
        }

        List<MahJong> handMJList = new List<MahJong>();
        for (int i = 0; i < 13 && i < allMJ.Count; i++) {
            handMJList.Add(allMJ[i]);
        }

        // The objects are made in dealt order, then ShowAllMJ sorts the list and redraws the same
        // objects by index. Since the list is no longer empty, ShowAllMJ does not create them
        // again.
        CreateHandMJObjectList(handMJList);
        ShowAllMJ(handMJList, false);

        if (allMJ.Count > 13) {
            MahJong mojong = allMJ[13];
            allMJ.RemoveAt(13);

            MoPai(mojong.Data);
        }
    }

    /// <summary>
    /// 显示所有的麻将牌（排序过后）
    /// </summary>
    public void ShowAllMJ(List<MahJong> mahJongList, bool isTurn) {
        // Sorts the caller's list in place, then gives object i the data of entry i. The objects
        // keep their identity, but each may show a different tile afterwards.
        mahJongList.Sort();

        // Objects are created only when the hand has none; otherwise the existing objects are
        // reused and a count mismatch is only logged.
        if (mHandMJObjList.Count <= 0) {
            CreateHandMJObjectList(mahJongList);
        }

        if (mHandMJObjList.Count != mahJongList.Count) {
            Debug.LogError("  mHandMJObjList.Count:" + mHandMJObjList.Count + "  mahJongList.Count:" + mahJongList.Count);
        }
        if (Direction == 0)
        {
            Debug.Log(" 显示手牌 Time:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        for (int i = 0; i < mHandMJObjList.Count; i++) {
            UIMahjong_20600400 mahjong = mHandMJObjList[i];

            Vector3 mahJongPos = Vector3.zero;
            int depth = 0;
            // With isTurn the smallest tile goes to the drawn slot and becomes mMoPai, and the
            // rest shift down one hand slot. Example: 11 tiles after a peng put tile 0 in the
            // drawn slot and tiles 1–10 in slots 0–9. Depth uses step*i, so tile 0 gets the base
            // depth like a drawn tile.
            if (isTurn) {
                if (i == 0) {//原始麻将牌下面 
                    mahjong.transform.parent = mParent_MoPai;
                    mahJongPos = Vector3.zero;
                    mMoPai = mahjong;
                } else {
                    mahjong.transform.parent = mParent_HandMJ;
                    mahJongPos = new Vector3(mHandMJStartPos.x + mHandMJXDis * (i - 1), mHandMJStartPos.y + mHandMJYDis * (i - 1), 0);
                }
                depth = mHandMJDepth + mHandMJDepthDis * i;
            } else {
                mahjong.transform.parent = mParent_HandMJ;
                mahJongPos = new Vector3(mHandMJStartPos.x + mHandMJXDis * i, mHandMJStartPos.y + mHandMJYDis * i, 0);
                // Without isTurn every tile takes hand slot i, and depth is one step above the
                // base per position.
                depth = mHandMJDepth + (i + 1) * mHandMJDepthDis;
            }
            mahjong.transform.localPosition = mahJongPos;
            mahjong.transform.localScale = Vector3.one;
            // Only seat 0 draws hand tiles face up.
            bool isUp = Direction == 0 ? true : false;
            mahjong.ShowMJ(Direction, isUp, MJTypes.手牌, mahJongList[i], depth, mHandMJPiexelWidth, mHandMJPiexelHeight, this ,-1 ,false, false);

            if (!mahjong.gameObject.activeInHierarchy) {
                Debug.LogError(" 显示手牌错误 Time:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
        }
    }

    public void SetAllMJDown()
    {
        for (int i = 0; i < mHandMJObjList.Count; i++)
        {
            // Calls ResetCardYPosition on every hand tile, the drawn one included because it is in
            // the list.
            mHandMJObjList[i].ResetCardYPosition();
        }
    }

    /// <summary>
    /// 创建手牌对象
    /// </summary>
    /// <param name="mahJongList">Mah jong list.</param>
    private void CreateHandMJObjectList(List<MahJong> mahJongList) {
        // Takes pooled objects, puts tile i in hand slot i with depth base + (i+1)*step, and
        // appends each to mHandMJObjList without removing existing entries.
        for (int i = 0; i < mahJongList.Count; i++) {
            GameObject obj = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.麻将对象);
            obj.transform.parent = mParent_HandMJ;
            obj.SetActive(true);
            obj.transform.localScale = Vector3.one;
            Vector3 mahjongPos = new Vector3(mHandMJStartPos.x + mHandMJXDis * i, mHandMJStartPos.y + mHandMJYDis * i, 0);
            obj.transform.localPosition = mahjongPos;

            int depth = mHandMJDepth + (i + 1) * mHandMJDepthDis;

            UIMahjong_20600400 mahjong = obj.GetComponent<UIMahjong_20600400>();

            bool isUP = Direction == 0 ? true : false;
            mahjong.ShowMJ(Direction, isUP, MJTypes.手牌, mahJongList[i],depth, mHandMJPiexelWidth, mHandMJPiexelHeight, this ,-1, false, false);
            mHandMJObjList.Add(mahjong);
        }
    }

    public void SetIsCanOut(bool isCanOut) {
        for (int i = 0; i < mHandMJObjList.Count; i++) {
            // The drawn tile is in mHandMJObjList, so it gets the flag too.
            mHandMJObjList[i].IsCanOut = isCanOut;
        }
    }

    /// <summary>
    /// 添加摸牌
    /// </summary>
    /// <param name="mjData">摸牌的数据</param>
    public void MoPai(byte mjData) {
        // The drawn tile sits at the drawn parent's origin with the base depth, below every hand
        // tile. It is appended to the end of mHandMJObjList and so stays unsorted until the next
        // ShowAllMJ.
        MahJong mojong = new MahJong(mjData);
        GameObject obj = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.麻将对象);
        obj.transform.parent = mParent_MoPai;
        obj.SetActive(true);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        int depth = mHandMJDepth;

        UIMahjong_20600400 td = obj.GetComponent<UIMahjong_20600400>();
        mMoPai = td;
        bool isUP = Direction == 0 ? true : false;
        mMoPai.ShowMJ(Direction, isUP, MJTypes.手牌, mojong, depth, mHandMJPiexelWidth, mHandMJPiexelHeight, this ,-1, false, false);

        mHandMJObjList.Add(mMoPai);
    }

    /// <summary>
    /// 玩家打出麻将牌
    /// </summary>
    /// <param name="mahJong">Mah jong.</param>
    public void SendMahJongOut(UIMahjong_20600400 mahJong) {
        // Blocks further discards and remembers the chosen tile. The tile does not move yet;
        // ChuPai moves it once the server confirms.
        SetIsCanOut(false);
        mWillOutMahJong = mahJong;
        // Four-byte payload with the tile data in byte 0; the other bytes stay zero.
        byte[] datas = new byte[4];
        datas[0] = mahJong.MahJongData.Data;
        mGameManager.SendUserActionMsg(E_ACTION_TYPE.EACTION_OUTCARD, datas);
    }

    /// <summary>
    /// 服务器不同意出牌 将最后一张出的牌销毁
    /// </summary>
    /// <param name="mjdata">The mjdata.</param>
    public void DestroyLastOutMJ(byte mjdata) {
        // The newest discard is removed only if its data equals the rejected tile; the arrow is
        // hidden either way.
        if (mOutMJObjList.Count > 0 && mOutMJObjList[mOutMJObjList.Count-1].MahJongData.Data == mjdata) {
            GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.麻将对象, mOutMJObjList[mOutMJObjList.Count - 1].gameObject);
            mOutMJObjList.RemoveAt(mOutMJObjList.Count-1);
        }

        HideOutMJArrowTips();
    }

    /// <summary>
    /// 出完一张牌后隐藏出牌前面的箭头
    /// </summary>
    public void HideOutMJArrowTips() {
        mObjOutMJArrowTips.SetActive(false);
    }

    /// <summary>
    /// 服务器下发打出自己的一张牌
    /// </summary>
    /// <param name="mjData">下发打出的麻将牌</param>
    public void ChuPai(byte mjData) {
        UIMahjong_20600400 mahjong = null;
        if (Direction == 0) {
            if (mWillOutMahJong != null && mWillOutMahJong.MahJongData.Data == mjData) {
                mahjong = mWillOutMahJong;
                mWillOutMahJong = null;
            } else {
                for (int i = 0; i < mHandMJObjList.Count; i++) {
                    UIMahjong_20600400 td = mHandMJObjList[i];
                    Debug.Log("  Color:" + td.MahJongData.Color + "  Num:" + td.MahJongData.Num);

                    if (mHandMJObjList[i].MahJongData.Data == mjData) {
                        
                        mahjong = mHandMJObjList[i];
                        break;
                    }
                }
            }
        } else {
            if (mMoPai != null) {
                mahjong = mMoPai;
            } else {
                mahjong = mHandMJObjList[0];
            }
        }
        if (mahjong == null) {
            Debug.LogError("找不到要打出去的麻将牌");
            return;
        }

        GameObject obj = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.麻将对象);
        // The parent is set first and the world position after, so the copy starts exactly where
        // the hand tile was on screen.
        obj.transform.parent = mChuPaiTransform.parent;
        obj.transform.localRotation = mChuPaiTransform.localRotation;
        obj.transform.position = mahjong.transform.position;
        obj.transform.localScale = mChuPaiTransform.localScale;
        obj.SetActive(true);
        mChuPaiMahJong = obj.GetComponent<UIMahjong_20600400>();
        int width = mChuPaiTransform.GetComponent<UISprite>().width;
        int height = mChuPaiTransform.GetComponent<UISprite>().height;
        // Drawn at the fixed depth 199 with the ChuPai template's pixel size, and no owner passed.
        mChuPaiMahJong.ShowMJ(0 , false, MJTypes.手牌, new MahJong(mjData), 199, width, height ,null, -1, false, false);
        GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.麻将对象, mahjong.gameObject);

        mHandMJObjList.Remove(mahjong);
        iTween.MoveTo(obj, mChuPaiTransform.position, 0.5f);
        // The copy is removed two seconds later; DestroyChuPaiObj also runs from Clear and cancels
        // this pending call.
        Invoke("DestroyChuPaiObj", 2f);

        List<MahJong> list = new List<MahJong>();
        // The remaining objects' data is collected and handed to ShowAllMJ, which sorts it and
        // redraws the row from slot 0, including a drawn tile that was kept.
        for (int i = 0; i < mHandMJObjList.Count; i++) {
            list.Add(mHandMJObjList[i].MahJongData);
        }
        ShowAllMJ(list ,false);
        // Cleared only after the relayout: the drawn object either was played or now sits in the
        // hand row.
        mMoPai = null;
        ShowOutMJ(mjData ,true, false);
    }

    public void DestroyChuPaiObj()
    {
        // Calling it again does nothing: no invoke is pending and the reference is already null.
        if (IsInvoking("DestroyChuPaiObj"))
        {
            CancelInvoke("DestroyChuPaiObj");
        }
        if (mChuPaiMahJong != null)
        {
            GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.麻将对象, mChuPaiMahJong.gameObject);
            mChuPaiMahJong = null;
        }
    }

    /// <summary>
    /// 显示打出去的麻将牌
    /// </summary>
    /// <param name="mjData"></param>
    /// <param name="isShowArrow">是否显示箭头提示</param>
    public void ShowOutMJ(byte mjData ,bool isShowArrow, bool isZhuaNiao = false) {
        // Discards 0–9 go in row A; every later count uses row B, with slot = count % 10. Example:
        // count 13 gives row B, slot 3, position BStart + spacing*3 and depth BStartDepth +
        // step*3. Counts of 20 and above repeat row B's slots.
        int count = mOutMJObjList.Count;
        bool isA = (count / 10) == 0 ? true : false;
        int lastCount10 = count % 10;

        Vector3 mahJongPos = Vector3.zero;
        int depth = 0;
        int width, height;

        if (isA) {
            mahJongPos = new Vector3(mAOutStartPos.x + mOutPosXDis * lastCount10, mAOutStartPos.y + mOutPosYDis * lastCount10,mAOutStartPos.z);
            depth = mAOutStartDepth + mOutDepthDis * lastCount10;

            width = mAOutPiexelWidth;
            height = mAOutPiexelHeight;
        } else {
            mahJongPos = new Vector3(mBOutStartPos.x + mOutPosXDis * lastCount10, mBOutStartPos.y + mOutPosYDis * lastCount10, mBOutStartPos.z);
            depth = mBOutStartDepth + mOutDepthDis * lastCount10;

            width = mBOutPiexelWidth;
            height = mBOutPiexelHeight;
        }

        MahJong tdMahJong = new MahJong(mjData);
        GameObject obj = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.麻将对象);
        obj.transform.parent = mParent_Out;
        obj.SetActive(true);
        obj.transform.localScale = mOutScale;
        obj.transform.localPosition = mahJongPos;

        UIMahjong_20600400 td = obj.GetComponent<UIMahjong_20600400>();

        // Only seats 0 and 2 get a tip index, split at slot 4: seat 0 uses 0 then 1, seat 2 the
        // reverse. Other seats pass -1.
        int tdhandTipsIndex = -1;
        if (Direction == 0) {
            if (lastCount10 <= 4)
            {
                tdhandTipsIndex = 0;
            }
            else
            {
                tdhandTipsIndex = 1;
            }
        } else if (Direction == 2) {
            if (lastCount10 <= 4)
            {
                tdhandTipsIndex = 1;
            }
            else
            {
                tdhandTipsIndex = 0;
            }
        }
        td.ShowMJ(Direction, false, MJTypes.出的牌, tdMahJong ,depth, width, height, this, tdhandTipsIndex, false, false);

        // Tiles discarded for zhua niao are colored, and the sound below is skipped for them.
        if (isZhuaNiao)
        {
            td.ShowColor(true);
        }

        if (isShowArrow) {
            // The arrow's parent is moved to the tile's world position. The looping clip is queued
            // only if it is not already playing, so repeated discards don't stack it.
            mObjOutMJArrowTips.transform.parent.position = td.transform.position;
            mObjOutMJArrowTips.SetActive(true);

            mObjOutMJArrowTips.animation.wrapMode = WrapMode.Loop;

            if (!mObjOutMJArrowTips.animation.isPlaying) {
                mObjOutMJArrowTips.animation.PlayQueued(mObjOutMJArrowTips.animation.clip.name);
            }
        }

        // The clip name comes from color and number. Colors up to 3 give index 1 and others index
        // 4; color 4 adds 4 to the number. Example: color 2, num 5 gives mjp1_5, and color 4, num
        // 1 gives mjp4_5. Data 0 plays nothing.
        if (tdMahJong.Data > 0 && !isZhuaNiao) {
            int soundIndex = 0;
            if (tdMahJong.Color <= 3) {
                soundIndex++;
            } else {
                soundIndex = 4;
            }

            int soundNumber = 0;
            if (tdMahJong.Color == 4) {
                soundNumber = tdMahJong.Num + 4;
            } else {
                soundNumber = tdMahJong.Num;
            }

            string tdAudioName = string.Empty;
            // The male path needs info present with bBoy set; otherwise, including null info, the
            // female path is used.
            if (mUserInfo != null && mUserInfo.bBoy)
            {
                tdAudioName = Game_20600400.GameAudioPath.PlayerMan + "mjp" + soundIndex + "_" + soundNumber;
            }
            else
            {
                tdAudioName = Game_20600400.GameAudioPath.PlayerWoman + "mjp" + soundIndex + "_" + soundNumber;
            }
            AudioManager_20600400.Instance.PlayPlayerAudio(mAudioSource, tdAudioName, false);
        }

        // Added last, so the slot computed above counted only earlier discards.
        mOutMJObjList.Add(td);
    }

    private void HideLanPaiAnimation() {
        // A pending timed hide is cancelled, so an early call does not leave a later one to hide a
        // newer animation. The niao animation is not touched here.
        if (IsInvoking("HideLanPaiAnimation")) {
            CancelInvoke("HideLanPaiAnimation");
        }

        if (mObjAniChi.activeInHierarchy) {
            mObjAniChi.SetActive(false);
        }

        if (mObjAniGang.activeInHierarchy) {
            mObjAniGang.SetActive(false);
        }

        if (mObjAniPeng.activeInHierarchy) {
            mObjAniPeng.SetActive(false);
        }

        if (mObjAniAnGang.activeInHierarchy) {
            mObjAniAnGang.SetActive(false);
        }

        if (mObjAniHu.activeInHierarchy) {
            mObjAniHu.SetActive(false);
        }

        if (mObjAniZiMo.activeInHierarchy) {
            mObjAniZiMo.SetActive(false);
        }
    }

    /// <summary>
    /// Peng and the three gang kinds play their animation, pick a random voice, remove the meld
    /// tiles from the hand, build or extend a group and lay the hand out again. The two hu kinds
    /// only play an animation and voice and record its length in GameUIManager.
    /// </summary>
    public void ShowLanPaiAction(E_ACTION_TYPE actionType, byte[] byCard) {
        HideLanPaiAnimation();
        float otherAniLength = 0f;
        string audioName = string.Empty;
        if (actionType == E_ACTION_TYPE.EACTION_GANG_AN || actionType == E_ACTION_TYPE.EACTION_GANG_BU
            || actionType == E_ACTION_TYPE.EACTION_GANG_DIAN || actionType == E_ACTION_TYPE.EACTION_PENG) {
            if (actionType == E_ACTION_TYPE.EACTION_PENG)
            {
                mObjAniPeng.SetActive(true);
                mObjAniPeng.animation.PlayQueued(mObjAniPeng.animation.clip.name);
                otherAniLength = mObjAniPeng.animation.clip.length;
            }
            else if (actionType == E_ACTION_TYPE.EACTION_GANG_BU || actionType == E_ACTION_TYPE.EACTION_GANG_DIAN)
            {
                mObjAniGang.SetActive(true);
                mObjAniGang.animation.PlayQueued(mObjAniGang.animation.clip.name);
                otherAniLength = mObjAniGang.animation.clip.length;
            }
            else if (actionType == E_ACTION_TYPE.EACTION_GANG_AN)
            {
                mObjAniAnGang.SetActive(true);
                mObjAniAnGang.animation.PlayQueued(mObjAniAnGang.animation.clip.name);
                otherAniLength = mObjAniAnGang.animation.clip.length;
            }

            byte tdMJData = 0;
            // Seat 0 matches on the real card. Other seats keep 0, so only hand tiles whose data
            // is 0 are removed.
            if (Direction == 0) {
                tdMJData = byCard[0];
            }

            int leftMJCount = 0;
            if (actionType == E_ACTION_TYPE.EACTION_PENG)
            {
                // Random.Range with int bounds excludes the maximum, so peng picks 1–4 and gang
                // picks 1–2.
                int randomResult = Random.Range(1, 5);
                audioName = "peng" + randomResult;
                // Hand tiles to remove per action: peng 2, an gang 4, bu gang 1, dian gang 3.
                leftMJCount = 2;
            }
            else if (actionType == E_ACTION_TYPE.EACTION_GANG_AN)
            {
                int randomResult = Random.Range(1, 3);
                audioName = "gang" + randomResult;
                leftMJCount = 4;
            }
            else if (actionType == E_ACTION_TYPE.EACTION_GANG_BU)
            {
                int randomResult = Random.Range(1, 3);
                audioName = "gang" + randomResult;
                leftMJCount = 1;
            }
            else if (actionType == E_ACTION_TYPE.EACTION_GANG_DIAN)
            {
                int randomResult = Random.Range(1, 3);
                audioName = "gang" + randomResult;
                leftMJCount = 3;
            }

            int hcMJCount = 0;
            // The loop runs over a copy, so removing from the live list does not skip items. It
            // stops at the required count, and fewer matches remove fewer tiles.
            List<UIMahjong_20600400> destroyMJList = new List<UIMahjong_20600400>(mHandMJObjList);
            for (int i = 0; i < destroyMJList.Count; i++) {
                if (destroyMJList[i].MahJongData.Data == tdMJData) {
                    mHandMJObjList.Remove(destroyMJList[i]);
                    GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.麻将对象,destroyMJList[i].gameObject);

                    hcMJCount++;
                    if (hcMJCount == leftMJCount) {
                        break;
                    }
                }
            }
            CreateLanPaiGroup(actionType, byCard);
            List<MahJong> mahJongList = new List<MahJong>();
            for (int i = 0; i < mHandMJObjList.Count; i++) {
                mahJongList.Add(mHandMJObjList[i].MahJongData);
            }
            // After a peng the hand is laid out with isTurn, which moves the smallest tile into
            // the drawn slot.
            if (actionType == E_ACTION_TYPE.EACTION_PENG) {
                ShowAllMJ(mahJongList, true);
            } else {
                ShowAllMJ(mahJongList, false);
            }
        } else if(actionType == E_ACTION_TYPE.EACTION_HU_DIAN) {
            int randomResult = Random.Range(1, 3);
            audioName = "dianpao" + randomResult;
            mObjAniHu.SetActive(true);
            mObjAniHu.animation.PlayQueued(mObjAniHu.animation.clip.name);
            otherAniLength = mObjAniHu.animation.clip.length;
            GameUIManager_20600400.Instance.mHuAniTimeLength = mObjAniHu.animation.clip.length;
        } else if (actionType == E_ACTION_TYPE.EACTION_HU_ZIMO) {
            int randomResult = Random.Range(1, 3);
            audioName = "zimo" + randomResult;
            mObjAniZiMo.SetActive(true);
            mObjAniZiMo.animation.PlayQueued(mObjAniZiMo.animation.clip.name);
            otherAniLength = mObjAniZiMo.animation.clip.length;
            GameUIManager_20600400.Instance.mHuAniTimeLength = mObjAniHu.animation.clip.length;
        }

        if (!string.IsNullOrEmpty(audioName)) {
            if (mUserInfo != null && mUserInfo.bBoy)
            {
                audioName = Game_20600400.GameAudioPath.PlayerMan + audioName;
            }
            else
            {
                audioName = Game_20600400.GameAudioPath.PlayerWoman + audioName;
            }
            AudioManager_20600400.Instance.PlayPlayerAudio(mAudioSource, audioName, false);
        }
        // Hides the animation after its clip length. Actions that set no length pass 0, so the
        // hide runs at the next update.
        Invoke("HideLanPaiAnimation",otherAniLength);
    }

    /// <summary>
    /// 创建蓝牌对象
    /// </summary>
    /// <param name="actionType">操作类型</param>
    /// <param name="datas">麻将牌数据</param>
    public void CreateLanPaiGroup(E_ACTION_TYPE actionType, byte[] datas) {
        // Bu gang first looks for an existing group whose first tile equals datas[0] and redraws
        // it in place at its own start depth. If none matches, it falls through and a new group is
        // made.
        if (actionType == E_ACTION_TYPE.EACTION_GANG_BU) {
            for (int i = 0; i < mLanPaiMJObjList.Count; i++) {
                if (mLanPaiMJObjList[i].GetMJDatas()[0] == datas[0]) {
                    int startDepth = mLanPaiMJObjList[i].GetStartDepth();
                    mLanPaiMJObjList[i].ShowInfo(Direction,datas, startDepth, mLanpaigroupDepthDis, E_ACTION_TYPE.EACTION_GANG_BU);
                    return;
                }
            }
        }

        // A new group takes slot = number of groups shown. Depth grows by three steps per group;
        // example: start 20, step 2, third group (count 2) gives 20 + 2*6 = 32.
        UILanPaiGroup_20600400 tdLanPaiGroup = GetLanPaiGroup();
        tdLanPaiGroup.gameObject.transform.localPosition = new Vector3(mLanPaiGroupStartPos.x + mLanpaigroupXDis * mLanPaiMJObjList.Count,
            mLanPaiGroupStartPos.y + mLanpaigroupYDis * mLanPaiMJObjList.Count, mLanPaiGroupStartPos.z);

        int depth = mLanpaigroupStartDepth + mLanPaiMJObjList.Count * (mLanpaigroupDepthDis * 3);
        tdLanPaiGroup.ShowInfo(Direction,datas,depth, mLanpaigroupDepthDis,actionType);
        mLanPaiMJObjList.Add(tdLanPaiGroup);
    }

    public void ShowDaoPai(List<MahJong> handMJList, byte jiangPai) {
        // Sorts the given list in place and draws the open hand at the size of the MJ_1 template.
        // Seat 2 gets tip index 1 and the rest -1.
        handMJList.Sort();

        int width = mDaoPaiTrans.GetComponent<UISprite>().width;
        int height = mDaoPaiTrans.GetComponent<UISprite>().height;
        MJTypes mjType = MJTypes.倒牌;
        int tipsIndex = -1;
        if (Direction == 2) {
            tipsIndex = 1;
        }
        // The drawn tile is redrawn with the given tile before the count checks below, so it
        // changes even when they abort.
        if (jiangPai > 0 && mMoPai != null) {
            mMoPai.ShowMJ(Direction, false, mjType, new MahJong(jiangPai),mHandMJDepth, width, height, null,tipsIndex ,false , false);
        }
        // The given tiles plus the extra tile must equal the hand objects. Example: 13 tiles plus
        // extra tile 5 need 14 objects; a mismatch is logged with the data and nothing more is
        // drawn.
        int mjCount = handMJList.Count + (jiangPai > 0 ? 1 : 0);
        if (mjCount != mHandMJObjList.Count) {
            Debug.LogError("服务器下发的麻将牌和现有手牌数据不一致  mHandMJObjList.Count:" + mHandMJObjList.Count + "  mjCount:" + mjCount);

            string mjStr = string.Empty;
            for (int i = 0; i < handMJList.Count; i++) {
                mjStr += handMJList[i].Data + ",  ";
            }
            if (jiangPai > 0) {
                mjStr += jiangPai;
            }

            Debug.LogError("  mjStr:" + mjStr);
            return;
        }

        // The drawn tile is left out, so the rest pair one to one with the sorted list in hand
        // slots 0 onward.
        List<UIMahjong_20600400> tempHandMJList = new List<UIMahjong_20600400>(mHandMJObjList);
        if (mMoPai != null) {
            tempHandMJList.Remove(mMoPai);
        }

        if (tempHandMJList.Count != handMJList.Count) {
            Debug.LogError("服务器下发的麻将牌和现有手牌数据不一致  tempHandMJList.Count:" + tempHandMJList.Count + "  handMJList.Count:" + handMJList.Count);
            string mjStr = string.Empty;
            for (int i = 0; i < handMJList.Count; i++) {
                mjStr += handMJList[i].Data + ",  ";
            }
            mjStr += " jiangpai:" + jiangPai;
            Debug.LogError("  mjStr:" + mjStr);
            return;
        }

        for (int i = 0; i < tempHandMJList.Count; i++) {
            UIMahjong_20600400 mahjong = tempHandMJList[i];
            Vector3 mahjongPos = new Vector3(mHandMJStartPos.x + mHandMJXDis * i, mHandMJStartPos.y + mHandMJYDis * i, 0);
            int depth = mHandMJDepth + (i + 1) * mHandMJDepthDis;
            mahjong.transform.parent = mParent_HandMJ;
            mahjong.transform.localPosition = mahjongPos;
            mahjong.transform.localScale = Vector3.one;
            mahjong.ShowMJ(Direction, false, mjType, handMJList[i],depth, width, height, null , tipsIndex , false, false);
        }
    }

    public void ShowCardColor(byte mjData, bool isShow) {
        // Colors every discard with that data, not only the first, and passes the request on to
        // each meld group.
        for (int i = 0; i < mOutMJObjList.Count; i++) {
            if (mOutMJObjList[i].MahJongData.Data == mjData) {
                mOutMJObjList[i].ShowColor(isShow);
            }
        }

        for (int i = 0; i < mLanPaiMJObjList.Count; i++) {
            mLanPaiMJObjList[i].ShowCardColor(mjData, isShow);
        }
    }

    /// <summary>
    /// Coroutine: the caller must run it with StartCoroutine. It shows the niao animation for one
    /// second; HideLanPaiAnimation does not affect it.
    /// </summary>
    public IEnumerator PlayNiaoHeatAni() {
        mObjAniNiaoHeat.SetActive(true);

        yield return new WaitForSeconds(1f);

        mObjAniNiaoHeat.SetActive(false);
    }

    public Vector3 GetHeadCenterPos() {
        // World position of the head box, for effects aimed at this seat.
        return mUIHeadInfo.gameObject.transform.position;
    }
}
