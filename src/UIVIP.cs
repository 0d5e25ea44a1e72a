/*
 * Drives the VIP panel. Start binds the buttons and fills the panel from GameManager's
 * RefrashVIPInfo: the level text, progress toward the next level, the label for the current level,
 * and either the gold or the diamond gift group depending on the gift status flags. The gift
 * buttons build open requests or show messages through UIManager.
 */
using UnityEngine;

public class UIVIP : MonoBehaviour {

    public UILabel UILbl_Level;
    public UILabel UILbl_NextLevelTishi;
    public UISlider UISlider_NextVIP;
    public UIButton UIBtn_Pay;
    public UIButton UIBtn_Close;
    public UIButton UIBtn_BackCollider;
    public UIButton UIBtn_GoldOpen;
    public UIButton UIBtn_DiamonOpen;
    public GameObject Obj_GoldTeam;
    public GameObject Obj_DiamondTeam;
    public UILabel[] VIPLabels;


	// Use this for initialization
	void Start () {

        // NGUI's EventDelegate.Set replaces any handlers already on the list. The close button and
        // the background collider share one handler.
        EventDelegate.Set(UIBtn_Pay.onClick, OnBtnPayPress);
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_BackCollider.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_GoldOpen.onClick, OnBtnOpenGoldGiftPress);
        EventDelegate.Set(UIBtn_DiamonOpen.onClick, OnBtnOpenDiamondGiftPress);
        ShowTopInfo();
        ShowLevelInfo();
	}


    public void ShowLevelInfo()
    {
        // Levels of 0 or below display as level 1, so VIPLabels[0] is shown. Level n shows
        // VIPLabels[n-1], which needs VIPLabels to hold at least n entries.
        int level = 1;
        if (GameManager.Instance.RefrashVIPInfo.iVipLevel > 0)
        {
            level = GameManager.Instance.RefrashVIPInfo.iVipLevel;
        }
        for (int i = 0; i < VIPLabels.Length; i++)
        {
            VIPLabels[i].gameObject.SetActive(false);
        }

        VIPLabels[level-1].gameObject.SetActive(true);
        // Gold status 0 shows the gold group. Any other value shows the diamond group, whose open
        // button is enabled only while the diamond status is 0.
        if (GameManager.Instance.RefrashVIPInfo.ucGoldSpreeStatus == 0)
        {
            Obj_GoldTeam.SetActive(true);
            Obj_DiamondTeam.SetActive(false);
        }
        else
        {
            Obj_GoldTeam.SetActive(false);
            Obj_DiamondTeam.SetActive(true);
            if (GameManager.Instance.RefrashVIPInfo.ucDiamonSpreeStatus == 0)
            {
                UIBtn_DiamonOpen.isEnabled = true;
            }
            else
            {
               
                UIBtn_DiamonOpen.isEnabled = false;
            }
        }
    }

    public void ShowTopInfo()
    {
        // Level 0 shows a fixed text instead of "vip" plus a number.
        if (GameManager.Instance.RefrashVIPInfo.iVipLevel == 0)
        {
            UILbl_Level.text = "w";
        }
        else
        {
            UILbl_Level.text = "vip" + GameManager.Instance.RefrashVIPInfo.iVipLevel;
        }

        // Level 10 and above counts as the top level, with the slider full.
        if (GameManager.Instance.RefrashVIPInfo.iVipLevel >= 10)
        {
            UILbl_NextLevelTishi.text = "恭喜您，已经满级了！";
            UISlider_NextVIP.value = 1;
        }
        else
        {
            Debug.Log(" iNextLevelTreasure:" + GameManager.Instance.RefrashVIPInfo.iNextLevelTreasure + "  iRechangeNum:" + GameManager.Instance.RefrashVIPInfo.iRechangeNum);
            // Casting to float avoids integer division: 300 of 1000 gives 0.3 rather than 0.
            UISlider_NextVIP.value = (float)GameManager.Instance.RefrashVIPInfo.iRechangeNum / (float)GameManager.Instance.RefrashVIPInfo.iNextLevelTreasure;
            // The amount shown as still needed is iNextLevelTreasure itself, not a difference.
            UILbl_NextLevelTishi.text = "再充值" + GameManager.Instance.RefrashVIPInfo.iNextLevelTreasure + "元宝，您将享受VIP" + GameManager.Instance.RefrashVIPInfo.iNexVipLevel + "特权！";
        }
    }

    void OnBtnPayPress()
    {
    }


    void OnBtnClosePress()
    {
    }

    void OnBtnOpenGoldGiftPress()
    {
        if (GameManager.Instance.RefrashVIPInfo.iVipLevel > 0)
        {
            MSG_C_OPEN_VIP_GOLDSPREE_REQ msg = new MSG_C_OPEN_VIP_GOLDSPREE_REQ();
            msg.iUserID = GameManager.Instance.myUserInfo.uiUserID;
            // The button is disabled right after the request is built, so it cannot be pressed
            // again.
            UIBtn_GoldOpen.isEnabled = false;
        }
        else
        {
            // Players at level 0 get a message with an empty callback instead.
            TSingleton<UIManager>.Instance.ShowNotifyMessage(TextManager.GetTextByKey("Not_VIP_To_Get") + "！",() => {  return; }, true, false, false);
        }
    }

    void OnBtnOpenDiamondGiftPress()
    {
        // The confirmation text combines localized pieces with the diamond price and the reward
        // amount. Confirming calls OnBtnOpenDiamondConfirmPress.
        TSingleton<UIManager>.Instance.ShowNotifyMessage(TextManager.GetTextByKey("Diamond_Gift_Open") + GameManager.Instance.RefrashVIPInfo.iDiamondTrearsure + TextManager.GetTextByKey("Gold_To_Get") + GameManager.Instance.RefrashVIPInfo.iDiamondRewardMomey + CommonManager.GetMoneyName() + "的优惠待遇，每天限购一次哦，亲！还不赶快行动！", OnBtnOpenDiamondConfirmPress, false, false, false);
    }

    void OnBtnOpenDiamondConfirmPress()
    {
        // The user's iTreasure must be at least the diamond price. Otherwise a note built from the
        // No_Money_Enough_Get_After_Pay text is shown.
        if (GameManager.Instance.myUserInfo.iTreasure >= GameManager.Instance.RefrashVIPInfo.iDiamondTrearsure)
        {
            MSG_C_OPEN_VIP_DIAMONDSPREE_REQ msg = new MSG_C_OPEN_VIP_DIAMONDSPREE_REQ();
            msg.iUserID = GameManager.Instance.myUserInfo.uiUserID;
            UIBtn_DiamonOpen.isEnabled = false;
        }
        else
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("No_Money_Enough_Get_After_Pay"),0.5f);
        }
    }
}
