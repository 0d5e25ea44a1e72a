/*
 * Player head panel. Awake caches the name label, money label, head texture, money box and offline
 * mark, then calls Init, which hides the text parts and money box, clears the head texture and
 * hides the offline mark. ShowInfo turns the text parts back on and fills the nickname and money
 * from the given SUserBaseInfo.
 */
using UnityEngine;

/// <summary>
/// 显示玩家头像信息
/// </summary>
public class UIHeadInfo_20600400 : MonoBehaviour
{
    #region Dependence

    /// <summary>
    /// 昵称
    /// </summary>
    private UILabel mUILbl_NickName;
    /// <summary>
    /// 钱包
    /// </summary>
    private UILabel mUILbl_Wallet;
    /// <summary>
    /// 头像
    /// </summary>
    private UITexture mUITexture_Head;



    /// <summary>
    /// 钱包背景
    /// </summary>
    private GameObject mObjMoneyBox;
    /// <summary>
    /// 下线标识
    /// </summary>
    private GameObject mObjOffLine;
    #endregion

    void Awake()
    {
        Transform tempLbl = transform.FindChild("Label_Name");
        if (tempLbl)
        {
            this.mUILbl_NickName = tempLbl.GetComponent<UILabel>();
        }

        Transform tempLbl2 = transform.FindChild("Label_Money");
        if (tempLbl2)
        {
            this.mUILbl_Wallet = tempLbl2.GetComponent<UILabel>();
        }

        Transform tempHead = transform.FindChild("Head");
        if (tempHead)
        {
            this.mUITexture_Head = tempHead.GetComponent<UITexture>();
        }

        Transform tempMoneyBox = transform.FindChild("Money_Box");
        if (tempMoneyBox)
        {
            this.mObjMoneyBox = tempMoneyBox.gameObject;
        }

        Transform tempOffLine = transform.FindChild("Sign_OffLine");
        if (tempOffLine)
        {
            this.mObjOffLine = tempOffLine.gameObject;
        }

        // Init runs at the end of Awake, so the panel stays blank until ShowInfo is called.
        Init();
    }

    #region 显示玩家信息
    public void ShowInfo(SUserBaseInfo userInfo)
    {
        // Each part is null-checked, so a panel missing some children still shows the rest.
        if (this.mUILbl_NickName)
        {
            this.mUILbl_NickName.gameObject.SetActive(true);
        }
        if (this.mUILbl_Wallet)
        {
            this.mUILbl_Wallet.gameObject.SetActive(true);
        }
        if (this.mObjMoneyBox)
        {
            this.mObjMoneyBox.SetActive(true);
        }
        if (this.mUILbl_NickName)
        {
            this.mUILbl_NickName.text = userInfo.szNickName;
        }
        if (this.mUILbl_Wallet)
        {
            // Money is shown as the plain integer text of iMoney.
            this.mUILbl_Wallet.text = userInfo.iMoney.ToString();
        }
        if (this.mUITexture_Head)
        {

        }
    }
    #endregion

    #region 显示掉线状态
    public void ShowCut(bool isOff)
    {
        this.mObjOffLine.SetActive(!isOff);
    }
    #endregion

    #region 初始化
    /// <summary>
    /// Returns the panel to its blank state; calling it after ShowInfo hides the details that were
    /// shown again.
    /// </summary>
    public void Init()
    {
        if (this.mUILbl_NickName)
        {
            this.mUILbl_NickName.gameObject.SetActive(false);
        }
        if (this.mUILbl_Wallet)
        {
            this.mUILbl_Wallet.gameObject.SetActive(false);
        }
        if (this.mObjMoneyBox)
        {
            this.mObjMoneyBox.SetActive(false);
        }
        mUITexture_Head.mainTexture = null;

        if (this.mObjOffLine)
        {
            this.mObjOffLine.SetActive(false);
        }
    }
    #endregion
}
