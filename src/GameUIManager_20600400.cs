using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game_20600400;

public class GameUIManager_20600400 : MonoBehaviour
{
    /// <summary>
    /// 四个玩家, by screen direction: 0 is the own seat, then counter-clockwise.
    /// </summary>
    [System.NonSerialized]
    public UIPlayerGroup_20600400[] mPlayerGroups;

    /// <summary>
    /// 风位和倒计时
    /// </summary>
    [System.NonSerialized]
    public UIFengAndTimeManager_20600400 mFengAndTimeManager;

    /// <summary>
    /// Set when a round ends with a win; the result panel follows once the win animation has played.
    /// </summary>
    [System.NonSerialized]
    public bool mHasHu;

    /// <summary>
    /// Length of the win animation the seat that won is playing.
    /// </summary>
    [System.NonSerialized]
    public float mHuAniTimeLength;

    private GameObject mObjCenter;
    private UILabel mUILbl_LeftMJCount;
    private UILabel mUILbl_LeftRound;
    private Transform mParent_LanPaiButton;
    private UIGameJS_20600400 mUIGameJS;
    private GameObject mObjHelp;
    private List<GameObject> mLanPaiButtonList = new List<GameObject>();

    /// <summary>
    /// x distance between two meld buttons.
    /// </summary>
    public float mLanPaiButtonXDis = 130f;

    private static GameUIManager_20600400 myInstance;

    public static GameUIManager_20600400 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameUIManager_20600400)) as GameUIManager_20600400;
            }
            return myInstance;
        }
    }

    void Awake()
    {
        mPlayerGroups = new UIPlayerGroup_20600400[4];
        for (int i = 0; i < mPlayerGroups.Length; i++)
        {
            mPlayerGroups[i] = transform.FindChild("PlayerGroup_" + i).GetComponent<UIPlayerGroup_20600400>();
            mPlayerGroups[i].Direction = i;
        }
        mObjCenter = transform.FindChild("Center").gameObject;
        mFengAndTimeManager = transform.FindChild("Center/FengAndTime").GetComponent<UIFengAndTimeManager_20600400>();
        mUILbl_LeftMJCount = transform.FindChild("Center/Label_LeftMJCount").GetComponent<UILabel>();
        mUILbl_LeftRound = transform.FindChild("Center/Label_LeftRound").GetComponent<UILabel>();
        mParent_LanPaiButton = transform.FindChild("LanPai_Buttons");
        mUIGameJS = transform.FindChild("GameJS").GetComponent<UIGameJS_20600400>();
        mObjHelp = transform.FindChild("GameHelp").GetComponent<UIGameHelp_20600400>().gameObject;

        // The tile and meld-button pools are filled from their templates before any seat deals tiles.
        GamePoolManager_20600400.Instance.InitPool(GamePoolNames.麻将对象, transform.FindChild("Pools/Pre_MahJong").gameObject, transform.FindChild("Pools"), 136);
        GamePoolManager_20600400.Instance.InitPool(GamePoolNames.拦牌按钮, transform.FindChild("Pools/Pre_LanPaiButton").gameObject, transform.FindChild("Pools"), 6);
    }

    void Start()
    {
        UIEventListener.Get(transform.FindChild("Button_Exit").gameObject).onClick = OnBtnExitPress;
        UIEventListener.Get(transform.FindChild("Button_Help").gameObject).onClick = OnBtnHelpPress;
        mObjHelp.SetActive(false);
        mUIGameJS.gameObject.SetActive(false);
    }

    void Update()
    {
        if (mHasHu)
        {
            mHasHu = false;
            StartCoroutine(ShowJSAfterHu());
        }
    }

    private IEnumerator ShowJSAfterHu()
    {
        yield return new WaitForSeconds(mHuAniTimeLength);
        ShowJS();
    }

    /// <summary>
    /// 还原: empties every seat, hides the centre, the meld buttons and the result panel.
    /// </summary>
    public void Init()
    {
        for (int i = 0; i < mPlayerGroups.Length; i++)
        {
            mPlayerGroups[i].Clear();
            mPlayerGroups[i].ShowZhuangICON(false);
        }
        HideLanPaiButton();
        ShowOrHideCenter(false);
        mFengAndTimeManager.ShowLight(0, 0, false);
        mHasHu = false;
        mHuAniTimeLength = 0;
        mUIGameJS.gameObject.SetActive(false);
    }

    public void ShowOrHideCenter(bool isShow)
    {
        mObjCenter.SetActive(isShow);
    }

    /// <summary>
    /// 显示庄家 at the seat of that direction only.
    /// </summary>
    public void ShowZhuangICON(int direction)
    {
        for (int i = 0; i < mPlayerGroups.Length; i++)
        {
            mPlayerGroups[i].ShowZhuangICON(i == direction);
        }
    }

    /// <summary>
    /// 剩余麻将数
    /// </summary>
    public void ShowLeftMJCount()
    {
        mUILbl_LeftMJCount.text = GameManager_20600400.Instance.LeftMJCount.ToString();
    }

    /// <summary>
    /// 剩余局数, shown as rounds left / total rounds.
    /// </summary>
    public void ShowLeftRound(int totalRound, int leftRound)
    {
        mUILbl_LeftRound.text = leftRound + "/" + totalRound;
    }

    /// <summary>
    /// Marks (or unmarks) the tiles of this value on every seat.
    /// </summary>
    public void ShowCardColor(byte mjData, bool isShow)
    {
        for (int i = 0; i < mPlayerGroups.Length; i++)
        {
            mPlayerGroups[i].ShowCardColor(mjData, isShow);
        }
    }

    public void DistroyChuPaiObj()
    {
        for (int i = 0; i < mPlayerGroups.Length; i++)
        {
            mPlayerGroups[i].DestroyChuPaiObj();
        }
    }

    /// <summary>
    /// One button per offered action, left to right in list order; a button shows the tile the action takes.
    /// </summary>
    public void ShowLanPaiButton(List<ActionTypeInfo> actionTypeList)
    {
        HideLanPaiButton();
        for (int i = 0; i < actionTypeList.Count; i++)
        {
            GameObject obj = GamePoolManager_20600400.Instance.GetPoolObject(GamePoolNames.拦牌按钮);
            obj.transform.parent = mParent_LanPaiButton;
            obj.transform.localPosition = new Vector3(mLanPaiButtonXDis * i, 0, 0);
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            byte mjData = actionTypeList[i].ActionType == E_ACTION_TYPE.EACTION_GIVEUP ? (byte)0 : actionTypeList[i].ActionCards[0];
            obj.GetComponent<UILanPaiButton_20600400>().ShowInfo(actionTypeList[i], mjData);
            mLanPaiButtonList.Add(obj);
        }
    }

    public void HideLanPaiButton()
    {
        for (int i = 0; i < mLanPaiButtonList.Count; i++)
        {
            mLanPaiButtonList[i].GetComponent<UILanPaiButton_20600400>().Clear();
            GamePoolManager_20600400.Instance.DestroyObj(GamePoolNames.拦牌按钮, mLanPaiButtonList[i]);
        }
        mLanPaiButtonList.Clear();
    }

    /// <summary>
    /// 结算: the result panel for the last round end (GameManager_20600400.mGameEndMsg). The total-score panel has no
    /// caller in the sources, so a result never ends the match here.
    /// </summary>
    public void ShowJS()
    {
        HideLanPaiButton();
        mFengAndTimeManager.ShowLight(0, 0, false);
        mUIGameJS.gameObject.SetActive(true);
        mUIGameJS.ShowInfo(GameManager_20600400.Instance.mGameEndMsg, false, GameManager_20600400.Instance.mGameEndMsg.byBankerSeatNo);
    }

    private void OnBtnHelpPress(GameObject go)
    {
        mObjHelp.SetActive(true);
    }

    private void OnBtnExitPress(GameObject go)
    {
        GameManager_20600400.Instance.GameBase_QuitGame();
    }

    void OnDestroy()
    {
        myInstance = null;
    }
}
