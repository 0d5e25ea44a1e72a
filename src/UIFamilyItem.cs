/*
 * Shows one group entry: its name, leader nickname, member count and note go into labels, and
 * clicks lead to a contact flow. UIFamilyGroup sets FamilyInfo_Data and then calls ShowInfo.
 * Clicking the item shows the group's sign text, and confirming that message runs OpenTencent.
 * OpenTencent copies the contact number to the clipboard and may offer to open a matching chat
 * app. BeSelect and BeReset swap the icon and background sprites between two looks.
 */
using UnityEngine;

public class UIFamilyItem : MonoBehaviour
{
    public UIButton UIBtn_ClickItem;
    public UIButton UIBtn_ClickClose;
    public GameObject FamilyInfo;

    public UILabel UILbl_FamilyName;
    public UILabel UILbl_FamilyInfoName;
    public UILabel UILbl_ZuzhangName;
    public UILabel UILbl_PeopleCount;
    public UILabel UILbl_InfoPeopleCount;
    public UILabel UILbl_Ad;

    GroupInfo familyInfo_Data;
    public GroupInfo FamilyInfo_Data
    {
        get { return familyInfo_Data; }
        set { familyInfo_Data = value; }
    }

    public static UIFamilyItem CurrentItem;
    UISprite Icon;
    UISprite Black;
    /// <summary>
    /// Looks up every button and label by child path. This has to happen before ShowInfo is called,
    /// or the labels are still unassigned.
    /// </summary>
    void Awake()
    {
       
        UIBtn_ClickItem = transform.GetComponent<UIButton>();
        UIBtn_ClickClose = transform.FindChild("FamilyInfoBox/Button_Close").GetComponent<UIButton>();
        FamilyInfo = transform.FindChild("FamilyInfoBox").gameObject;
        UILbl_FamilyName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        UILbl_FamilyInfoName = transform.FindChild("FamilyInfoBox/Label_FamilyName").GetComponent<UILabel>();
        UILbl_ZuzhangName = transform.FindChild("FamilyInfoBox/Label_Zuzhang").GetComponent<UILabel>();
        UILbl_PeopleCount = transform.FindChild("Label_People").GetComponent<UILabel>();
        UILbl_InfoPeopleCount = transform.FindChild("FamilyInfoBox/Label_People").GetComponent<UILabel>();
        UILbl_Ad = transform.FindChild("FamilyInfoBox/Label_AD").GetComponent<UILabel>();
        
    }

    // Use this for initialization
    void Start()
    {
        // EventDelegate.Set replaces any earlier handlers instead of adding to them. Icon and
        // Black are found here rather than in Awake, so they stay null until Start has run.
        EventDelegate.Set(UIBtn_ClickItem.onClick, OnBtn_CLickItemEvent);
        EventDelegate.Set(UIBtn_ClickClose.onClick, OnBtn_ClickCloseEvent);

        Icon = transform.FindChild("Icon").GetComponent<UISprite>();
        Black = transform.FindChild("GreyBox").GetComponent<UISprite>();
    }

    /// <summary>
    /// Needs FamilyInfo_Data to be set first. The name and member count are written to both the
    /// list row and the info box, and the count is converted to text.
    /// </summary>
    public void ShowInfo()
    {
        UILbl_FamilyName.text = familyInfo_Data.szGroupName;
        UILbl_FamilyInfoName.text = familyInfo_Data.szGroupName;
        UILbl_ZuzhangName.text = familyInfo_Data.uMasterNick;
        UILbl_PeopleCount.text = familyInfo_Data.uGroupPersonNum.ToString();
        UILbl_InfoPeopleCount.text = familyInfo_Data.uGroupPersonNum.ToString();
        UILbl_Ad.text = familyInfo_Data.szGroupNote;
    }

    /// <summary>
    /// The number is always copied to the clipboard. After that, chat type 0 and chat type 1 each
    /// show a confirm message with their own text. Any other type value shows nothing more. On
    /// confirm, each branch checks that its package is installed before it launches the app.
    /// </summary>
    void OpenTencent()
    {
        Debug.LogError("1111111111111111  szWebChatNum:" + familyInfo_Data.szWebChatNum + " chatType:" + familyInfo_Data.btChatNumType);
       
        JavaManager.Instance.ClipDataToClipboard(familyInfo_Data.szWebChatNum);

        if (familyInfo_Data.btChatNumType == 0)  //微信
        { 
          
            UIManager.Instance.ShowNotifyMessage( (TextManager.GetTextByKey("Copy_Success_Whether_Open_WeChat") + familyInfo_Data.szGroupName
                    + TextManager.GetTextByKey("Family_WeChat_Account") + "？"), delegate {

                        // When the app is missing, a notice with an empty callback is shown and
                        // the launch is skipped.
                        if (!JavaManager.Instance.CheckIsInstallApk("com.tencent.mm"))
                        {
                            UIManager.Instance.ShowNotifyMessage(TextManager.GetTextByKey("No_Install_WeChat") + "！", delegate
                            {

                            },false,false,true);
                            return;
                        }
                        JavaManager.Instance.StartWeiXin();
            }, false, false, true);
        }
        else if (familyInfo_Data.btChatNumType == 1) //QQ
        {

            UIManager.Instance.ShowNotifyMessage(TextManager.GetTextByKey("Copy_Success_Whether_Open_QQ") + familyInfo_Data.szGroupName
                    + TextManager.GetTextByKey("Family_QQ_Account") + "？", delegate {
                        if (!JavaManager.Instance.CheckIsInstallApk("com.tencent.mobileqq"))
                        {
                            UIManager.Instance.ShowNotifyMessage(TextManager.GetTextByKey("No_Install_QQ") + "！", delegate
                            {

                            },false,false,true);
                            return;
                        }
                // The QQ launch is given the number, while the type-0 launch takes no argument.
                JavaManager.Instance.StartQQ(familyInfo_Data.szWebChatNum);
            }, false, false, true);
        }
    }
    

    /// <summary>
    /// OpenTencent is passed as the notify message's callback, so it runs only when the user
    /// answers that message.
    /// </summary>
    void OnBtn_CLickItemEvent()
    {
	    Debug.Log("  szGroupSign:"+familyInfo_Data.szGroupSign);
        UIManager.Instance.ShowNotifyMessage(familyInfo_Data.szGroupSign ,OpenTencent,false,true,true);
    }

    void OnBtn_ClickCloseEvent()
    {
        // Closing the info box also puts the sprites back to the unselected look.
        FamilyInfo.SetActive(false);
        BeReset();
    }
    public void BeSelect()
    {
        // Icon is assigned in Start, so it is checked for null here. Black is not checked.
        if (Icon!=null)
        {
            Icon.spriteName = "UI_JZ_MyIcon";
        }
        Black.spriteName = "UI_JZ_Black";
    }
    public void BeReset()
    {
        if (Icon!=null)
        {
            Icon.spriteName = "UI_JZ_QunIcon";
        }
        
        Black.spriteName = "UI_JZ_Groy";
    }
}
