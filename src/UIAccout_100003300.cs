/*
 * Builds the account panel: Start wires its buttons, shows either the bind or the guest button
 * based on the guest flag, and fills the head image and nickname from
 * HallManager_100003300.MyUserInfo. The register, switch-account and bind buttons each open
 * another hall prefab under the hall root and then destroy this panel, so only one of them is open
 * at a time.
 */
using UnityEngine;

/// <summary>
/// 玩家账户界面
/// </summary>
public class UIAccout_100003300 : MonoBehaviour
{
    public UIButton UIBtn_ChangeAcctount;

    public UIButton UIBtn_Regist;

    public UIButton UIBtn_BangDing;

    public UIButton UIBtn_YouKe;

    public UIButton UIBtn_BackClose;

    public UIButton UIBtn_Close;

    public UITexture UITexture_Head;

    public UILabel UILbl_NickName;

    // Use this for initialization
    void Start()
    {
        EventDelegate.Set(UIBtn_ChangeAcctount.onClick, OnBtnChangeAcctountPress);
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_BackClose.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_Regist.onClick, OnBtnRegistPress);
        EventDelegate.Set(UIBtn_BangDing.onClick, OnBtnBangDingAccout);
        EventDelegate.Set(UIBtn_YouKe.onClick, OnBtnYouKePress);

        // A byIsYouke of 1 hides the guest button and keeps bind; any other value hides bind and
        // keeps guest.
        if (HallManager_100003300.Instance.MyUserInfo.byIsYouke == 1)
        {
            UIBtn_YouKe.gameObject.SetActive(false);
        }
        else
        {
            UIBtn_BangDing.gameObject.SetActive(false);
        }

        // Uses the same two head images as the hall screen, picked by bBoy.
        if (HallManager_100003300.Instance.MyUserInfo.bBoy)
        {
            UITexture_Head.mainTexture = Resources.Load("Images/Head/1_0") as Texture;
        }
        else
        {
            UITexture_Head.mainTexture = Resources.Load("Images/Head/0_0") as Texture;
        }

        UILbl_NickName.text = HallManager_100003300.Instance.MyUserInfo.szNickName;
    }

    void OnBtnYouKePress()
    {
    }

    void OnBtnRegistPress()
    {
        GameObject registObj = Instantiate(Resources.Load("Prefab/Hall/Hall_Regist")) as GameObject;
        registObj.transform.parent = HallUIManager_100003300.Instance.Parent_HallUI;
        registObj.transform.localScale = Vector3.one;
        registObj.transform.localPosition = Vector3.zero;

        // Sets the shared static before this panel is destroyed, so the register panel can read
        // it.
        HallManager_100003300.RegisterPrevious = 2;
        // The new panel is created first, then this one is removed.
        Destroy(gameObject);
    }

    /// <summary>
    /// 账号密码登录
    /// </summary>
    void OnBtnChangeAcctountPress()
    {
        GameObject loginObj = Instantiate(Resources.Load("Prefab/Hall/Hall_Login")) as GameObject;
        loginObj.transform.parent = HallUIManager_100003300.Instance.Parent_HallUI;
        loginObj.transform.localScale = Vector3.one;
        loginObj.transform.localPosition = Vector3.zero;
        Destroy(gameObject);
    }

    void OnBtnBangDingAccout()
    {
        GameObject registObj = Instantiate(Resources.Load("Prefab/Hall/Hall_BangDing")) as GameObject;
        registObj.transform.parent = HallUIManager_100003300.Instance.Parent_HallUI;
        registObj.transform.localScale = Vector3.one;
        registObj.transform.localPosition = Vector3.zero;
        Destroy(gameObject);
    }

    void OnBtnClosePress()
    {
        // Close goes through HallManager_100003300.DestroyGameObject rather than calling Destroy
        // directly.
        HallManager_100003300.Instance.DestroyGameObject(gameObject);
    }
}
