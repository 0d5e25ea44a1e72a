/*
 * Runs the friends panel: a chat page, a contacts page and a friend request and search page, plus
 * a red-packet form and a tips popup, all found by path in InitUI. Network and chat code push data
 * in through public methods such as CreateChatFriendList, CreateContactList,
 * CreateFriendRequestList, CreateFriendSearchList and ShowTalkMessage. These turn the data into
 * rows cloned from grid prefabs or hidden templates, placed with the layout constants near the
 * end. Per-friend chat state lives in three dictionaries keyed by user ID, and their unread counts
 * drive red points on the chat tab, the game friend button and the hall panel. InitUI must run
 * before anything else, since later methods use its fields without null checks.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LitJson;
using System.IO;
using Ionic.Zlib;
using System.Text;

public class UIFriendPanel : BaseUIPanel
{

    /// <summary>
    /// Set by UIFuncitionSwitch when the config has a shown "FiendSearch" entry. While it stays
    /// false, the search bar and its scrollbar are hidden and SearchSwitch lets the request list
    /// take the freed height.
    /// </summary>
    protected bool mIsShowFriendSearch = false;
    /// <summary>
    /// Set from a shown "RelavanceRank" config entry. CheckShowGORank offers the jump to the rank
    /// panel only while this is true and the user has no friends and no pending requests.
    /// </summary>
    protected bool mIsRelavanceRank = false;
    //功能列表
    protected Dictionary<string, BtnFun> ListFunc = new Dictionary<string, BtnFun>();

    /// <summary>
    /// True when the config shows "Button_Phrase". UIFuncitionSwitch then keeps the quick phrase
    /// button active and builds no function button for that entry.
    /// </summary>
    protected bool mIsShowPharse = false;
    private TweenPosition mContent;
    /// <summary>
    /// Cleared by ResetPanel. BeginReqContact shows the friend-list loading prompt only while this
    /// is false and then sets it, so the prompt appears once per reset.
    /// </summary>
    private bool mInit = false;
    /// <summary>
    /// False until a CreateContactList call arrives with isFinish. Until then each incoming friend
    /// batch builds rows; afterwards batches only update the state of friends already shown.
    /// ClearContactList sets it back to false.
    /// </summary>
    private bool mIsCreateContract = false;

    //好友
    protected Transform mFriendPart;
    //红包
    private Transform mRedPacket;
    //提示框
    private Transform mTipsPart;

    //页面按钮
    private GameObject mGo_ButtonChat;
    private GameObject mGO_ButtonContact;
    private GameObject mGO_ButtonFriendRequestPart;

    //好友页面Part
    protected GameObject mGO_ChatPart;
    protected GameObject mGO_ContactPart;
    protected GameObject mGO_FriendRequestPart;

    /// <summary>
    /// The tab button last passed to PageChange. Code compares it with the three tab buttons to
    /// tell which page is visible, for example before counting a message as unread.
    /// </summary>
    private GameObject mCurrentSelectPage = null;
    /// <summary>
    /// Lets code that calls PageChange or the clear handlers skip their click sound. The caller
    /// sets this to false, the handler plays no sound and sets it back to true, so only real clicks
    /// make a sound.
    /// </summary>
    private bool mPlaySound = false;

    private UITexture mTexture_FriendBg;
    private UIPanel mPanel_Page;
    //聊天好友列表
    private UIPanel mPanel_FriendList_Chat;
    private Transform mUIGrid_Chat;
    //聊天灰色部分
    private GameObject mGO_BGHideInput;
    private UIPanel mPanel_FriendListBg;
    private UIPanel mPanel_ChatDown;
    private UIPanel mPanel_BGHideInput;
    private UIPanel mPanel_Tips;

    //聊天标题
    private UILabel mLabel_Title;

    //按钮切换文字输入
    private GameObject mGO_Button_AudioStyle;

    //按钮切换声音输入
    private GameObject mGO_Button_InputStyle;

    //按下说话
    private GameObject mGO_Button_PressTalk;

    //短语按钮
    protected GameObject mGO_Button_Phrase;

    //聊天+好友功能
    private GameObject mGO_Button_Plus;

    //聊天发送功能
    private GameObject mGO_Button_Send;

    //聊天输入框
    private UIInput mInput_Message;
    protected TweenPosition mGO_MessageInput;
    private GameObject mGO_FuncList;
    //好友功能列表
    protected Transform mFriendFuncGrid;
    private UIPanel mPanel_Audio;
    private UILabel mLabel_PressTalkLabel;
    /// <summary>
    /// Set only inside WaitStartRecord, once the microphone has really started. A release that
    /// finds it false sends nothing, which is how a very short tap is dropped.
    /// </summary>
    private bool mIsRecordAudio = false;
    /// <summary>
    /// Changes on each talk button release, so a pending start delay can tell it is stale.
    /// </summary>
    private int mPressTalkID = 0;
    /// <summary>
    /// Drag delta summed since the talk button went down. On release an upward total above 20
    /// cancels the voice message, as the slide-up gesture.
    /// </summary>
    private Vector2 mVec_PressTalk = Vector2.zero;

    /// <summary>
    /// Chat row whose conversation is open, or null while no friend is chosen. While null the grey
    /// overlay covers the input area, and send, picture, track and red-packet actions only show a
    /// prompt.
    /// </summary>
    protected UIFriendGrid mCurrentSelectFriendGrid = null;
    private UILabel mLabel_TipChooseFriend;

    //聊天列表动画
    private bool mIsOpenFriend = true;
    /// <summary>
    /// True while the function list under the input is open. Chat content panels created while it
    /// is true get the shorter clip height at once, so they match the panels that ChatClipAni
    /// already shrank.
    /// </summary>
    protected bool mIsOpenFunc = false;
    //聊天列表
    protected List<UIFriendGrid> mChatFriendList = new List<UIFriendGrid>();
    //聊天搜索输入
    private UIInput mInput_Seach;
    private GameObject mGO_SearchClear;
    //好友列表
    protected UIPanel mPanel_Contact;
    private Transform mUIContractGrid;


    private UIPanel mPanel_Operation_Contract;
    private GameObject mGO_DeleteOperation_Contract;
    private GameObject mGO_CancelOperation_Contact;
    private TweenPosition mTP_Operation_Contract;
    private GameObject mButton_Sort;


    /// <summary>
    /// Whether the contacts page is in multi-select delete mode. ContactFriendToggle flips it and
    /// changes the list clip, the row checkboxes and the operation bar together; PageChange leaves
    /// the mode instantly.
    /// </summary>
    private bool mIsOpenFriendContract = false;
    //好友申请/搜索
    protected UILabel mLabel_FriendRequestTitle;
    private Transform mUIGrid_FriendRequest;
    protected UIPanel mPanel_FriendRequest;
    private Transform mUIGrid_SearchFriend;
    private UIPanel mPanel_SearchFriendPanel;
    private UIInput mInput_FriendSearch;
    private GameObject mGO_ClearFriendSearch;
    private GameObject mGO_FriendSearch;
    /// <summary>
    /// Server search paging state. The condition index is 0 for a numeric key and 1 otherwise. The
    /// total is what the server reports, the returned count sums the rows received so far, and
    /// mSearchFriending is true while a page request is in flight.
    /// </summary>
    private int mSearchConditionIndex = 0;
    private int mSearchFriendTotalNum = 0;
    private int mSearchFriendReturnNum = 0;
    private bool mSearchFriending = false;
    protected UIProgressBar mBar_SearchFriend;
    protected GameObject mGO_SearchUI;

    /// <summary>
    /// Template for one friend's conversation panel. CreateNewMessage clones it once per friend,
    /// and InitUI reads its clip height before any clone exists.
    /// </summary>
    private GameObject mObj_ChatItem = null;
    protected GameObject mObj_AudioItemF = null;
    protected GameObject mObj_TextItemF = null;
    protected GameObject mObj_PicItemF = null;
    protected GameObject mObj_AudioItemS = null;
    protected GameObject mObj_TextItemS = null;
    protected GameObject mObj_PicItemS = null;
    protected GameObject mObj_MoneyS = null;
    protected GameObject mObj_MoneyF = null;
    private GameObject m_ChatPanleParent = null;

    protected UITexture mTex_Big = null;
    protected GameObject mObj_Big_Close = null;


    private UIPanel mPal_BigClose = null;

    protected UIInput mInput_Money_RedPacket;
    protected UIInput mInput_Message_RedPacket;
    private GameObject mBtn_Close;
    private GameObject mBtn_Send;

    private UILabel mLab_RemainGold;
    private UILabel mLab_GiveGold;

    private UILabel mLabel_RedPacketTitle;
    private UILabel mLabel_RedPacketMoneyName;
    private UILabel mLabel_RedPacketMessageName;
    private UILabel mLabel_RedPacketLeft;

    /// <summary>
    /// X position shared by every quick phrase row and by the auto-reply row.
    /// </summary>
    protected float mQuickPharsePosX = 0;
    private Transform mUIGrid_Expression;
    private UIPanel mPanel_Expression;
    private UIPanel mPanel_ExpressionContent;
    private GameObject mUI_ExpressionGrid;
    private GameObject mGO_ExpressionBG;
    private UIPanel mPanel_QuickPharsesContentPanel;
    private UIPanel mPanel_QuickPharsesPanel;
    private Transform mUIGrid_QuickPharse;
    private GameObject mUI_QuickPharsesGrid;
    private GameObject mUI_ReplyAutoGrid;
    private UIReplyAutoQuickPharse mUIReplyAutoQuickPharse;
    private bool mIsEditorQuickPharse = false;

    /// <summary>
    /// The chat row whose conversation is open, or null when no friend is chosen.
    /// </summary>
    public UIFriendGrid CurChatFriendGrid
    {
        get
        {
            return mCurrentSelectFriendGrid;
        }
    }

    //聊天
    protected override void InitUI()
    {
        // The base call runs first. Every lookup below uses a fixed hierarchy path, so if a node
        // is renamed in the prefab, FindChild returns null and the next GetComponent or gameObject
        // access throws.
        base.InitUI();

        mContent = mTran.FindChild("Content").GetComponent<TweenPosition>();
        //聊天/好友
        mFriendPart = mTran.FindChild("Content/FriendPart");
        //红包界面
        mRedPacket = mTran.FindChild("Content/RedPacket");
        //提示框
        mTipsPart = mTran.FindChild("Content/NormalPopup");

        mGo_ButtonChat = mFriendPart.FindChild("Pages/Button_Chat").gameObject;
        mGO_ButtonContact = mFriendPart.FindChild("Pages/Button_Contacts").gameObject;
        mGO_ButtonFriendRequestPart = mFriendPart.FindChild("Pages/Button_FriendRequest").gameObject;

        mGO_ChatPart = mFriendPart.FindChild("ChatPart").gameObject;
        mGO_ContactPart = mFriendPart.FindChild("ContactPart").gameObject;
        mGO_FriendRequestPart = mFriendPart.FindChild("FriendRequestPart").gameObject;

        UIEventListener.Get(mGo_ButtonChat).onClick = PageChange;
        UIEventListener.Get(mGO_ButtonContact).onClick = PageChange;
        UIEventListener.Get(mGO_ButtonFriendRequestPart).onClick = PageChange;

        mTexture_FriendBg = mTran.FindChild("Content/Texture").GetComponent<UITexture>();

        mPanel_Page = mFriendPart.FindChild("Pages").GetComponent<UIPanel>();
        mPanel_FriendList_Chat = mFriendPart.FindChild("ChatPart/LeftPart/FriendListPanel").GetComponent<UIPanel>();
        mUIGrid_Chat = mFriendPart.FindChild("ChatPart/LeftPart/FriendListPanel/Grid");

        mPanel_FriendListBg = mFriendPart.FindChild("ChatPart/LeftPart/Panel_Bg").GetComponent<UIPanel>();

        mGO_BGHideInput = mFriendPart.FindChild("ChatPart/RightPart/RightBG").gameObject;

        mLabel_TipChooseFriend = mFriendPart.FindChild("ChatPart/RightPart/RightBG/Label_FriendTip").GetComponent<UILabel>();

        mPanel_BGHideInput = mGO_BGHideInput.GetComponent<UIPanel>();
        mLabel_Title = mFriendPart.FindChild("ChatPart/RightPart/Title/Label_Title").GetComponent<UILabel>();
        mGO_Button_AudioStyle = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/Button_AudioStyle").gameObject;
        mGO_Button_InputStyle = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/Button_InputStyle").gameObject;
        mGO_Button_PressTalk = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/Button_PressTalk").gameObject;
        mGO_Button_Phrase = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/Button_Phrase").gameObject;
        mGO_Button_Plus = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/Button_Plus").gameObject;
        mGO_Button_Send = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/Button_Send").gameObject;
        mInput_Message = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/Input_Chat").GetComponent<UIInput>();
        mGO_MessageInput = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput").GetComponent<TweenPosition>();
        mGO_FuncList = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/FuncList").gameObject;
        mPanel_Audio = mFriendPart.FindChild("ChatPart/RightPart/AudioPanel").GetComponent<UIPanel>();
        mFriendFuncGrid = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/FuncList/Grid");

        mPanel_ChatDown = mFriendPart.FindChild("ChatPart/RightPart/DownPanel").GetComponent<UIPanel>();
        mLabel_PressTalkLabel = mGO_Button_PressTalk.transform.FindChild("Label").GetComponent<UILabel>();

        GameObject mButton_Close = mFriendPart.FindChild("Button_Close").gameObject;
        UIEventListener.Get(mButton_Close).onClick = Button_Close;
        UIEventListener.Get(mGO_Button_AudioStyle).onClick = Button_ChangeAudioInput;
        UIEventListener.Get(mGO_Button_InputStyle).onClick = Button_ChangeMessageInput;
        UIEventListener.Get(mGO_Button_PressTalk).onPress = Button_PressTalkPress;
        UIEventListener.Get(mGO_Button_PressTalk).onDrag = Button_DragTalkPress;
        UIEventListener.Get(mGO_Button_Phrase).onClick = Button_Phrase;
        UIEventListener.Get(mGO_Button_Plus).onClick = Button_Plus;
        UIEventListener.Get(mGO_Button_Send).onClick = Button_Send;
        // The Send and Plus buttons swap on every text change; see InputMessageChange.
        EventDelegate.Set(mInput_Message.onChange, InputMessageChange);

        UIInputSelectAction action = mInput_Message.GetComponent<UIInputSelectAction>();
        // Selecting the chat input closes an open function list. A closed list is left as it is.
        action.onSelectAction = () =>
        {
            if (mIsOpenFunc)
            {
                OpenFuncAnimation(false);
            }
        };
        //加好友页面
        mLabel_FriendRequestTitle = mGO_FriendRequestPart.transform.FindChild("Title/Label_Title").GetComponent<UILabel>();

        mUIGrid_FriendRequest = mGO_FriendRequestPart.transform.FindChild("RequestPanel/Grid");
        mPanel_FriendRequest = mGO_FriendRequestPart.transform.FindChild("RequestPanel").GetComponent<UIPanel>();
        mPanel_SearchFriendPanel = mGO_FriendRequestPart.transform.FindChild("SearchPanel").GetComponent<UIPanel>();
        mUIGrid_SearchFriend = mGO_FriendRequestPart.transform.FindChild("SearchPanel/Grid");
        mInput_FriendSearch = mGO_FriendRequestPart.transform.FindChild("Search/Input").GetComponent<UIInput>();
        mGO_ClearFriendSearch = mGO_FriendRequestPart.transform.FindChild("Search/Button_Clear").gameObject;
        mGO_FriendSearch = mGO_FriendRequestPart.transform.FindChild("Search/Button_Search").gameObject;
        UIEventListener.Get(mGO_ClearFriendSearch).onClick = Button_ClearFriendSearch;
        UIEventListener.Get(mGO_FriendSearch).onClick = Button_FriendSearch;
        EventDelegate.Set(mInput_FriendSearch.onChange, OnChange_FriendSearch);

        // When a drag on the search results ends, FriendSearchPageChange decides whether to fetch
        // the next page. The scrollbar stays in use for that check but is drawn fully transparent.
        UIScrollView SeachPanel = mPanel_SearchFriendPanel.GetComponent<UIScrollView>();
        SeachPanel.onDragFinished = FriendSearchPageChange;
        mBar_SearchFriend = SeachPanel.verticalScrollBar;
        mBar_SearchFriend.alpha = 0;
        mGO_SearchUI = mGO_FriendRequestPart.transform.FindChild("Search").gameObject;

        //加好友，超级搜索
        mInput_Seach = mGO_ContactPart.transform.FindChild("Title/Search/Input").GetComponent<UIInput>();
        mGO_SearchClear = mGO_ContactPart.transform.FindChild("Title/Search/Button_Clear").gameObject;
        mUIContractGrid = mGO_ContactPart.transform.FindChild("ContactPanel/Grid");
        mPanel_Contact = mGO_ContactPart.transform.FindChild("ContactPanel").GetComponent<UIPanel>();
        UIEventListener.Get(mGO_SearchClear).onClick = Button_SearchClear;

        mPanel_Operation_Contract = mGO_ContactPart.transform.FindChild("OperationPanel").GetComponent<UIPanel>();
        mGO_DeleteOperation_Contract = mGO_ContactPart.transform.FindChild("OperationPanel/Content/Button_Delete").gameObject;
        mGO_CancelOperation_Contact = mGO_ContactPart.transform.FindChild("OperationPanel/Content/Button_Cancel").gameObject;
        mTP_Operation_Contract = mGO_ContactPart.transform.FindChild("OperationPanel/Content").GetComponent<TweenPosition>();
        // The operation bar's open and closed positions come from the tween's to and from values,
        // replacing the field defaults. ContactFriendToggle moves the bar between these two
        // positions.
        mVec_OperationOpen = mTP_Operation_Contract.to;
        mVec_OperationClose = mTP_Operation_Contract.from;
        UIEventListener.Get(mGO_DeleteOperation_Contract).onClick = Button_DeleteFriendOperation;
        UIEventListener.Get(mGO_CancelOperation_Contact).onClick = Button_CancelFriendOperation;
        // The sort button exists only in some layouts, so it is looked up before use and otherwise
        // stays null. ButtonSortStyle checks for that null before writing its label.
        if (mGO_ContactPart.transform.FindChild("Title/Search/Button_Sort"))
        {
            mButton_Sort = mGO_ContactPart.transform.FindChild("Title/Search/Button_Sort").gameObject;
            UIEventListener.Get(mButton_Sort).onClick = Button_SortContract;
        }

        mVec_OperationOpen = mTP_Operation_Contract.to;
        mVec_OperationClose = mTP_Operation_Contract.from;

        mInput_Money_RedPacket = mRedPacket.FindChild("Content/MoneyInput/Input").GetComponent<UIInput>();
        mInput_Message_RedPacket = mRedPacket.FindChild("Content/MessageInput/Input").GetComponent<UIInput>();
        mBtn_Close = mRedPacket.FindChild("Content/Title/Button_Close").gameObject;
        mBtn_Send = mRedPacket.FindChild("Content/Button_Send").gameObject;
        mLab_RemainGold = mRedPacket.FindChild("Content/SurplusMoney/Label_Money").GetComponent<UILabel>();
        mLab_GiveGold = mRedPacket.FindChild("Content/Money/Label_Money").GetComponent<UILabel>();
        mLabel_RedPacketTitle = mRedPacket.FindChild("Content/Title/TitleBG/Label_Title").GetComponent<UILabel>();
        mLabel_RedPacketMoneyName = mRedPacket.FindChild("Content/MoneyInput/Label_Name").GetComponent<UILabel>();
        mLabel_RedPacketMessageName = mRedPacket.FindChild("Content/MessageInput/Label_Name").GetComponent<UILabel>();
        mLabel_RedPacketLeft = mRedPacket.FindChild("Content/SurplusMoney/Label_Name").GetComponent<UILabel>();

        UIEventListener.Get(mBtn_Close).onClick = Close_RedPacket;
        UIEventListener.Get(mBtn_Send).onClick = OnButton_SendRedPacket;
        EventDelegate.Set(mInput_Money_RedPacket.onChange, InputMoneyDone);

        mPanel_Tips = mTipsPart.GetComponent<UIPanel>();

        mPanel_ExpressionContent = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/ExpressionContentPanel").GetComponent<UIPanel>();
        mPanel_Expression = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/ExpressionContentPanel/ExpressionPanel").GetComponent<UIPanel>();
        mUIGrid_Expression = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/ExpressionContentPanel/ExpressionPanel/Grid");
        mGO_ExpressionBG = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/ExpressionContentPanel/Sprite_Bg").gameObject;
        UIEventListener.Get(mGO_ExpressionBG).onClick = CloseExpression;

        mPanel_QuickPharsesContentPanel = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/QuickPharsesContentPanel").GetComponent<UIPanel>();
        mPanel_QuickPharsesPanel = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/QuickPharsesContentPanel/QuickPharsesPanel").GetComponent<UIPanel>();
        mUIGrid_QuickPharse = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/QuickPharsesContentPanel/QuickPharsesPanel/Grid");
        GameObject mGO_QuickColliderBG = mFriendPart.FindChild("ChatPart/RightPart/DownPanel/Down/MessageInput/QuickPharsesContentPanel/Collider").gameObject;
        UIEventListener.Get(mGO_QuickColliderBG).onClick = CloseQuickPharse;

        // The chat content node is used only as a template. Resetting its scrollbar here means
        // every clone made from it starts at 0.
        mObj_ChatItem = mTran.FindChild("Content/FriendPart/ChatPart/ChatParentContent/ChatContentUI").gameObject;
        UIScrollView stem = mObj_ChatItem.transform.FindChild("ChatContent").GetComponent<UIScrollView>();
        if (stem.verticalScrollBar != null)
        {
            stem.verticalScrollBar.value = 0;
            stem.OnScrollBar();
        }
        m_ChatPanleParent = mTran.FindChild("Content/FriendPart/ChatPart/ChatParentContent").gameObject;

        // The Item node holds the hidden templates for chat bubbles, expression pages, quick
        // phrase rows and the auto-reply row. Disabling it keeps the templates out of view, while
        // clones placed under other parents show normally.
        mTran.FindChild("Item").gameObject.SetActive(false);
        mObj_AudioItemF = mTran.FindChild("Item/ChatAudioitem_F").gameObject;
        mObj_TextItemF = mTran.FindChild("Item/ChatTextItem_F").gameObject;
        mObj_PicItemF = mTran.FindChild("Item/ChatPicItem_F").gameObject;
        mObj_AudioItemS = mTran.FindChild("Item/ChatAudioItem_S").gameObject;
        mObj_TextItemS = mTran.FindChild("Item/ChatTextItem_S").gameObject;
        mObj_PicItemS = mTran.FindChild("Item/ChatPicItem_S").gameObject;
        mObj_MoneyS = mTran.FindChild("Item/ChatMoneyItem_S").gameObject;
        mObj_MoneyF = mTran.FindChild("Item/ChatMoneyItem_F").gameObject;
        mUI_ExpressionGrid = mTran.FindChild("Item/UI_ExpressionGrid").gameObject;
        mUI_QuickPharsesGrid = mTran.FindChild("Item/UI_QuickPharsesGrid").gameObject;
        mUI_ReplyAutoGrid = mTran.FindChild("Item/UI_ReplyAutoGrid").gameObject;

        mTex_Big = mTran.FindChild("Content/FriendPart/ChatPart/ShowBigTexture/Big_Texture").GetComponent<UITexture>();

        mObj_Big_Close = mTran.FindChild("Content/FriendPart/ChatPart/ShowBigTexture/Sprite_bg").gameObject;
        mPal_BigClose = mTran.FindChild("Content/FriendPart/ChatPart/ShowBigTexture").GetComponent<UIPanel>();
        UIEventListener.Get(mObj_Big_Close).onClick = Close_ShowBigTex;

        //界面功能配置组件
        ListFunc.Add("Button_RedPacket", Button_RedPacket);
        ListFunc.Add("Button_Picture", Button_Picture);
        ListFunc.Add("Button_Track", Button_Track);
        ListFunc.Add("Button_Expression", Button_Expression);


        //记录
        mContractClipOpoerationMax = this.mPanel_Contact.baseClipRegion.w;
        // Clip heights are read from the scene so that later clip toggles return to exactly these
        // values. The request list starts with min and max equal, so SearchSwitch changes its
        // height only when a layout raises the max.
        mChatClipFuncMax = this.mObj_ChatItem.transform.FindChild("ChatContent").GetComponent<UIPanel>().baseClipRegion.w;
        mFriendRequestClipMin = this.mPanel_FriendRequest.baseClipRegion.w;
        mFriendRequestClipMax = mFriendRequestClipMin;

        //初始化UI
        mLabel_Title.text = string.Empty;
        // Start in text input mode. This also gives the visible input a collider.
        SetInputStye(1);

        mGO_Button_Send.SetActive(false);
        mGO_Button_Plus.SetActive(true);
        ////表情界面
        mPanel_ExpressionContent.gameObject.SetActive(false);
        ////声音输入界面
        mPanel_Audio.gameObject.SetActive(false);
        ////好友界面
        mFriendPart.gameObject.SetActive(true);
        ////红包界面
        mRedPacket.gameObject.SetActive(false);

        // Clear the highlight on all three tabs before PageChange highlights the chat tab.
        SetPageButtonHighLight(mGo_ButtonChat, false);
        SetPageButtonHighLight(mGO_ButtonContact, false);
        SetPageButtonHighLight(mGO_ButtonFriendRequestPart, false);

        //聊天界面
        PageChange(mGo_ButtonChat);

        //好友操作界面
        this.mPanel_Operation_Contract.gameObject.SetActive(false);

        // Builds the function buttons from config. It must run after ListFunc is filled above,
        // because it looks each button's handler up there by name.
        UIFuncitionSwitch();
        mGO_FuncList.gameObject.SetActive(false);

        ShowAniMessage(0);

        // Show the request list rather than the search results at start.
        FriendRequestShow(true);

        // The expression list fills only after its atlas finishes loading. Quick phrase rows are
        // built right away.
        CreateExpressionList();
        CreateQuickPharseList();
    }

    /// <summary>
    /// Refreshes the red points and returns contact rows to the pool. The panel is hidden only when
    /// the slide-out tween finishes, and action is then passed to the base hide.
    /// </summary>
    public override void HidePanel(Action action = null)
    {
        RedPointMessageCount();
        ClearContactList();
        AniOut(() =>
        {
            base.HidePanel(action);
        });
    }

    protected override void OnUIEnable()
    {
        base.OnUIEnable();
    }

    protected override void OnUIDisable()
    {
        base.OnUIDisable();
    }

    /// <summary>
    /// Returns the panel to its empty state. Chat rows and per-friend chat data, contacts, the
    /// user's cached friend list, requests and search results are all cleared. The chat tab is then
    /// selected with no click sound, because mPlaySound was set false just before.
    /// </summary>
    public override void ResetPanel()
    {
        base.ResetPanel();
        mInit = false;

        //好友
        ClearChatFriendList();
        ClearContactList();
        TSingleton<User>.Instance.ClearFriendList();

        //好友请求
        ClearFriendRequestList();
        ClearFriendSearchList();
        mPlaySound = false;
        //聊天界面
        PageChange(mGo_ButtonChat);
        ShowAniMessage(0);
    }

    /// <summary>
    /// Sets panel depths relative to this panel's Depth so the layers stack: lists and
    /// conversations at +1, the operation bar, input area, audio panel and friend list background
    /// at +2, then the page tabs, big picture and red-packet form, with tips, expressions and quick
    /// phrases at +8 and +9. It then shows the panel, reopens the selected conversation, requests
    /// contacts and plays the slide-in.
    /// </summary>
    public override void ShowPanel(Action action = null)
    {
        CheckShowGORank();
        int depth = Depth;
        mPanel_FriendRequest.depth = depth + 1;
        mPanel_SearchFriendPanel.depth = depth + 1;
        mPanel_Contact.depth = depth + 1;
        mPanel_Operation_Contract.depth = depth + 2;
        foreach (var item in mDic_ChatConteng)
        {
            UIPanel conteng = item.Value.transform.FindChild("ChatContent").GetComponent<UIPanel>();
            if (conteng == null)
            {
                continue;
            }
            conteng.depth = depth + 1;
        }

        mPanel_ExpressionContent.depth = depth + 8;
        mPanel_Expression.depth = depth + 9;
        mPanel_QuickPharsesContentPanel.depth = depth + 8;
        mPanel_QuickPharsesPanel.depth = depth + 9;

        mPanel_ChatDown.depth = depth + 2;
        mPanel_BGHideInput.depth = depth + 3;
        mPanel_Audio.depth = depth + 2;
        mPanel_FriendListBg.depth = depth + 2;
        mPanel_FriendList_Chat.depth = depth + 3;
        mPanel_Page.depth = depth + 4;
        mPal_BigClose.depth = depth + 5;
        mPanel_Tips.depth = depth + 8;
        mRedPacket.GetComponent<UIPanel>().depth = depth + 7;
        mRedPacket.gameObject.SetActive(false);
        mFriendPart.gameObject.SetActive(true);

        base.ShowPanel(action);

        // Reselecting runs the normal select path, which clears that friend's unread count and
        // scrolls the conversation to its end.
        if (mCurrentSelectPage == mGo_ButtonChat && mCurrentSelectFriendGrid != null)
        {
            Button_ChatFriendSelect(mCurrentSelectFriendGrid.gameObject);
        }
        BeginReqContact();
        AniIn(() => { });

        // The grey overlay blocks input while no friend is chosen.
        mGO_BGHideInput.SetActive(mCurrentSelectFriendGrid != null ? false : true);

         ShowExpressionsOption(false);
         ShowQuickPharseOption(false);

         // The background texture is shown only outside the game scene.
         if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
         {
             mTexture_FriendBg.enabled = false;//game Panel
         }
         else
         {
             mTexture_FriendBg.enabled = true;//Hall Panel
         }
    }

    /// <summary>
    /// Sends the contact request on every call. The loading prompt appears only on the first call
    /// after construction or ResetPanel, and CreateContactList hides it when the last batch
    /// arrives.
    /// </summary>
    public void BeginReqContact()
    {
        if (!mInit)
        {
            mInit = true;
            int code = 5;
            ShowRequestLoad(TextManager.GetTextByKey("Request_Get_FriendList"), 30, TextManager.GetTextByKey("Request_Friend_List_Fail"), code);
        }
        NetController.Instance.BeginReqContact();
    }

    /// <summary>
    /// Builds one function button for each shown config entry, except three names that only set
    /// flags. Buttons are clones of a template that is created for the loop and destroyed after it.
    /// The i-th placed button sits at x = mChatFuncStartX + mChatFuncStepX * i, e.g. -290 + 75 * 2
    /// = -140 for the third. Afterwards the phrase button and the friend search UI follow the
    /// flags.
    /// </summary>
    public override void UIFuncitionSwitch()
    {

        // With no GameManager or an empty config, no buttons are built and the three flags keep
        // their current values.
        if (GameManager.Instance && TSingleton<UIConfigMgr>.Instance.mFriendFuncList.Count > 0)
        {
            GameObject btnObj = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.ButtonGrid), false, mFriendFuncGrid);
            int i = 0;
            foreach (var item in TSingleton<UIConfigMgr>.Instance.mFriendFuncList)
            {
                HallUILayout uiInfo = item;

                if (!uiInfo.isShow)
                {
                    continue;
                }
                if (uiInfo.functionName.Equals("Button_Phrase"))
                {
                    this.mIsShowPharse = true;
                    continue;
                }
                else if (uiInfo.functionName.Equals("FiendSearch"))
                {
                    this.mIsShowFriendSearch = true;
                    continue;
                }
                else if (uiInfo.functionName.Equals("RelavanceRank"))
                {
                    this.mIsRelavanceRank = true;
                    continue;
                }

                GameObject obj = UnityEngine.Object.Instantiate(btnObj, Vector3.zero, Quaternion.identity) as GameObject;
                obj.transform.parent = mFriendFuncGrid;
                obj.transform.localPosition = new Vector3(mChatFuncStartX + mChatFuncStepX * i, mChatFuncStartY, 0);
                obj.transform.localScale = Vector3.one;
                obj.name = uiInfo.uiName;
                ItemButton fangItem = obj.GetComponent<ItemButton>();
                BtnFun fun = null;
                // A name that is missing from ListFunc gives its button a null handler; only a log
                // line records it.
                ListFunc.TryGetValue(uiInfo.functionName, out fun);
                if (fun == null)
                {
                    Debug.Log("mfun函数为空");
                }
                fangItem.SetFun(fun);
                UIButtonGrid grid = obj.GetComponent<UIButtonGrid>();
                grid.SetGridData(uiInfo);

                ++i;
            }

            GameObject.Destroy(btnObj);
        }
        mGO_Button_Phrase.SetActive(this.mIsShowPharse);

        mGO_SearchUI.SetActive(this.mIsShowFriendSearch);
        mBar_SearchFriend.gameObject.SetActive(this.mIsShowFriendSearch);
        if (!mIsShowFriendSearch)
        {
            SearchSwitch();
        }
    }

    /// <summary>
    /// Runs when friend search is off, so the request list can take the search bar's space. Layout
    /// 101 raises the max clip to 490 and starts rows at 202. SetPanelClip2 then opens the panel to
    /// the max: from a recorded height of 400 it grows by 90, and its offset moves by 45.
    /// </summary>
    protected virtual void SearchSwitch()
    {
        if (ConfigInfo.UISkinID == 101)
        {
            mFriendRequestClipMax = 490f;
            mFriendRequestPosY = 202f;
        }
        SetPanelClip2(mPanel_FriendRequest, mFriendRequestClipMin, mFriendRequestClipMax, true);
    }

    #region ->Chat好友列表

    /// <summary>
    /// Adds chat rows for users who have none yet. isInsert puts them at the top, for a friend who
    /// is new to the chat. The first new row while no row is selected, or every new row when
    /// isDefaultSelect is true, gets selected. A null list does nothing.
    /// </summary>
    public void CreateChatFriendList(TUserInfo[] chatList, bool isInsert = false, bool isDefaultSelect = false)
    {
        if (chatList == null)
        {
            return;
        }

        // Template row created once per call and cloned for each new user, then destroyed after
        // the loop.
        GameObject item = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.FriendChatGrid), false, mUIGrid_Chat);
        for (int i = 0; i < chatList.Length; ++i)
        {
            // Users who already have a chat row are skipped, so pushing the same user again adds
            // nothing.
            if (GetFriendGridByUser(chatList[i].m_unUIN) == null)
            {
                GameObject obj = UnityEngine.Object.Instantiate(item) as GameObject;
                obj.transform.parent = mUIGrid_Chat;
                obj.transform.localScale = Vector3.one;

                UIFriendGrid grid = obj.GetComponent<UIFriendGrid>();
                grid.SetGridData(chatList[i]);
                UIEventListener.Get(obj).onClick = Button_ChatFriendSelect;
                if (!isInsert)
                {
                    mChatFriendList.Add(grid);
                }
                else
                {
                    mChatFriendList.Insert(0, grid);
                }
                // i == 0 refers to the input position and applies only while no row is selected. If
                // the first user already has a row, no row is selected by that rule.
                if (isDefaultSelect || (i == 0 && mCurrentSelectFriendGrid == null))
                {
                    //默认选择第一个
                    Button_ChatFriendSelect(obj);
                }

                if (!mIsOpenFriend)
                {
                    obj.SetActive(false);
                }
            }
        }
        // Re-lays out all rows after the inserts, so a row inserted at index 0 pushes the others
        // down one step.
        ReSortChatFriendList();
        GameObject.Destroy(item);
        mGO_BGHideInput.SetActive(mCurrentSelectFriendGrid != null ? false : true);
        // If the list now fits without scrolling, the view snaps back to the top. Otherwise the
        // bar's value is read before UpdateScrollbars and written back after it, so the user's
        // scroll position stays.
        UIScrollView scroll = mPanel_FriendList_Chat.GetComponent<UIScrollView>();

        UIProgressBar bar = scroll.verticalScrollBar;
        if (bar != null)
        {
            if (!scroll.shouldMove)
            {
                scroll.ResetPosition();
                bar.value = 0;
            }
            else
            {
                float value = bar.value;
                scroll.UpdateScrollbars();
                bar.value = value;
            }
        }
    }

    /// <summary>
    /// Places rows top-down in list order: row i sits at y = mChatFriendPosY - mChatFriendStepY *
    /// i, so row 2 is at 239 - 170 = 69 with the defaults. When all rows fit, the bar resets to 0.
    /// </summary>
    protected virtual void ReSortChatFriendList()
    {
        float posY = mChatFriendPosY;
        float stepY = mChatFriendStepY;
        for (int i = 0; i < this.mChatFriendList.Count; ++i)
        {
            this.mChatFriendList[i].transform.localPosition = new Vector3(mChatFriendPosX, posY - stepY * i, 0);
        }
        UIScrollView scroll = mPanel_FriendList_Chat.GetComponent<UIScrollView>();
        if (scroll != null && scroll.verticalScrollBar != null && !scroll.shouldMove)
        {
            scroll.verticalScrollBar.value = 0;
        }
    }

    /// <summary>
    /// Destroys every chat row and every per-friend conversation panel, then empties all three
    /// per-friend dictionaries, so unread counts are dropped as well. The selection and the title
    /// are cleared and the overlay returns.
    /// </summary>
    private void ClearChatFriendList()
    {
        for (int i = 0; i < mChatFriendList.Count; ++i)
        {
            GameObject.Destroy(mChatFriendList[i].gameObject);
        }

        mChatFriendList.Clear();
        mCurrentSelectFriendGrid = null;
        mGO_BGHideInput.SetActive(mCurrentSelectFriendGrid != null ? false : true);

        mLabel_Title.text = string.Empty;

        List<GameObject> objList = new List<GameObject>(mDic_ChatConteng.Values);
        for (int i = 0; i < objList.Count; ++i)
        {
            GameObject.Destroy(objList[i]);
        }
        mDic_Chat.Clear();
        mDic_ChatConteng.Clear();
        mDic_MessageCount.Clear();

        UIScrollView scroll = mPanel_FriendList_Chat.GetComponent<UIScrollView>();
        if (scroll != null && scroll.verticalScrollBar != null && !scroll.shouldMove)
        {
            scroll.verticalScrollBar.value = 0;
        }
        scroll.OnScrollBar();
    }

    /// <summary>
    /// Linear search of the chat rows by user ID. Returns null when the user has no chat row.
    /// </summary>
    public UIFriendGrid GetFriendGridByUser(int userID)
    {
        UIFriendGrid grid = null;

        for (int i = 0; i < mChatFriendList.Count; ++i)
        {
            grid = mChatFriendList[i];
            if (grid.mUserInfo.m_unUIN == userID)
            {
                return mChatFriendList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Removes one friend's chat row and chat history. If that was the open conversation, the title
    /// clears and the overlay returns. A big picture from that friend that is still shown closes
    /// too, and the remaining rows close the gap.
    /// </summary>
    public void DeleteChatFriend(int userID)
    {
        UIFriendGrid grid = GetFriendGridByUser(userID);
        if (null != grid)
        {
            mChatFriendList.Remove(grid);
            Destroy(grid.gameObject);
            ClearUserChatInfo(userID);
            //删除的是当前选中的
            if (mCurrentSelectFriendGrid == grid)
            {
                mLabel_Title.text = string.Empty;
                mCurrentSelectFriendGrid = null;
                mGO_BGHideInput.SetActive(true);
            }
            CheckBigTex(userID);
            ReSortChatFriendList();
        }
    }

    /// <summary>
    /// Batch form of DeleteChatFriend. An empty array returns at once, and the rows are re-laid out
    /// only once, after the loop.
    /// </summary>
    public void DeleteChatFriend(int[] userList)
    {
        int num = userList.Length;
        if (num == 0)
        {
            return;
        }

        UIFriendGrid grid = null;
        int userId = 0;
        for (int i = 0; i < num; ++i)
        {
            userId = userList[i];
            grid = GetFriendGridByUser(userId);
            if (null != grid)
            {
                ClearUserChatInfo(grid.mUserInfo.m_unUIN);
                //删除的是当前选中的

                if (mCurrentSelectFriendGrid == grid)
                {
                    mLabel_Title.text = string.Empty;
                    mCurrentSelectFriendGrid = null;
                    mGO_BGHideInput.SetActive(true);
                }
                mChatFriendList.Remove(grid);
                Destroy(grid.gameObject);
                CheckBigTex(userId);
            }
        }
        ReSortChatFriendList();
    }
    #endregion

    #region -> Chat动画

    /// <summary>
    /// Acts only when the state really changes. Opening shrinks every friend's conversation clip to
    /// mChatClipFuncMin; closing grows it back to mChatClipFuncMax. The open conversation is then
    /// scrolled again so its newest bubble stays in view.
    /// </summary>
    private void ChatClipAni(bool isForward)
    {
        if (mIsOpenFunc != isForward)
        {
            mIsOpenFunc = isForward;

            foreach (int item in mDic_ChatConteng.Keys)
            {
                SetPanelClip(mDic_ChatConteng[item].transform.FindChild("ChatContent").GetComponent<UIPanel>(), mChatClipFuncMin, mChatClipFuncMax, mIsOpenFunc);
            }
            if (null != mCurrentSelectFriendGrid)
            {
                ChatRecordUpdatePoition(mCurrentSelectFriendGrid.mUserInfo.m_unUIN);
            }
        }
    }

    /// <summary>
    /// Repeated calls with the current state return early. Opening clips the conversations first
    /// and then slides the input bar up. Closing slides the bar back first; the clip restore and
    /// hiding the list wait for the reverse tween to finish.
    /// </summary>
    protected virtual void OpenFuncAnimation(bool isForward)
    {
        if (mIsOpenFunc == isForward)
        {
            return;
        }
        if (isForward)
        {
            ChatClipAni(true);
            mGO_FuncList.gameObject.SetActive(true);
            // Replaces any close callback left from an earlier reverse, so that callback cannot
            // run after an opening.
            EventDelegate.Set(mGO_MessageInput.onFinished, () =>
            {
            });
            mGO_MessageInput.PlayForward();
        }
        else
        {
            EventDelegate.Set(mGO_MessageInput.onFinished, () =>
            {
                ChatClipAni(false);
                mGO_FuncList.gameObject.SetActive(false);
            });
            mGO_MessageInput.PlayReverse();
        }
    }
    #endregion

    public void ShowAniMessage(int count)
    {

    }

    //联系人聊天列表
    #region ->Contract 聊天列表

    private void UpdateChatFriendState(TUserInfo user)
    {
        // Updates the first chat row for this user with the new data. Users with no chat row are
        // ignored.
        for (int i = 0; i < this.mChatFriendList.Count; ++i)
        {
            if (mChatFriendList[i].mUserInfo.m_unUIN == user.m_unUIN)
            {
                mChatFriendList[i].SetGridData(user);
                break;
            }
        }
    }

    /// <summary>
    /// Writes the new state into the row's stored user info as well as its display, so later
    /// offline checks on the selected friend read the new value.
    /// </summary>
    private void UpdateChatFriendState(int userID, byte onlineState = 0)
    {
        for (int i = 0; i < this.mChatFriendList.Count; ++i)
        {
            if (mChatFriendList[i].mUserInfo.m_unUIN == userID)
            {
                this.mChatFriendList[i].mUserInfo.m_ucOnlineStatus = onlineState;
                this.mChatFriendList[i].SetUserState(onlineState);
                break;
            }
        }
    }

    private void SetChatFriendListEnable(bool isEnable)
    {
        for (int i = 0; i < mChatFriendList.Count; ++i)
        {
            this.mChatFriendList[i].gameObject.SetActive(isEnable);
        }
    }

    #endregion

    #region ->OnEvent

    /// <summary>
    /// Send replaces Plus whenever the input is not empty. Whitespace alone counts as not empty
    /// here; Button_Send trims the text later and then ignores it.
    /// </summary>
    private void InputMessageChange()
    {
        bool isSend = !string.IsNullOrEmpty(mInput_Message.value);
        mGO_Button_Send.SetActive(isSend);
        mGO_Button_Plus.SetActive(!isSend);
    }
    #endregion

    /// <summary>
    /// Counts pending requests (state 1). Any friend or pending request hides the popup. With
    /// neither, and the rank flag set, it shows a popup whose Yes hides this panel and opens the
    /// rank panel once hidden. With neither and no flag, the popup is left as it was.
    /// </summary>
    private void CheckShowGORank()
    {
        //加好友请求列表检查
        int requestCount = 0;
        for (int i = 0; i < mFriendRequestList.Count; ++i)
        {
            if (mFriendRequestList[i].mFriendRequestState == 1)
            {
                ++requestCount;
            }
        }
        int friendCount = GetFriendCount();
        if (friendCount != 0 || requestCount != 0)
        {
            ShowNormalPopup(false);
        }
        else if (friendCount == 0 && requestCount == 0 && mIsRelavanceRank)
        {
            ShowBoxData data = null;
            data = new ShowBoxData()
            {
                title = TextManager.GetTextByKey("Prompt"),
                message = TextManager.GetTextByKey("No_Friend_GO_Rank"),
                buttonYesName = TextManager.GetTextByKey("GO_Rank"),
                actionYes =  () =>
                {
                    Action action = () =>
                    {
                        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Rank);
                    };
                    TSingleton<UIManager>.Instance.HidePanel(this.PanelID, action);
                },
            };
            ShowNormalPopup(true, data);
        }
    }

    #region ->Page红点
    /// <summary>
    /// A count of 0 turns a show into a hide. The red point is created under the chat tab the first
    /// time one must be shown, named "RedPoint", and found by that name afterwards.
    /// </summary>
    private void FriendChatPageRedPoint(bool isShow, int count = 0)
    {
        if (isShow && count == 0)
        {
            isShow = false;
        }

        Transform redPoint = mGo_ButtonChat.transform.FindChild("RedPoint");
        if (redPoint == null && isShow)
        {
            GameObject red = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.RedPoint), false, mGo_ButtonChat.transform);

            redPoint = red.transform;
            redPoint.FindChild("Sprite_RedPoint").GetComponent<UISprite>().SetDimensions(23, 36);
            red.name = "RedPoint";
            redPoint.localPosition = mVec_FriendChatRedPoint;
        }

        if (redPoint == null)
        {
            return;
        }

        redPoint.gameObject.SetActive(isShow);
        UIRedPointGrid grid = redPoint.GetComponent<UIRedPointGrid>();
        grid.SetGridData(count);
    }

    /// <summary>
    /// On the chat page this hides the tab red point and, while the panel shows, clears the open
    /// friend's unread count. On the other two pages the tab shows the total of unread chat
    /// messages. Reduce_ShowRedNote calls back here through RedPointMessageCount, but it has
    /// removed the count by then, so the second pass returns early.
    /// </summary>
    private void FriendChatPageMessageCount()
    {
        if (mCurrentSelectPage == mGo_ButtonChat)
        {
            FriendChatPageRedPoint(false);
            if (TSingleton<UIManager>.Instance.IsShowPanel(PanelID) && mCurrentSelectFriendGrid!=null)
            {
                Reduce_ShowRedNote(mCurrentSelectFriendGrid.mUserInfo.m_unUIN);
            }
        }
        else if (mCurrentSelectPage == mGO_ButtonContact || mCurrentSelectPage == mGO_ButtonFriendRequestPart)
        {
            int count = GetFriendNoReadMessageCount();
            FriendChatPageRedPoint(true, count);
        }
    }
    #endregion

    //联系人（包含聊天列表）
    #region ->联系人列表更新

    public void UpdateFriendState(TUserInfo user)
    {
        // The same update goes to the chat row and to the contact row.
        UpdateChatFriendState(user);
        UpdateContactFriendState(user);
    }

    public void UpdateFriendState(int userID, byte onlineState = 0)
    {
        UpdateChatFriendState(userID, onlineState);
        UpdateContactFriendState(userID, onlineState);
    }

    #endregion

    #region ->联系人操作(删除, 聊天)

    /// <summary>
    /// Removes a friend from the cached friend list, the contacts page and the chat list, leaves
    /// select mode and checks the empty-list popup again. ShowTalkMessage also calls this for a
    /// user it cannot find in the cache.
    /// </summary>
    public void DeleteFriendOperation(int userID)
    {
        //联系人删除
        TSingleton<User>.Instance.DeleteFriend(userID);
        DeleteContractFriend(userID);
        ContactFriendToggle(false);
        //聊天删除
        DeleteChatFriend(userID);
        //检查弹框
        CheckShowGORank();
    }

    /// <summary>
    /// Batch form: each ID leaves the cache, then the contact and chat rows go in one pass each,
    /// followed by a single popup check.
    /// </summary>
    public void DeleteFriendOperation(int[] userList)
    {
        for (int i = 0; i < userList.Length; i++)
        {
            TSingleton<User>.Instance.DeleteFriend(userList[i]);
        }
        DeleteContractFriend(userList);
        ContactFriendToggle(false);
        DeleteChatFriend(userList);
        //检查弹框
        CheckShowGORank();
    }

    #endregion

    /// <summary>
    /// Index 1, 2 and 3 select the chat, contacts and request pages. Other values do nothing.
    /// </summary>
    public void GOToPage(int index)
    {
        if (index == 1)
        {
            PageChange(mGo_ButtonChat);
        }
        else if (index == 2)
        {
            PageChange(mGO_ButtonContact);

        }
        else if (index == 3)
        {
            PageChange(mGO_ButtonFriendRequestPart);
        }
    }

    #region ->Contract 联系人列表
    /// <summary>
    /// Before the first complete load, each batch builds rows; the batch marked isFinish also
    /// checks the popup, marks the list as built and hides the loading prompt. After that, batches
    /// only update known friends through UpdateFriendState, which also refreshes the cache, and
    /// then sort again.
    /// </summary>
    public void CreateContactList(TUserInfo[] m_FriendInfoList, short friendTotalCount, bool isFinish = false)
    {
        if (!mIsCreateContract)
        {
            CreateContactList(m_FriendInfoList);
            if (isFinish)
            {
                //找是否可以显示加好友弹框
                CheckShowGORank();
                mIsCreateContract = true;
                HideRequestLoad();
            }
        }
        else //拉取好友状态
        {
            for (int i = 0; i < m_FriendInfoList.Length; i++)
            {
                UpdateFriendState(m_FriendInfoList[i]);
            }
            ResortContactList();
        }
    }

    /// <summary>
    /// Adds a row for each new online friend. Offline friends (status 0) get no row, and an ID that
    /// is already present only logs an error. A row is taken from the object pool when one is free,
    /// otherwise cloned from the template, which is destroyed at the end.
    /// </summary>
    public void CreateContactList(TUserInfo[] m_FriendInfoList)
    {
        if (m_FriendInfoList == null)
        {
            return;
        }
        GameObject item = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.FriendInfoGrid), false, mUIContractGrid);
        for (int i = 0; i < m_FriendInfoList.Length; ++i)
        {
            if (!mContractDic.ContainsKey(m_FriendInfoList[i].m_unUIN))
            {
                //离线不显示
                if (m_FriendInfoList[i].m_ucOnlineStatus == 0)
                {
                    continue;
                }

                GameObject obj = PoolObjectManager.Instance.GetObject("UI_FriendInfoGrid",mUIContractGrid);
                if (obj != null)
                {
                    // Turning a pooled row off and on runs its disable and enable handlers again
                    // before it is reused.
                    obj.SetActive(false);
                    obj.SetActive(true);
                }
                else
                {
                    obj = UnityEngine.Object.Instantiate(item) as GameObject;
                }   
               
                obj.name = "UI_FriendInfoGrid";
                obj.transform.parent = mUIContractGrid;
                obj.transform.localScale = Vector3.one;

                UIFriendInfoGrid grid = obj.GetComponent<UIFriendInfoGrid>();
                grid.SetGridData(m_FriendInfoList[i]);

                AddContractDic(m_FriendInfoList[i].m_unUIN, grid);
            }
            else
            {
                Debug.LogError("该好友已经存在!  ID " + m_FriendInfoList[i].m_unUIN + " nick " + m_FriendInfoList[i].m_szNickName);
            }
        }

        ResortContactList();

        GameObject.Destroy(item);
    }

    private void AddContractDic(int uin, UIFriendInfoGrid grid)
    {
        if (!mContractDic.ContainsKey(uin))
        {
            mContractDic.Add(uin, grid);
        }
    }

    private void DeleteContractDic(int uin)
    {
        if (mContractDic.ContainsKey(uin))
        {
            mContractDic.Remove(uin);
        }
    }

    /// <summary>
    /// Removes the row from the dictionary, destroys it and re-lays out the others. Unknown IDs do
    /// nothing.
    /// </summary>
    public void DeleteContractFriend(int userID)
    {
        UIFriendInfoGrid grid = GetContractFriendInfoGrid(userID);
        if (null != grid)
        {
            DeleteContractDic(userID);
            Destroy(grid.gameObject);
            ResortContactList();
        }
    }

    /// <summary>
    /// Batch removal. IDs without a row are skipped, and the layout runs once at the end.
    /// </summary>
    public void DeleteContractFriend(int[] userList)
    {
        int userId = 0;
        for (int i = 0; i < userList.Length; ++i)
        {
            userId = userList[i];
            if (mContractDic.ContainsKey(userId))
            {
                GameObject.Destroy(mContractDic[userId].gameObject);
                DeleteContractDic(userId);
            }
        }
        ResortContactList();
    }

    public int GetFriendCount()
    {
        return TSingleton<User>.Instance.GetFriendCount();
    }

    public bool IsContaintFriend(int userID)
    {
        return TSingleton<User>.Instance.IsContaintFriend(userID);
    }

    /// <summary>
    /// The order matters: the sort label is refreshed, visibility is set for the current show
    /// style, and only then are visible rows laid out, because layout skips inactive rows.
    /// </summary>
    private void ResortContactList()
    {
        this.ButtonSortStyle();
        this.ContractShowStyle(mContractShowStyle);
        this.FriendContractSort(mContractShowStyle);
    }

    //清空联系人
    private void ClearContactList()
    {
        // Search rows are destroyed first. Every contact row then goes back to the pool rather
        // than being destroyed, and the select-mode operation bar is hidden.
        ClearContactSearchList();
        List<UIFriendInfoGrid> objList = new List<UIFriendInfoGrid>(mContractDic.Values);
        for (int i = 0; i < objList.Count; ++i)
        {
            PoolObjectManager.Instance.PoolObject(objList[i].gameObject);
               
        }
        mContractDic.Clear();
        mIsCreateContract = false;

        this.mPanel_Operation_Contract.gameObject.SetActive(false);

        UIScrollView scroll = mPanel_Contact.GetComponent<UIScrollView>();
        if (scroll != null && scroll.verticalScrollBar != null && !scroll.shouldMove)
        {
            scroll.verticalScrollBar.value = 0;
        }
        scroll.OnScrollBar();
    }

    /// <summary>
    /// Opens a chat with a contact. It switches to the chat page with no click sound and creates
    /// the friend's conversation if it is missing. Then it selects the existing chat row, or
    /// inserts a new row at the top and selects it. IDs that are not in the cached friend list only
    /// produce a notice.
    /// </summary>
    public void ContactFriendChat(TUserInfo user)
    {
        if (user == null)
        {
            return;
        }
        mPlaySound = false;
        PageChange(mGo_ButtonChat);

        int friendUin = user.m_unUIN;
        if (this.IsContaintFriend(friendUin))
        {
            if (!this.mDic_ChatConteng.ContainsKey(friendUin))
            {
                CreateNewMessage(friendUin);
            }
            UIFriendGrid fGrid = GetFriendGridByUser(friendUin);

            if (fGrid == null)
            {
                TUserInfo UserInfo = TSingleton<User>.Instance.GetFriendUserByID(friendUin);

                TUserInfo[] userlist = { UserInfo };
                CreateChatFriendList(userlist, true, true);
            }
            else
            {
                Button_ChatFriendSelect(fGrid.gameObject);
            }
        }
        else
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Friend_No_Exist"), 0.5f);
        }
    }

    /// <summary>
    /// Enters or leaves multi-select on the contacts page. While selecting, the list clip shrinks
    /// to mContractClipOpoerationMin, e.g. from 486 to 386 with its offset moved by 50, and every
    /// row shows its checkbox. isForce moves the bar straight to its end position. Otherwise the
    /// bar starts at the opposite end and tweens there in 0.3 seconds, and a closing tween hides
    /// the panel when it finishes.
    /// </summary>
    public void ContactFriendToggle(bool val, bool isForce = false)
    {
        if (mIsOpenFriendContract != val)
        {
            mIsOpenFriendContract = val;
            SetPanelClip(mPanel_Contact, mContractClipOpoerationMin, mContractClipOpoerationMax, val);
            foreach (var item in this.mContractDic.Values)
            {
                item.ShowToggleSelect(val);
            }
            if (isForce)
            {
                this.mTP_Operation_Contract.transform.localPosition = val ? mVec_OperationOpen : mVec_OperationClose;
                this.mPanel_Operation_Contract.gameObject.SetActive(val);
            }
            else
            {
                this.mTP_Operation_Contract.transform.localPosition = !val ? mVec_OperationOpen : mVec_OperationClose;
                if (val)
                {
                    this.mPanel_Operation_Contract.gameObject.SetActive(true);
                    // TweenPosition.Begin returns the tween it drives, and that tween is stored
                    // back here for the next toggle.
                    this.mTP_Operation_Contract = TweenPosition.Begin(this.mTP_Operation_Contract.gameObject, 0.3f, mVec_OperationOpen);
                    EventDelegate.Set(this.mTP_Operation_Contract.onFinished, () =>
                    {

                    });

                }
                else
                {
                    this.mTP_Operation_Contract = TweenPosition.Begin(this.mTP_Operation_Contract.gameObject, 0.3f, mVec_OperationClose);
                    EventDelegate.Set(this.mTP_Operation_Contract.onFinished, () =>
                    {
                        this.mPanel_Operation_Contract.gameObject.SetActive(false);
                    });
                }
            }
        }
    }

    private UIFriendInfoGrid GetContractFriendInfoGrid(int userID)
    {
        if (mContractDic.ContainsKey(userID))
        {
            return mContractDic[userID];
        }

        return null;
    }

    #endregion

    #region ->Contract 查询功能
    /// <summary>
    /// Contact rows keyed by user ID. Contact lookup, visibility, sorting and layout all read this
    /// dictionary.
    /// </summary>
    protected Dictionary<int, UIFriendInfoGrid> mContractDic = new Dictionary<int, UIFriendInfoGrid>();
    /// <summary>
    /// Rows built for a contact search. They are shown while the normal contact rows are hidden,
    /// and are destroyed when the search clears.
    /// </summary>
    protected List<UIFriendInfoGrid> mContractSearchList = new List<UIFriendInfoGrid>();
    /// <summary>
    /// The last search text ContactSuperSearch acted on; a different value triggers a new search.
    /// </summary>
    private string mSearchKey = string.Empty;
    private int mContractShowStyle = 3;//1 只显示线下，2 只显示线上，3 全部
    protected Vector3 mVec_OperationOpen = new Vector3(48, -191, 0);
    protected Vector3 mVec_OperationClose = new Vector3(48, -288, 0);

    /// <summary>
    /// Runs every frame from Update, but acts only while the contacts page is active and the text
    /// has changed. A numeric key searches by ID. Other non-empty text does nothing. Empty text
    /// restores the full list with no click sound.
    /// </summary>
    private void ContactSuperSearch()
    {
        if (mGO_ContactPart.activeInHierarchy && mInput_Seach.value != mSearchKey)
        {
            mSearchKey = mInput_Seach.value;
            if (!string.IsNullOrEmpty(mSearchKey))
            {
                int userId = 0;
                if (int.TryParse(mSearchKey, out userId))
                {
                    ContactSearchByID2(userId);
                }
            }
            else
            {
                mPlaySound = false;
                Button_SearchClear(mGO_SearchClear);
            }
        }
    }

    /// <summary>
    /// Hides every contact row so that search rows can take their place in the grid.
    /// </summary>
    private void HideAllContract()
    {
        foreach (int item in mContractDic.Keys)
        {
            mContractDic[item].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Builds a new row for each user, with no duplicate check and no pooling;
    /// ClearContactSearchList destroys these rows.
    /// </summary>
    public void CreateContractSearchList(List<TUserInfo> m_FriendInfoList)
    {
        if (m_FriendInfoList == null)
        {
            return;
        }
        GameObject item = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.FriendInfoGrid), false, mUIContractGrid);
        for (int i = 0; i < m_FriendInfoList.Count; ++i)
        {
            GameObject obj = UnityEngine.Object.Instantiate(item) as GameObject;
            obj.transform.parent = mUIContractGrid;
            obj.transform.localScale = Vector3.one;

            UIFriendInfoGrid grid = obj.GetComponent<UIFriendInfoGrid>();
            grid.SetGridData(m_FriendInfoList[i]);

            mContractSearchList.Add(grid);

        }
        ResortContactSearchList();

        GameObject.Destroy(item);
    }

    /// <summary>
    /// Each pass finds the lowest-status row among slots 0 to i and swaps it into slot i, which
    /// moves higher status values forward: statuses [0,1,0] end as [1,0,0]. Active rows are then
    /// placed three per row, the k-th at column k % 3 and row k / 3. So k = 4 lands at (-300 + 300,
    /// 200 - 100) = (0, 100).
    /// </summary>
    private void ResortContactSearchList()
    {
        int min = 0;
        for (int i = 1; i < mContractSearchList.Count; ++i)
        {
            min = i;
            for (int j = 0; j < i; ++j)
            {
                if (this.mContractSearchList[j].mTUserInfo.m_ucOnlineStatus < this.mContractSearchList[min].mTUserInfo.m_ucOnlineStatus)
                {
                    min = j;
                }
            }
            if (min != i)
            {
                UIFriendInfoGrid item = this.mContractSearchList[min];
                this.mContractSearchList[min] = this.mContractSearchList[i];
                this.mContractSearchList[i] = item;
            }
        }

        float posX = mFriendContractPosX;
        float posY = mFriendContractPosY;
        float stepX = mFriendContractStepX;
        float stepY = mFriendContractStepY;
        int row_I = 0;
        int line_I = 0;
        int k = 0;
        for (int i = 0; i < mContractSearchList.Count; ++i)
        {
            if (mContractSearchList[i].gameObject.activeSelf)
            {

                row_I = (int)(k / 3);
                line_I = (int)(k % 3);
                mContractSearchList[i].transform.localPosition = new Vector3(posX + stepX * line_I, posY - stepY * row_I, 0);
                ++k;
            }
        }

        UIScrollView scroll = mPanel_Contact.GetComponent<UIScrollView>();
        if (scroll != null && scroll.verticalScrollBar != null && !scroll.shouldMove)
        {
            scroll.verticalScrollBar.value = 0;
        }
    }

    private void ClearContactSearchList()
    {
        for (int i = 0; i < mContractSearchList.Count; ++i)
        {
            GameObject.Destroy(mContractSearchList[i].gameObject);
        }
        mContractSearchList.Clear();
    }

    /// <summary>
    /// Filters the existing contact rows in place: matches are shown and packed into the
    /// three-column grid, the others are hidden. Returns whether anything matched.
    /// </summary>
    private bool ContactSearchByID(int userID)
    {
        float posX = mFriendContractPosX;
        float posY = mFriendContractPosY;
        float stepX = mFriendContractStepX;
        float stepY = mFriendContractStepY;
        int row_I = 0;
        int line_I = 0;
        int searchCount = 0;

        foreach (int item in mContractDic.Keys)
        {
            if (mContractDic[item].mTUserInfo.m_unUIN == userID)
            {
                mContractDic[item].gameObject.SetActive(true);
                row_I = (int)(searchCount / 3);
                line_I = (int)(searchCount % 3);
                mContractDic[item].transform.localPosition = new Vector3(posX + stepX * line_I, posY - stepY * row_I, 0);
                ++searchCount;
            }
            else
            {
                mContractDic[item].gameObject.SetActive(false);
            }
        }
        return searchCount > 0 ? true : false;
    }

    /// <summary>
    /// Searches the cached friend list rather than the rows, so a friend with no contact row can
    /// still be found. All contact rows are hidden and the match gets a search row of its own.
    /// Returns false when no friend has that ID.
    /// </summary>
    private bool ContactSearchByID2(int userID)
    {
        ClearContactSearchList();
        TUserInfo user = TSingleton<User>.Instance.GetFriendUserByID(userID);
        this.HideAllContract();
        if (user != null)
        {
            List<TUserInfo> list = new List<TUserInfo>();
            list.Add(user);
            this.CreateContractSearchList(list);
        }
        return user != null ? true : false;
    }

    /// <summary>
    /// Case-sensitive substring match on nickname over the existing rows, laid out like the ID
    /// filter.
    /// </summary>
    private bool ContactSearchByNickName(string nickName)
    {
        float posX = mFriendContractPosX;
        float posY = mFriendContractPosY;
        float stepX = mFriendContractStepX;
        float stepY = mFriendContractStepY;
        int row_I = 0;
        int line_I = 0;
        int searchCount = 0;

        foreach (int item in mContractDic.Keys)
        {
            if (mContractDic[item].mTUserInfo.m_szNickName.Contains(nickName))
            {
                mContractDic[item].gameObject.SetActive(true);
                row_I = (int)(searchCount / 3);
                line_I = (int)(searchCount % 3);
                mContractDic[item].transform.localPosition = new Vector3(posX + stepX * line_I, posY - stepY * row_I, 0);
                searchCount++;
            }
            else
            {
                mContractDic[item].gameObject.SetActive(false);
            }
        }
        return searchCount > 0 ? true : false;
    }

    /// <summary>
    /// Nickname search against the cached friend list. All contact rows are hidden, and any matches
    /// get search rows.
    /// </summary>
    private bool ContactSearchByNickName2(string nickName)
    {
        this.ClearContactSearchList();
        this.HideAllContract();
        List<TUserInfo> userList = TSingleton<User>.Instance.GetFriendListByNickName(nickName);
        if (userList.Count > 0)
        {
            this.CreateContractSearchList(userList);
        }
        return userList.Count > 0 ? true : false;
    }

    /// <summary>
    /// Refreshes the contact row if there is one, and always passes the user to the cached friend
    /// list.
    /// </summary>
    private void UpdateContactFriendState(TUserInfo user)
    {
        if (mContractDic.ContainsKey(user.m_unUIN))
        {
            mContractDic[user.m_unUIN].SetGridData(user);
        }
        TSingleton<User>.Instance.AddFriendList(user);
    }

    /// <summary>
    /// Updates the row's stored state and display and sorts again, because order and visibility
    /// depend on state. The cache is updated even when no row exists.
    /// </summary>
    private void UpdateContactFriendState(int userID, byte onlineState = 0)
    {
        if (mContractDic.ContainsKey(userID))
        {
            mContractDic[userID].mTUserInfo.m_ucOnlineStatus = onlineState;
            mContractDic[userID].SetUserState(onlineState);
            ResortContactList();

        }
        TSingleton<User>.Instance.UpdateFriendOnLineState(userID, onlineState);
    }

    /// <summary>
    /// Sorts by status only when the show style is 3, using the same swap pass as the search list;
    /// other styles keep dictionary order. Active rows are then laid out in the three-column grid,
    /// and the bar resets when everything fits.
    /// </summary>
    protected virtual void FriendContractSort(int target)
    {
        List<UIFriendInfoGrid> list = new List<UIFriendInfoGrid>(mContractDic.Values);
        if (target == 3)
        {
            int min = 0;
            for (int i = 1; i < list.Count; ++i)
            {
                min = i;
                for (int j = 0; j < i; ++j)
                {
                    if (list[j].mTUserInfo.m_ucOnlineStatus < list[min].mTUserInfo.m_ucOnlineStatus)
                    {
                        min = j;
                    }
                }
                if (min != i)
                {
                    UIFriendInfoGrid item = list[min];
                    list[min] = list[i];
                    list[i] = item;
                }
            }
        }

        float posX = mFriendContractPosX;
        float posY = mFriendContractPosY;
        float stepX = mFriendContractStepX;
        float stepY = mFriendContractStepY;
        int row_I = 0;
        int line_I = 0;
        int k = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].gameObject.activeSelf)
            {

                row_I = (int)(k / 3);
                line_I = (int)(k % 3);
                list[i].transform.localPosition = new Vector3(posX + stepX * line_I, posY - stepY * row_I, 0);
                ++k;
            }
        }
        UIScrollView scroll = mPanel_Contact.GetComponent<UIScrollView>();
        if (scroll != null && scroll.verticalScrollBar != null && !scroll.shouldMove)
        {
            scroll.verticalScrollBar.value = 0;
        }
    }

    /// <summary>
    /// Writes the sort button's label from the current show style through the text table. Without a
    /// sort button nothing happens.
    /// </summary>
    private void ButtonSortStyle()
    {
        string oss_StyleKey = string.Empty;
        switch (this.mContractShowStyle)
        {
            case 1:
                oss_StyleKey = "NoOnLine";
                break;
            case 2:
                oss_StyleKey = "ALL";
                break;
            case 3:
                oss_StyleKey = "OnLine";
                break;
        }
        if (mButton_Sort != null)
        {
            mButton_Sort.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey(oss_StyleKey);
        }
    }

    /// <summary>
    /// Style 1 shows only rows with status 1, style 2 only rows with status 0, and style 3 all
    /// rows. Any other value leaves visibility unchanged.
    /// </summary>
    private void ContractShowStyle(int style)
    {
        foreach (int item in mContractDic.Keys)
        {

            if (style == 1)//显示离线
            {
                if (mContractDic[item].mTUserInfo.m_ucOnlineStatus == 1)
                {
                    mContractDic[item].gameObject.SetActive(true);
                }
                else
                {
                    mContractDic[item].gameObject.SetActive(false);
                }
            }
            else if (style == 2)//显示在线
            {
                if (mContractDic[item].mTUserInfo.m_ucOnlineStatus == 0)
                {
                    mContractDic[item].gameObject.SetActive(true);
                }
                else
                {
                    mContractDic[item].gameObject.SetActive(false);
                }
            }
            else if (style == 3)//显示所有
            {
                mContractDic[item].gameObject.SetActive(true);
            }
        }
    }
    #endregion

    #region ->FriendRequest

    /// <summary>
    /// Request rows, newest first. A mFriendRequestState of 1 marks a pending request, and the
    /// counts and the duplicate check look only at that state.
    /// </summary>
    protected List<UIFriendRequestGrid> mFriendRequestList = new List<UIFriendRequestGrid>();

    /// <summary>
    /// New requests go at the top. A user who already has a pending row is skipped, but one whose
    /// earlier row is no longer pending gets a second row. Afterwards the list is re-laid out and
    /// the red points and the empty-list popup are refreshed.
    /// </summary>
    public void CreateFriendRequestList(TUserInfo[] userList)
    {
        if (userList == null)
        {
            return;
        }

        GameObject item = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.FriendRequestGrid), false, mUIGrid_FriendRequest);
        for (int i = 0; i < userList.Length; ++i)
        {
            if (GetUIFriendRequestGridById(userList[i].m_unUIN) == null)
            {
                GameObject obj = UnityEngine.Object.Instantiate(item) as GameObject;
                obj.transform.parent = mUIGrid_FriendRequest;
                obj.transform.localScale = Vector3.one;

                UIFriendRequestGrid grid = obj.GetComponent<UIFriendRequestGrid>();
                grid.SetGridData(userList[i]);

                mFriendRequestList.Insert(0, grid);
            }
        }

        GameObject.Destroy(item);

        ResortFriendRequestList();

        //红点
        RedPointMessageCount();
        //找是否可以显示加好友弹框
        CheckShowGORank();
    }

    /// <summary>
    /// Row i sits at y = mFriendRequestPosY - mFriendRequestStepY * i, so with 115 and 114 the
    /// third row is at -113. The bar jumps back to the top after every rebuild.
    /// </summary>
    protected virtual void ResortFriendRequestList()
    {
        float posY = mFriendRequestPosY;
        float stepY = mFriendRequestStepY;
        for (int i = 0; i < this.mFriendRequestList.Count; ++i)
        {
            mFriendRequestList[i].transform.localPosition = new Vector3(mFriendRequestPosX, posY - stepY * i, 0);
        }

        UIScrollView scroll = mPanel_FriendRequest.GetComponent<UIScrollView>();
        UIProgressBar bar = scroll.verticalScrollBar;

        if (null != bar)
        {
            bar.value = 0;
            scroll.OnScrollBar();
        }
    }

    private void ClearFriendRequestList()
    {
        for (int i = 0; i < mFriendRequestList.Count; ++i)
        {
            GameObject.Destroy(mFriendRequestList[i].gameObject);
        }
        mFriendRequestList.Clear();
        UIScrollView scroll = mPanel_FriendRequest.GetComponent<UIScrollView>();
        UIProgressBar bar = scroll.verticalScrollBar;

        if (null != bar)
        {
            bar.value = 0;
        }

        scroll.OnScrollBar();
    }

    /// <summary>
    /// Only pending rows (state 1) count as already present.
    /// </summary>
    private UIFriendRequestGrid GetUIFriendRequestGridById(int uin)
    {
        UIFriendRequestGrid grid = null;
        UIFriendRequestGrid tmp = null;
        for (int i = 0; i < mFriendRequestList.Count; ++i)
        {
            tmp = mFriendRequestList[i];
            if (tmp.mTUserInfo.m_unUIN == uin && tmp.mFriendRequestState == 1)
            {
                grid = tmp;
                break;
            }
        }

        return grid;
    }

    /// <summary>
    /// Counts pending requests and, as a side effect, updates the request tab's red point.
    /// </summary>
    private int FriendRequestMessageCount()
    {
        int count = 0;
        for (int i = 0; i < mFriendRequestList.Count; ++i)
        {
            if (mFriendRequestList[i].mFriendRequestState == 1)
            {
                ++count;
            }
        }
        FriendRequestRedPoint(true, count);

        return count;
    }

    /// <summary>
    /// Creates the red point only when there is something to show. With count 0, an existing red
    /// point is hidden.
    /// </summary>
    public void FriendRequestRedPoint(bool isShow, int count)
    {
        Transform redPoint = mGO_ButtonFriendRequestPart.transform.FindChild("RedPoint");
        if (redPoint == null && count > 0)
        {
            GameObject red = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.RedPoint), false, mGO_ButtonFriendRequestPart.transform);

            redPoint = red.transform;
            redPoint.FindChild("Sprite_RedPoint").GetComponent<UISprite>().SetDimensions(23, 36);
            red.name = "RedPoint";
            redPoint.localPosition = mVec_FriendRequestRedPoint;
        }

        if (redPoint == null)
        {
            return;
        }

        if (isShow && count == 0)
        {
            isShow = false;
        }

        redPoint.gameObject.SetActive(isShow);
        UIRedPointGrid grid = redPoint.GetComponent<UIRedPointGrid>();
        grid.SetGridData(count);
    }
    #endregion

    #region ->FriendSearch

    protected List<UIFriendSearchGrid> mFriendSearchList = new List<UIFriendSearchGrid>();
    private int mSeachFriendCount = 10;//1页10个
    /// <summary>
    /// Next page to request. Requests send this value and then increment it, so it reads 2 after
    /// the first request.
    /// </summary>
    private int mSearchIndex = 1;
    private string mSearchFriendKey = string.Empty;

    /// <summary>
    /// Handles one page of search results. It adds this page's count to the running total, stores
    /// the server total, clears the in-flight flag and switches from the request list to the
    /// results. Rows are appended, so pages pile up; for a total of 25 with pages of 10, three
    /// pages arrive before FriendSearchPageChange stops asking.
    /// </summary>
    public void CreateFriendSearchList(TUserInfo[] userList, int ThisReturnNum, int totalReturnNum)
    {
        mSearchFriendReturnNum += ThisReturnNum;
        mSearchFriendTotalNum = totalReturnNum;
        mSearchFriending = false;
        FriendRequestShow(false);

        GameObject item = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.FriendSearchGrid), false, mUIGrid_SearchFriend);
        for (int i = 0; i < userList.Length; ++i)
        {
            GameObject obj = UnityEngine.Object.Instantiate(item) as GameObject;
            obj.transform.parent = mUIGrid_SearchFriend;
            obj.transform.localScale = Vector3.one;

            UIFriendSearchGrid grid = obj.GetComponent<UIFriendSearchGrid>();
            grid.SetGridData(userList[i]);

            mFriendSearchList.Add(grid);
        }

        GameObject.Destroy(item);

        ResortFriendSearchList();
    }

    protected virtual void ResortFriendSearchList()
    {
        float posY = mFriendSearchPosY;
        float stepY = mFriendSearchStepY;
        for (int i = 0; i < this.mFriendSearchList.Count; ++i)
        {
            mFriendSearchList[i].transform.localPosition = new Vector3(mFriendSearchPosX, posY - stepY * i, 0);
        }
        mBar_SearchFriend.value = 0;
        mPanel_SearchFriendPanel.GetComponent<UIScrollView>().OnScrollBar();
    }

    private void ClearFriendSearchList()
    {
        for (int i = 0; i < mFriendSearchList.Count; ++i)
        {
            GameObject.Destroy(mFriendSearchList[i].gameObject);
        }
        mFriendSearchList.Clear();
        mBar_SearchFriend.value = 0;
        mPanel_SearchFriendPanel.GetComponent<UIScrollView>().OnScrollBar();
    }


    private void FriendRequestShow(bool isFriendRequest)
    {
        mPanel_FriendRequest.gameObject.SetActive(isFriendRequest);
        mPanel_SearchFriendPanel.gameObject.SetActive(!isFriendRequest);
    }

    /// <summary>
    /// Asks for the next page when a drag ends near the bottom (bar at 0.9 or more), more results
    /// remain, no request is pending and a key is set. With 10 of 25 returned, it requests the next
    /// page, and the in-flight flag blocks repeats until those results arrive.
    /// </summary>
    private void FriendSearchPageChange()
    {
        if (this.mPanel_SearchFriendPanel.gameObject.activeSelf && mBar_SearchFriend != null && mBar_SearchFriend.value >= 0.9f)
        {
            if (mSearchFriendTotalNum > mSearchFriendReturnNum && !mSearchFriending && !string.IsNullOrEmpty(mSearchFriendKey))
            {
                Debug.LogError("正在请求第 " + this.mSearchIndex + "页的好友   好友数量总共 " + this.mSearchFriendTotalNum);
                NetController.Instance.ReqSearchFriend(mSearchConditionIndex, mSearchFriendKey, mSearchIndex++, mSeachFriendCount);
                this.mSearchFriending = true;
            }
        }
    }

    /// <summary>
    /// Resets paging so the next search starts again at page 1 with no key.
    /// </summary>
    private void SearchFriendInit()
    {
        mSearchIndex = 1;
        mSearchConditionIndex = 0;
        mSearchFriendTotalNum = 0;
        mSearchFriendReturnNum = 0;
        mSearchFriending = false;
        mSearchFriendKey = string.Empty;
    }
    #endregion

    #region ->RedPacket

    /// <summary>
    /// Resets the red-packet form: an empty amount, a one-line clamped message prefilled with the
    /// default greeting from the text table, the full source balance as the amount left, and 0 as
    /// the amount given.
    /// </summary>
    private void InitRedPacket()
    {
        mInput_Money_RedPacket.value = string.Empty;
        mInput_Message_RedPacket.label.overflowMethod = UILabel.Overflow.ClampContent;
        this.mInput_Message_RedPacket.label.maxLineCount = 1;
        mInput_Message_RedPacket.value = TextManager.GetTextByKey("Have_Thriving_And_Prospenrous_New_Year");
        mLab_RemainGold.text = GetRedPackageValue().ToString();
        mLab_GiveGold.text = "0";
    }

    /// <summary>
    /// 关闭红包界面
    /// </summary>
    public virtual void Close_RedPacket(GameObject obj = null)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        mRedPacket.gameObject.SetActive(false);
        mFriendPart.gameObject.SetActive(true);
        InitRedPacket();
    }

    /// <summary>
    /// 发送红包
    /// </summary>
    public virtual void OnButton_SendRedPacket(GameObject obj)
    {
        Debug.Log("发送红包");
        SoundManager.Instance.PlaySound("ButtonClick");
        // Checks run in this order: the amount is numeric, not above the balance, and positive; a
        // friend is selected; and the trimmed message has at most 9 characters. An empty message
        // is replaced by the default greeting before the length check.
        string str_sendNum = mInput_Money_RedPacket.value.Trim();
        bool isNumber = CommonManager.IsNumeric(str_sendNum);
        if (!isNumber)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("InputError"), 0.5f);
            return;
        }
        int sendNum = int.Parse(str_sendNum);
        if (sendNum > GetRedPackageValue())
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("GoBeyond"), 0.5f);
            return;
        }

        if (sendNum <= 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("RedPacket_Num_Error"), 0.5f);
            return;
        }

        string messageInfo = this.mInput_Message_RedPacket.value.Trim();
        if (string.IsNullOrEmpty(messageInfo))
        {
            messageInfo = TextManager.GetTextByKey("Have_Thriving_And_Prospenrous_New_Year");
        }

        if (mCurrentSelectFriendGrid == null)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Click_Left_Friend"), 0.5f);
            return;
        }

        if (messageInfo.Length > 9)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Left_Message_Len_No_Over"), 0.5f);
            return;
        }
        int messageID = CommonManager.GetMessageUniqueID();

        // An offline friend (status 0) gets a direct transfer request with the amount converted by
        // GoldRateCToS. An online friend gets a chat message with type code 3, shown in the
        // conversation as a red-packet bubble.
        if (mCurrentSelectFriendGrid.mUserInfo.m_ucOnlineStatus == 0) //用户不在线不显示加载中
        {
            Action<string> act_b = delegate(string psd)
            {
                NetController.Instance.ReqTransferMoneyToOther(TSingleton<User>.Instance.UserInfo.uiUserID
                    , mCurrentSelectFriendGrid.mUserInfo.m_unUIN
                    , CommonManager.DateTimeToStamp()
                    , ConfigInfo.RedPackageTranslateFrom
                    , psd
                    , CommonManager.GoldRateCToS(sendNum)
                    , 4
                    , messageID);
            };

            // The send runs right away only when both bank password checks pass, and it uses the
            // stored bank password. Each check is given the same action.
            if (TSingleton<UIManager>.Instance.IsBankSetPassword(act_b) && TSingleton<UIManager>.Instance.IsBankHavePassword(act_b))
            {
                string psd = TSingleton<User>.Instance.BankPsd;
                act_b(psd);
            }
        }
        else //红包接口
        {
            Action<string> act_a = delegate(string psd)
            {
                TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("SendPic"), 2, TextManager.GetTextByKey("SendFail"));
                int mUin = mCurrentSelectFriendGrid.mUserInfo.m_unUIN;
                string Split = "_";
                string Split2 = "&/&";
                // The payload joins the amount, the sender's nickname and the message with "_".
                // Any "_" inside the two texts becomes "&/&", so the separators stay distinct: 100
                // from "a_b" with "hi" becomes "100_a&/&b_hi".
                string JS = sendNum + Split + TSingleton<User>.Instance.UserInfo.szNickName.Replace(Split, Split2) + Split + messageInfo.Replace(Split, Split2);//参数设置
                Debug.Log("红包消息:" + JS);
                byte[] content = CommonManager.StringToByteArray(JS);
                ChatMsg chatMsg = ChatController.Instance.ReqSendChatMessage(3//JS
                  , TSingleton<User>.Instance.UserInfo.uiUserID, 0, mUin, content, messageID);

                ChartContent chat = new ChartContent();
                chat.PackID = messageID;
                chat.GoldNum = sendNum;
                chat.nickName = mCurrentSelectFriendGrid.mUserInfo.m_szNickName;
                chat.FriendMsg = messageInfo;
                chat.Uin = mUin;
                chat.mMessageType = _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO;
                chat.mParam = psd;

                // The form closes before the bubble is added, which brings the friend part back
                // into view.
                Close_RedPacket(null);

                ShowTalkMessage(chat, true, chatMsg);
                ChatController.Instance.SendData(chatMsg);
            };

            if (TSingleton<UIManager>.Instance.IsBankSetPassword(act_a) && TSingleton<UIManager>.Instance.IsBankHavePassword(act_a))
            {
                string psd = TSingleton<User>.Instance.BankPsd;
                act_a(psd);
            }
        }
    }
    
    /// <summary>
    /// Runs on each change of the amount and previews the split: with a balance of 500 and input
    /// 120 it shows 380 left and 120 given. Empty input resets the preview, and non-numeric input
    /// leaves it unchanged. An amount above the balance clears the input with a notice.
    /// </summary>
    public void InputMoneyDone()
    {
        string str_ValueIn = this.mInput_Money_RedPacket.value.Trim();
        if (string.IsNullOrEmpty(str_ValueIn))
        {
            mLab_RemainGold.text = GetRedPackageValue().ToString();
            mLab_GiveGold.text = "0";
            return;
        }

        bool isNumber = CommonManager.IsNumeric(str_ValueIn);
        if (!isNumber)
        {
            return;
        }

        long lo_ValueIn = long.Parse(str_ValueIn);
        if (lo_ValueIn > this.GetRedPackageValue())
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("GoBeyond"),0.5f);
            mInput_Money_RedPacket.value = string.Empty;
            mLab_RemainGold.text = GetRedPackageValue().ToString();
            mLab_GiveGold.text = "0";
            return;
        }
        mLab_RemainGold.text = (GetRedPackageValue() - lo_ValueIn).ToString();
        this.mLab_GiveGold.text = lo_ValueIn + string.Empty;
    }

    #region ->发送图片
    private void albumChooserCancelledEvent()
    {
        Debug.Log("albumChooserCancelledEvent");
    }

    /// <summary>
    /// Coroutine that loads a local image through a file URL, waits for the load, scales the
    /// texture to 450 by 800 and passes it to albumChooserSucceededEvent.
    /// </summary>
    public IEnumerator LoadAlbumPhoto(string path)
    {
        Debug.Log("读取图片资源");
        string mpath = "file://" + path;
        WWW www = new WWW(mpath);
        yield return www;
        Texture2D texture2d = www.texture;
        albumChooserSucceededEvent(path, CommonManager.ScaleTexture(texture2d, 450, 800));
    }

    /// <summary>
    /// Sends a picture to the selected online friend. It encodes JPEG at quality 25, sends with
    /// type code 2 and shows an own picture bubble. A null texture, no selection or an offline
    /// friend each stop it with a notice.
    /// </summary>
    private void albumChooserSucceededEvent(string imagePath, Texture2D tex)
    {
        Debug.Log("albumChooserSucceededEvent: " + imagePath);
        if (tex == null)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Cant_GetYouPhoneCameraPermission"), 0.5f);
            return;
        }
        if (mCurrentSelectFriendGrid == null)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Click_Left_Friend"), 0.5f);
            return;
        }
        if (mCurrentSelectFriendGrid.mUserInfo.m_ucOnlineStatus == 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("FriendOffLine"), 0.5f);
            return;
        }

        int messageID = CommonManager.GetMessageUniqueID();

        byte[] content = tex.EncodeToJPG(25);
        int mUin = mCurrentSelectFriendGrid.mUserInfo.m_unUIN;


        Debug.LogError("图片总长度："  + content.Length);
        ChatMsg chatMsg = ChatController.Instance.ReqSendChatMessage(2, TSingleton<User>.Instance.UserInfo.uiUserID, 0, mUin, content, messageID);

        ChartContent chat = new ChartContent();
        chat.PackID = messageID;
        chat.mMessageType = _talk_content_type_e.E_TALK_CONTENT_TYPE_FILE;
        chat.mTex2D = tex;
        chat.Uin = mUin;

        ShowTalkMessage(chat, true, chatMsg);
        ChatController.Instance.SendData(chatMsg);
    }

    private void photoChooserCancelledEvent()
    {
        Debug.Log("photoChooserCancelledEvent");
    }

    private void photoChooserSucceededEvent(string imagePath, Texture2D tex)
    {
        Debug.Log("photoChooserSucceededEvent: " + imagePath);

    }

    /// <summary>
    /// GZip-compresses a byte array in memory. The compressor must be disposed before ToArray so
    /// that its last block reaches the output.
    /// </summary>
    private static byte[] zip(byte[] data)
    {
        MemoryStream input = new MemoryStream(data);
        MemoryStream output = new MemoryStream();
        using (GZipStream compressor = new GZipStream(output, CompressionMode.Compress))
        {
            input.WriteTo(compressor);
        }
        byte[] readAsBytes = output.ToArray();
        return readAsBytes;
    }

    #endregion

    /// <summary>
    /// Balance used for red packets: the carried money when RedPackageTranslateFrom is 2, and the
    /// bank balance otherwise.
    /// </summary>
    private long GetRedPackageValue()
    {
        long value = 0;
        if (ConfigInfo.RedPackageTranslateFrom == 2)
        {
            value = TSingleton<User>.Instance.UserInfo.iMoney;
        }
        else
        {
            value = TSingleton<User>.Instance.UserInfo.iBank;
        }
        return value;
    }

    #endregion
    //主Panel
    #region -> FriendPanel

    #region ->聊天UI
    private void SetInputStye(int style = 1)//1 使用文字输入，2 使用语音输入(按住说话)
    {
        // Any style other than 1 means voice. Whichever control is shown gets a widget collider so
        // it can receive touches.
        bool isUseMessage = style == 1 ? true : false;
        mGO_Button_InputStyle.SetActive(!isUseMessage);
        mInput_Message.gameObject.SetActive(isUseMessage);
        mGO_Button_AudioStyle.SetActive(isUseMessage);
        mGO_Button_PressTalk.SetActive(!isUseMessage);
        if (mGO_Button_PressTalk.activeSelf)
        {
            NGUITools.AddWidgetCollider(mGO_Button_PressTalk.gameObject, true);
        }
        if (mInput_Message.gameObject.activeSelf)
        {
            NGUITools.AddWidgetCollider(mInput_Message.gameObject, true);
        }
    }

    /// <summary>
    /// Sets a panel's clip height to min when isOpen and to max otherwise, and moves the clip
    /// offset by half the difference so the top edge stays put: 420 and 350 give a height of 350
    /// with the offset raised by 35. The scrollbar is detached during the change and then
    /// reattached with its old value, its foreground sized 4 by the new height with a top pivot.
    /// </summary>
    private void SetPanelClip(UIPanel panel, float min, float max, bool isOpen)
    {
        float value = 1;
        UIScrollView scroll = panel.GetComponent<UIScrollView>();
        UIProgressBar bar = null;
        if (null != scroll.verticalScrollBar)
        {
            bar = scroll.verticalScrollBar;
            value = bar.value;
            scroll.verticalScrollBar = null;
        }

        Vector2 baseClipOffset = panel.clipOffset;
        Vector4 baseClipRegion = panel.baseClipRegion;
        float disY = Mathf.Abs(max - min) / 2;

        float y = isOpen ? min : max;
        disY = isOpen ? disY : -disY;
        panel.clipOffset = new Vector2(baseClipOffset.x, baseClipOffset.y + disY);
        panel.baseClipRegion = new Vector4(baseClipRegion.x, baseClipRegion.y, baseClipRegion.z, y);

        if (bar != null)
        {
            scroll.verticalScrollBar = bar;
            scroll.verticalScrollBar.foregroundWidget.pivot = UIWidget.Pivot.Top;
            scroll.verticalScrollBar.foregroundWidget.SetDimensions(4, (int)y);
            scroll.verticalScrollBar.value = value;
        }
    }

    /// <summary>
    /// Mirror of SetPanelClip: isOpen gives the max height with the offset raised by half the
    /// difference, which keeps the bottom edge in place, and the bar's foreground is pivoted at the
    /// bottom.
    /// </summary>
    private void SetPanelClip2(UIPanel panel, float min, float max, bool isOpen)
    {
        float value = 1;
        UIScrollView scroll = panel.GetComponent<UIScrollView>();
        UIProgressBar bar = null;
        if (null != scroll.verticalScrollBar)
        {
            bar = scroll.verticalScrollBar;
            value = bar.value;
            scroll.verticalScrollBar = null;
        }

        Vector2 baseClipOffset = panel.clipOffset;
        Vector4 baseClipRegion = panel.baseClipRegion;
        float disY = Mathf.Abs(max - min) / 2;

        float y = isOpen ? max : min;
        disY = isOpen ? disY : -disY;
        panel.clipOffset = new Vector2(baseClipOffset.x, baseClipOffset.y + disY);
        panel.baseClipRegion = new Vector4(baseClipRegion.x, baseClipRegion.y, baseClipRegion.z, y);

        if (bar != null)
        {
            scroll.verticalScrollBar = bar;
            scroll.verticalScrollBar.foregroundWidget.pivot = UIWidget.Pivot.Bottom;
            scroll.verticalScrollBar.foregroundWidget.SetDimensions(4, (int)y);
            scroll.verticalScrollBar.value = value;
        }
    }


    protected float mChatLeftParentOpen = -238f;
    protected float mChatLeftParentClose = -213f;

    /// <summary>
    /// Polls the contact search text each frame; that input has no change handler attached.
    /// </summary>
    void Update()
    {
        ContactSuperSearch();
    }

    private void FriendListPlayAni(bool isOpen)
    {
    }
    #endregion

    #region ->提示框
    /// <summary>
    /// 是否显示跳转加好友提示框
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowNormalPopup(bool isShow, ShowBoxData data = null)
    {
        if (mTipsPart.gameObject.activeSelf != isShow)
        {
            mTipsPart.gameObject.SetActive(isShow);
        }

        // Data is applied only when showing; hiding leaves the old content in place.
        if (isShow && data != null)
        {
            NormalPopup normalPopup = mTipsPart.GetComponent<NormalPopup>();
            normalPopup.SetPanelData(data);
        }
    }

    #endregion

    #region ->Button OnEvent
    void Button_Close(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
    }

    /// <summary>
    /// Highlights the chosen tab and shows only its part. On the request page it also clears any
    /// shown search result with no extra sound. It then refreshes the chat tab red point and leaves
    /// contact select mode instantly.
    /// </summary>
    void PageChange(GameObject go)
    {
        if (mPlaySound)
        {
            SoundManager.Instance.PlaySound("ButtonClick");
        }
        mPlaySound = true;

        this.SetPageButtonHighLight(mCurrentSelectPage, false);
        this.mCurrentSelectPage = go;
        this.SetPageButtonHighLight(mCurrentSelectPage, true);

        if (go == this.mGo_ButtonChat)
        {
            mGO_ChatPart.SetActive(true);
            mGO_ContactPart.SetActive(false);
            mGO_FriendRequestPart.SetActive(false);
        }
        else if (go == this.mGO_ButtonContact)
        {
            mGO_ChatPart.SetActive(false);
            mGO_ContactPart.SetActive(true);
            mGO_FriendRequestPart.SetActive(false);
        }
        else if (go == this.mGO_ButtonFriendRequestPart)
        {
            mGO_ChatPart.SetActive(false);
            mGO_ContactPart.SetActive(false);
            mGO_FriendRequestPart.SetActive(true);
            if (this.mPanel_SearchFriendPanel.gameObject.activeSelf)
            {
                mPlaySound = false;
                Button_ClearFriendSearch(mGO_ClearFriendSearch);
            }
        }

        FriendChatPageMessageCount();

        if (mIsOpenFriendContract)
        {
            ContactFriendToggle(false, true);
        }
    }

    /// <summary>
    /// The highlighted state shows the background fully opaque and tints the icon; the plain state
    /// makes the background transparent and the icon white. A null button is ignored, which covers
    /// the first PageChange, when no tab is selected yet.
    /// </summary>
    protected virtual void SetPageButtonHighLight(GameObject go, bool isHigh)
    {
        if (null != go)
        {
            UISprite back = go.transform.FindChild("Background").GetComponent<UISprite>();
            UISprite icon = go.transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
            back.color = isHigh ? new Color(1, 1, 1, 1) : new Color(1, 1, 1, 0);
            icon.color = isHigh ? new Color(234f / 255, 181f / 255, 251f / 255) : new Color(1, 1, 1);
        }
    }

    void Button_FriendListAni(GameObject go)
    {
    }

    void Button_ChangeAudioInput(GameObject go)
    {
        Debug.Log("切换声音输入按钮");
        SoundManager.Instance.PlaySound("ButtonClick");
        SetInputStye(2);
    }

    void Button_ChangeMessageInput(GameObject go)
    {
        Debug.Log("切换文字输入按钮");
        SoundManager.Instance.PlaySound("ButtonClick");
        SetInputStye(1);
    }

    /// <summary>
    /// Toggles the function list open or closed.
    /// </summary>
    void Button_Plus(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        if (mIsOpenFunc)
        {
            OpenFuncAnimation(false);
        }
        else
        {
            OpenFuncAnimation(true);
        }
    }


    /// <summary>
    /// Pressing starts voice capture after a 0.15 second delay, and releasing stops it and sends.
    /// Both need a selected online friend; otherwise the audio panel hides and a notice shows. On
    /// release nothing is sent if the slide went up more than 20, recording never started, no clip
    /// came back or no bytes were produced.
    /// </summary>
    void Button_PressTalkPress(GameObject go, bool isPress)
    {
        if (mCurrentSelectFriendGrid == null)
        {
            if (mPanel_Audio.gameObject.activeSelf)
            {
                mPanel_Audio.gameObject.SetActive(false);
            }
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Click_Left_Friend"), 0.5f);
            return;
        }
        if (mCurrentSelectFriendGrid.mUserInfo.m_ucOnlineStatus == 0) //用户不在线不显示加载中
        {
            if (mPanel_Audio.gameObject.activeSelf)
            {
                mPanel_Audio.gameObject.SetActive(false);
            }
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("FriendOffLine"), 0.5f);
            return;
        }

        if (isPress)
        {
            // On the first press with no stored flag and a true permission check, the code only
            // asks for the permission and stores the flag. Later presses with a true check show a
            // notice instead. Recording goes ahead only when the check returns false.
            string isFrist = PlayerPrefs.GetString("isFirstPermission");
            bool isHasTheAudioPermission = JavaManager.Instance.RecodeIsPermission();
            Debug.Log("语音返回 == " + isHasTheAudioPermission);
            if (string.IsNullOrEmpty(isFrist) && isHasTheAudioPermission)
            {
                JavaManager.Instance.GetAudioPermission();
                PlayerPrefs.SetString("isFirstPermission", "xxxxx");
                return;
            }
            if (isHasTheAudioPermission)
            {
                TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
                {
                    title = TextManager.GetTextByKey("Prompt"),
                    message = TextManager.GetTextByKey("OpenAudioPermission"),
                    buttonYesName = TextManager.GetTextByKey("Sure"),
                    actionYes = () => { }
                });
                return;
            }

            mPanel_Audio.gameObject.SetActive(true);
            mVec_PressTalk = Vector2.zero;
            SoundManager.Instance.PauseBGMusic();
            UIVoiceGrid moveItem = mPanel_Audio.transform.FindChild("UI_AudioGrid").GetComponent<UIVoiceGrid>();
            moveItem.PlayAnimation();

            mIsRecordAudio = false;
            TSingleton<CoroutineMgr>.Instance.StartCoroutine(WaitStartRecord(0.15f));
        }
        else
        {
            // Changing the ID makes a WaitStartRecord still pending from this press give up.
            ++mPressTalkID;
            AudioClip clip = MicroPhoneInput.getInstance().StopRecord();//获取语音内容
            SoundManager.Instance.ResumeBGMusic();

            UIVoiceGrid moveItem = mPanel_Audio.transform.FindChild("UI_AudioGrid").GetComponent<UIVoiceGrid>();
            moveItem.EndAnimation();
            mPanel_Audio.gameObject.SetActive(false);

            Debug.LogError("向上滑动范围 " + mVec_PressTalk.y);
            //录音上滑中断录音
            if (mVec_PressTalk.y > 20)
            {
                return;
            }

            if ((!mIsRecordAudio) || (null == clip))
            {
                return;
            }
            byte[] contetByte = MicroPhoneInput.getInstance().ChangeClipToByte();
            if (contetByte == null || contetByte.Length < 0.5f)
            {
                return;
            }
            Debug.Log("语音总长度：" + contetByte.Length);
            int packID = CommonManager.GetMessageUniqueID();

            int mUin = mCurrentSelectFriendGrid.mUserInfo.m_unUIN;
            ChatMsg chatMsg = ChatController.Instance.ReqSendChatMessage(1//"音频消息"
                , TSingleton<User>.Instance.UserInfo.uiUserID, 0, mUin, contetByte, packID);

            ChartContent chat = new ChartContent();
            chat.PackID = packID;
            chat.mClip = clip;
            chat.mMessageType = _talk_content_type_e.E_TALK_CONTENT_TYPE_AUDIO;
            chat.Uin = mUin;

            ShowTalkMessage(chat, true, chatMsg);
            ChatController.Instance.SendData(chatMsg);
        }
    }

    /// <summary>
    /// Starts the microphone after the delay only if no release came in between, which it tells by
    /// comparing the press ID it captured. So a tap shorter than 0.15 seconds never records, and
    /// mIsRecordAudio stays false.
    /// </summary>
    System.Collections.IEnumerator WaitStartRecord(float time)
    {
        int pressID = mPressTalkID;
        yield return new WaitForSeconds(time);
        if (pressID != mPressTalkID)
        {
            yield break;
        }
        mIsRecordAudio = true;
        MicroPhoneInput.getInstance().StartRecord();
    }


    /// <summary>
    /// Sums drag deltas so the release can measure the total upward slide.
    /// </summary>
    void Button_DragTalkPress(GameObject go, Vector2 delta)
    {
        mVec_PressTalk += delta;
    }

    /// <summary>
    /// Sends the trimmed input as a text message with type code 0 to the selected online friend,
    /// adds the own bubble and clears the input. Input made only of whitespace is ignored without a
    /// notice.
    /// </summary>
    protected virtual void Button_Send(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        if (mCurrentSelectFriendGrid == null)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Click_Left_Friend"), 0.5f);
            return;
        }

        string message = mInput_Message.value;
        message = message.Trim();
        if (string.IsNullOrEmpty(message))
        {
            Debug.Log("输入框为空");
            return;
        }

        if (mCurrentSelectFriendGrid.mUserInfo.m_ucOnlineStatus == 0) //用户不在线不显示加载中
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("FriendOffLine"), 0.5f);
            return;
        }

        int messageID = CommonManager.GetMessageUniqueID();

        byte[] content = CommonManager.StringToByteArray(message);

        int mUin = mCurrentSelectFriendGrid.mUserInfo.m_unUIN;
        ChatMsg chatMsg = ChatController.Instance.ReqSendChatMessage(0
            , TSingleton<User>.Instance.UserInfo.uiUserID, 0, mUin, content, messageID);

        ChartContent chat = new ChartContent();
        chat.PackID = messageID;
        chat.mMessageType = _talk_content_type_e.E_TALK_CONTENT_TYPE_TEXT;
        chat.mText = message;
        chat.Uin = mUin;

        ShowTalkMessage(chat, true, chatMsg);
        ChatController.Instance.SendData(chatMsg);

        mInput_Message.value = string.Empty;
    }

    /// <summary>
    /// Moves the highlight to the clicked row and shows its friend's display name and conversation.
    /// It also hides the overlay, clears that friend's unread count and the input, and scrolls the
    /// conversation to its newest bubble.
    /// </summary>
    void Button_ChatFriendSelect(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        UIFriendGrid grid = go.GetComponent<UIFriendGrid>();

        if (mCurrentSelectFriendGrid != null)
        {
            mCurrentSelectFriendGrid.SetHighLight(false);
        }
        mCurrentSelectFriendGrid = grid;
        mCurrentSelectFriendGrid.SetHighLight(true);
        if (mCurrentSelectFriendGrid.mUserInfo != null)
        {
            mLabel_Title.text = GlobleConst.GetUserNickNameUnique(mCurrentSelectFriendGrid.mUserInfo.m_szNickName);
        }


        mGO_BGHideInput.gameObject.SetActive(false);

        ShowClickChatContent(grid.mUserInfo.m_unUIN);
        Reduce_ShowRedNote((grid.mUserInfo.m_unUIN));
        mInput_Message.value = string.Empty;
        ChatRecordUpdatePoition(mCurrentSelectFriendGrid.mUserInfo.m_unUIN);
    }

    /// <summary>
    /// 清理搜索
    /// </summary>
    /// <param name="go"></param>
    void Button_SearchClear(GameObject go)
    {
        if (mPlaySound)
        {
            SoundManager.Instance.PlaySound("ButtonClick");
        }
        mPlaySound = true;

        Debug.Log("清空搜索");
        // Emptying the text also makes the next Update see a changed key and call this method
        // again, with no sound.
        mInput_Seach.value = string.Empty;

        ClearContactSearchList();
        ResortContactList();
    }

    /// <summary>
    /// Collects the checked contacts and asks the server to delete them. This method removes no
    /// rows itself. No selection, or 100 or more selected, is refused with a notice.
    /// </summary>
    void Button_DeleteFriendOperation(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        List<int> list = new List<int>();
        foreach (int item in mContractDic.Keys)
        {
            if (mContractDic[item].IsSelect)
            {
                list.Add(mContractDic[item].mTUserInfo.m_unUIN);
            }
        }
        if (list.Count == 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Pls_Select_Delete_Friends"), 0.5f);
            return;
        }

        if (list.Count >= 100)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Delete_Friend_Count_No_Over"), 0.5f);
            return;
        }

        var userIdList = list.ToArray();
        NetController.Instance.ReqDeleteFriend(TSingleton<User>.Instance.UserInfo.uiUserID, userIdList.Length, userIdList);
    }

    public void Button_CancelFriendOperation(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        ContactFriendToggle(false);
    }

    /// <summary>
    /// 好友在线离线排序方式
    /// </summary>
    /// <param name="go"></param>
    void Button_SortContract(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // Cycles the show style 1 → 2 → 3 → 1 and re-lays out the list for the new style.
        int tmp = 1;
        if (this.mContractShowStyle == 1)
        {
            tmp = 2;
        }
        else if (this.mContractShowStyle == 2)
        {
            tmp = 3;
        }
        else if (this.mContractShowStyle == 3)
        {
            tmp = 1;
        }

        mContractShowStyle = tmp;
        ResortContactList();
    }


    /// <summary>
    /// Clears the search box and the results, resets paging and shows the request list again.
    /// </summary>
    void Button_ClearFriendSearch(GameObject go)
    {
        if (mPlaySound)
        {
            SoundManager.Instance.PlaySound("ButtonClick");
        }
        mPlaySound = true;
        mInput_FriendSearch.value = string.Empty;
        FriendRequestShow(true);
        SearchFriendInit();
        ClearFriendSearchList();
    }

    /// <summary>
    /// A key that parses as int searches with condition 0, anything else with condition 1. Earlier
    /// results and paging reset, then page 1 is requested and the page index moves on to 2.
    /// </summary>
    void Button_FriendSearch(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        string SearchFriendKey = mInput_FriendSearch.value;
        if (string.IsNullOrEmpty(SearchFriendKey))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Quary_Condition_Null"), 0.5f);
            return;
        }
        ClearFriendSearchList();
        SearchFriendInit();
        mSearchFriendKey = SearchFriendKey;
        int UinIndex = 0;
        if (int.TryParse(SearchFriendKey, out UinIndex))
        {
            mSearchConditionIndex = 0;
        }
        else
        {
            mSearchConditionIndex = 1;
        }
        NetController.Instance.ReqSearchFriend(this.mSearchConditionIndex, mSearchFriendKey, this.mSearchIndex++, mSeachFriendCount);
    }

    /// <summary>
    /// Emptying the search box while the request page is visible clears the results with no sound.
    /// </summary>
    void OnChange_FriendSearch()
    {
        if (this.mGO_FriendRequestPart.activeInHierarchy)
        {
            if (string.IsNullOrEmpty(this.mInput_FriendSearch.value))
            {
                mPlaySound = false;
                Button_ClearFriendSearch(mGO_ClearFriendSearch);
            }
        }
    }

    #endregion

    #region ->功能Button

    /// <summary>
    /// Swaps the friend part for the red-packet form. A friend must be selected, but unlike the
    /// other actions it need not be online, because offline friends get a direct transfer.
    /// </summary>
    void Button_RedPacket()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        if (mCurrentSelectFriendGrid == null)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Click_Left_Friend"), 0.5f);
            return;
        }
        mFriendPart.gameObject.SetActive(false);
        mRedPacket.gameObject.SetActive(true);
        InitRedPacket();
    }

    /// <summary>
    /// Needs a selected online friend and closes the function list first. A true storage permission
    /// check leads to a first-time permission request, or later to a notice. Only a false check
    /// opens the album picker.
    /// </summary>
    void Button_Picture()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        if (mCurrentSelectFriendGrid == null)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Click_Left_Friend"), 0.5f);
            return;
        }
        if (mCurrentSelectFriendGrid.mUserInfo.m_ucOnlineStatus == 0) //用户不在线不显示加载中
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("User_NoOnline_No_Picture"), 0.5f);
            return;
        }

        if (mIsOpenFunc)
        {
            OpenFuncAnimation(false);
        }

        bool isHavePermission = JavaManager.Instance.StorageIsPermission();
        if (isHavePermission)
        {
            string isFrist = PlayerPrefs.GetString("storagePermission");
            if (string.IsNullOrEmpty(isFrist))
            {
                PlayerPrefs.SetString("storagePermission", "xxxxx");
                JavaManager.Instance.GetStoragePermission();
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
                {
                    title = TextManager.GetTextByKey("Prompt"),
                    message = TextManager.GetTextByKey("OpenRecodePermission"),
                    buttonYesName = TextManager.GetTextByKey("Sure"),
                    actionYes = () => { }
                });
            }
            return;
        }

        JavaManager.Instance.GetImageFromAlum();
    }

    /// <summary>
    /// Asks the server to track the selected online friend. It is refused while in the game scene.
    /// </summary>
    void Button_Track()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        if (mCurrentSelectFriendGrid == null)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Click_Left_Friend"), 0.5f);
            return;
        }

        if (mCurrentSelectFriendGrid.mUserInfo.m_ucOnlineStatus == 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("User_NoOnline"), 0.5f);
            return;
        }

        if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Being_Game_No_Track"),0.5f);
            return;
        }

        NetController.Instance.ReqTrackFriend(mCurrentSelectFriendGrid.mUserInfo.m_unUIN);
    }

    void Button_Expression()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        ShowExpressionsOption(true);
    }

    void Button_Phrase(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        ShowQuickPharseOption(true);
    }
    #endregion

    #endregion

    #region ->Language

    /// <summary>
    /// Rewrites every fixed label from the text table. The two search inputs get their prompt text
    /// through their labels.
    /// </summary>
    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();

        mGo_ButtonChat.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Chat");
        mGO_ButtonContact.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Contract");
        mGO_ButtonFriendRequestPart.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("FriendRequest");
        mLabel_TipChooseFriend.text = TextManager.GetTextByKey("Pls_Select_Left_Friend_Chat");

        mLabel_PressTalkLabel.text = TextManager.GetTextByKey("Press_Talk");
        mGO_Button_Send.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Send");
        mInput_Seach.label.text = TextManager.GetTextByKey("Pls_Input_NickName_Or_ID");
        mGO_DeleteOperation_Contract.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Delete");
        mGO_CancelOperation_Contact.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Cancel");
        mLabel_FriendRequestTitle.text = TextManager.GetTextByKey("FriendRequest");
        mInput_FriendSearch.label.text = TextManager.GetTextByKey("Pls_Input_NickName_Or_ID");
        mGO_FriendSearch.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Search");

        mLabel_RedPacketTitle.text = TextManager.GetTextByKey("Send_RedPacket");
        mLabel_RedPacketMoneyName.text = TextManager.GetTextByKey("Game_Money");
        mLabel_RedPacketMessageName.text = TextManager.GetTextByKey("Left_Message");
        mLabel_RedPacketLeft.text = TextManager.GetTextByKey("Surplus");

        mBtn_Send.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Take_Money_In_RedPacket");
    }
    #endregion

    #region ->动画控制
    /// <summary>
    /// The callback replaces any earlier one on the content tween, so only the most recent in or
    /// out callback runs.
    /// </summary>
    public override void AniIn(EventDelegate.Callback callBack)
    {
        EventDelegate.Set(mContent.onFinished, callBack);
        mContent.PlayForward();
    }

    public override void AniOut(EventDelegate.Callback callBack)
    {
        EventDelegate.Set(mContent.onFinished, callBack);
        mContent.PlayReverse();
    }
    #endregion

    #region ->红包数据

    /// <summary>
    /// Red-packet chat contents keyed by message ID. Adding an ID that already exists keeps the
    /// first entry.
    /// </summary>
    private Dictionary<int, ChartContent> mRedPacketMsgDic = new Dictionary<int, ChartContent>();

    public void AddRedPacketByID(ChartContent mChatContent)
    {
        if (mChatContent == null)
        {
            return;
        }
        if (!mRedPacketMsgDic.ContainsKey(mChatContent.PackID))
        {
            mRedPacketMsgDic.Add(mChatContent.PackID, mChatContent);
        }

    }

    public void RemoveRedPacketByID(int msgID)
    {
        if (mRedPacketMsgDic.ContainsKey(msgID))
        {
            mRedPacketMsgDic.Remove(msgID);
        }
    }

    public bool IsExistRedPacketByID(int msgID)
    {
        return mRedPacketMsgDic.ContainsKey(msgID);
    }

    public ChartContent GetRedPacketByID(int msgID)
    {
        if (mRedPacketMsgDic.ContainsKey(msgID))
        {
            return mRedPacketMsgDic[msgID];
        }
        else
        {
            return null;
        }
    }
    #endregion

    #region ->聊天工具栏

    #region ->状态数据
    /// <summary>
    /// Per-friend chat bubble objects in display order, keyed by user ID. CreateNewMessage adds an
    /// entry together with the friend's conversation panel, and ClearUserChatInfo removes both.
    /// </summary>
    public Dictionary<int, List<GameObject>> mDic_Chat = new Dictionary<int, List<GameObject>>();
    /// <summary>
    /// Per-friend conversation panel cloned from the template, keyed by user ID.
    /// ShowClickChatContent keeps only the open friend's panel active.
    /// </summary>
    public Dictionary<int, GameObject> mDic_ChatConteng = new Dictionary<int, GameObject>();
    /// <summary>
    /// Unread message counts keyed by user ID. A missing key means zero.
    /// </summary>
    public Dictionary<int, int> mDic_MessageCount = new Dictionary<int, int>();

    /// <summary>
    /// Layout constants in the panel's local units. InitUI replaces some of the clip values with
    /// heights read from the scene.
    /// </summary>
    protected Vector3 mVec_FriendChatRedPoint = new Vector3(18, 33, 0);
    protected Vector3 mVec_FriendRequestRedPoint = new Vector3(18, 88, 0);
    protected float mChatFriendPosY = 239f;
    protected float mChatFriendStepY = 85f;
    protected float mChatFriendPosX = 45f;
    protected float mChatFuncStartX = -290f;
    protected float mChatFuncStepX = 75f;
    protected float mChatFuncStartY = 32f;
    protected float mChatClipFuncMax = 420f;
    protected float mChatClipFuncMin = 350f;
    protected float mChatContentPosY = 208f;
    protected float mContractClipOpoerationMin = 386f;
    protected float mContractClipOpoerationMax = 486f;
    protected float mFriendContractPosX = -300f;
    protected float mFriendContractPosY = 200f;
    protected float mFriendContractStepX = 300f;
    protected float mFriendContractStepY = 100f;
    protected float mFriendRequestPosY = 115f;
    protected float mFriendRequestStepY = 114f;
    protected float mFriendRequestPosX = -8f;
    protected float mFriendSearchPosY = 115f;
    protected float mFriendSearchStepY = 114f;
    protected float mFriendSearchPosX = -8f;
    protected float mFriendRequestClipMin = 400f;
    protected float mFriendRequestClipMax = 490f;
    #endregion

    /// <summary>
    /// Searches a friend's bubbles from newest to oldest for the given message ID. Returns null
    /// when the friend or the message is unknown.
    /// </summary>
    public ChatInterface GetChatContent(int uin, int messageID)
    {
        ChatInterface chat = null;
        List<GameObject> chatList = null;
        if (mDic_Chat.ContainsKey(uin))
        {
            chatList = mDic_Chat[uin];
        }
        if (chatList == null)
        {
            return chat;
        }
        ChatInterface item = null;
        for (int i = chatList.Count - 1; i >= 0; --i)
        {
            item = chatList[i].GetComponent<ChatInterface>();
            if (null != item && item.mChartContent != null && item.mChartContent.PackID == messageID)
            {
                chat = item;
                break;
            }
        }
        return chat;
    }

    /// <summary>
    /// Destroys a friend's conversation panel and bubbles and clears their unread count. Parts the
    /// user does not have are simply skipped.
    /// </summary>
    public void ClearUserChatInfo(int uin)
    {
        if (mDic_ChatConteng.ContainsKey(uin))
        {
            UnityEngine.Object.Destroy(mDic_ChatConteng[uin]);
            mDic_ChatConteng.Remove(uin);
        } 
        Reduce_ShowRedNote(uin);

        if (mDic_Chat.ContainsKey(uin))
        {
            List<GameObject> objList = mDic_Chat[uin];
            if (objList != null)
            {
                for (int i = 0; i < objList.Count; ++i)
                {
                    UnityEngine.Object.Destroy(objList[i]);
                }
                objList.Clear();
            }
            mDic_Chat.Remove(uin);
        }
    }

    /// <summary>
    /// Routes a send result by message type. Red-packet and bomb success or failure mark the
    /// matching bubble; the begin types are ignored; any other type sets the sending state on the
    /// matching own bubble. When isSendingState is true, a friend cached as offline is marked
    /// online first.
    /// </summary>
    public void isSendSucess(ChatMsg msg, bool isSendingState = false)
    {
        int uin = msg.m_unDstInfo;
        int packID = msg.m_unPackID;

        if (isSendingState)
        {
            TUserInfo userInfo = TSingleton<User>.Instance.GetTUserInfoByID(uin);
            if (userInfo != null && userInfo.m_ucOnlineStatus == (byte)FriendState.Off)
            {
                UpdateFriendState(uin, (byte)FriendState.On);
            }
        }

        _talk_content_type_e messageType = (_talk_content_type_e)msg.m_unMsgType;

        if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO_Success
            || messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB_Success)
        {
            ChatInterface item = GetChatContent(uin, packID);
            if (null != item)
            {
                item.SendMessageReResult(true);
            }
        }
        else if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO_Fail
            || messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB_Fail)
        {
            ChatInterface item = GetChatContent(uin, packID);
            if (null != item)
            {
                item.SendMessageReResult(false);
            }
        }
        else if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO_Begin
            || messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB_Begin)
        {

        }
        else
        {
            List<GameObject> chatList = null;
            if (mDic_Chat.ContainsKey(uin))
            {
                chatList = mDic_Chat[uin];
            }
            if (chatList == null)
            {
                return;
            }
            ChatInterface_S item = null;
            for (int i = chatList.Count - 1; i >= 0; --i)
            {
                item = chatList[i].GetComponent<ChatInterface_S>();
                if (null != item && item.mChartContent != null && item.mChartContent.PackID == packID)
                {
                    item.SendIngResult(isSendingState);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Adds one message to a friend's conversation. It checks the friend, marks them online if the
    /// message is incoming, creates the conversation on first contact, counts it as unread, builds
    /// the bubble for its type and side, stacks it under the previous bubble and scrolls to it.
    /// Auto-reply then runs.
    /// </summary>
    public void ShowTalkMessage(ChartContent Mconteng, bool isSelf, ChatMsg chatMsg = null)
    {
        //发送给自己 isSelf == true;
        int mFriendUin = Mconteng.Uin;
        _talk_content_type_e messageType = Mconteng.mMessageType;
        Debuger.LogTip("messageType=" + messageType);

        TUserInfo userInfo = TSingleton<User>.Instance.GetTUserInfoByID(mFriendUin);
        // A message involving a user missing from the cached friend list removes that user
        // everywhere and shows a notice instead of a bubble.
        if (null == userInfo)
        {
            DeleteFriendOperation(mFriendUin);
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Friend_No_Exist"), 0.5f);
            return;
        }

        // An incoming message marks an offline friend online.
        if (!isSelf && userInfo != null && userInfo.m_ucOnlineStatus == (byte)FriendState.Off)
        {
            UpdateFriendState(mFriendUin, (byte)FriendState.On);
        }

        //replaceaotu
        if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_ReplyAuto)
        {
            // Auto-reply messages are drawn as plain text bubbles.
            messageType = _talk_content_type_e.E_TALK_CONTENT_TYPE_TEXT;
        }

        // Red-packet and bomb status types draw no bubble.
        if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO_Begin
               || messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO_Fail
               || messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO_Success)
        {
            return;
        }

        if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB_Begin
           || messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB_Fail
           || messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB_Success)
        {
            return;
        }

        // The first message with this friend creates their conversation and inserts their chat row
        // at the top. The new row is selected only when it is the only row.
        if (!mDic_ChatConteng.ContainsKey(mFriendUin))
        {
            this.CreateNewMessage(mFriendUin);
            TUserInfo[] userlist = { userInfo };
            bool isDefaultSelect = mChatFriendList.Count == 0 ? true : false;
            CreateChatFriendList(userlist, true, isDefaultSelect);
        }

        // Counted as unread unless this friend's conversation is open on screen; see
        // Add_ShowRedNote.
        Add_ShowRedNote(mFriendUin);

        GameObject Conteng = mDic_ChatConteng[mFriendUin];
        List<GameObject> FriendChatList = mDic_Chat[mFriendUin];
        if (Conteng == null || FriendChatList == null)
        {
            Debug.Log("列表为空");
            return;
        }

        Transform chatParent = null;
        // index is the bubble's position in this friend's list and is used only in its name.
        int index = FriendChatList.Count;
        if (isSelf)
        {
            chatParent = Conteng.transform.FindChild("ChatContent/Grid/Right");
            if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_TEXT)
            {
                FriendChatList.Add(SelfTextChat(Mconteng, index, chatParent, chatMsg));
            }
            else if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_AUDIO)
            {
                FriendChatList.Add(SelfVoiceChat(Mconteng, index, chatParent, chatMsg));
            }
            else if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_FILE)
            {
                FriendChatList.Add(SelfPictureChar(Mconteng, index, chatParent, chatMsg));
            }
            else if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO)
            {
                FriendChatList.Add(SelfMoneyChart(Mconteng, index, chatParent, chatMsg));
            }
            else if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB)
            {
                FriendChatList.Add(SelfBombChart(Mconteng, index, chatParent, chatMsg));
            }
        }
        else
        {
            chatParent = Conteng.transform.FindChild("ChatContent/Grid/Left");
            if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_TEXT)
            {
                FriendChatList.Add(FriendTextChat(Mconteng, index, chatParent));
            }
            else if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_AUDIO)
            {
                FriendChatList.Add(FriendVoiceChat(Mconteng, index, chatParent));
            }
            else if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_FILE)
            {
                FriendChatList.Add(FriendPictureChar(Mconteng, index, chatParent));
            }
            else if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_HONGBAO)
            {
                FriendChatList.Add(FriendMoneyChar(Mconteng, index, chatParent));
            }
            else if (messageType == _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB)
            {
                FriendChatList.Add(FriendBombChar(Mconteng, index, chatParent));
            }
        }
        // Bubbles stack downward: the first sits at mChatContentPosY (208), and each next one at
        // the previous bubble's y minus that bubble's Height, e.g. 208 - 90 = 118.
        Transform chat = FriendChatList[FriendChatList.Count - 1].transform;
        float temPos = mChatContentPosY;
        if (FriendChatList.Count == 1)
        {
        }
        else
        {
            Transform chatTmp = FriendChatList[FriendChatList.Count - 2].transform;
            temPos = chatTmp.localPosition.y;
            float height = chatTmp.GetComponent<ChatInterface>().Height;
            temPos -= height;
        }
        chat.localPosition = new Vector3(0, temPos, 0);

        ChatRecordUpdatePoition(mFriendUin);
        // Auto-reply runs after the incoming bubble is in place. The reply is shown with isSelf
        // true, so it cannot trigger another reply.
        MessageReplyAuto(Mconteng, isSelf);
    }

    /// <summary>
    /// Sends the stored auto-reply text with type code 4 when reply-auto is on, the message came
    /// from the friend and was not itself an auto-reply, and the friend has a chat row with an
    /// online status.
    /// </summary>
    private void MessageReplyAuto(ChartContent Mconteng, bool isSelf)
    {
        int mFriendUin = Mconteng.Uin;

        if (!isSelf 
            && Mconteng.mMessageType != _talk_content_type_e.E_TALK_CONTENT_TYPE_ReplyAuto
            && GameSet.IsReplyAuto)
        {
            int key = 0;

            QuickPharseData qpData = TSingleton<DataCenterMgr>.Instance.GetReplyAutoQuickPharse(out key);
            if (qpData != null)
            {
                string messageInfo = qpData.message;
                if (!string.IsNullOrEmpty(messageInfo))
                {
                    UIFriendGrid fGrid = GetFriendGridByUser(mFriendUin);
                    if (fGrid == null)
                    {
                        return;
                    }
                    if (fGrid.mUserInfo.m_ucOnlineStatus == 0) //用户不在线不显示加载中
                    {
                        return;
                    }

                    int messageID = CommonManager.GetMessageUniqueID();

                    byte[] content = CommonManager.StringToByteArray(messageInfo);

                    int mUin = mFriendUin;
                    ChatMsg chatMsg = ChatController.Instance.ReqSendChatMessage(4//message
                      , TSingleton<User>.Instance.UserInfo.uiUserID, 0, mUin, content, messageID);

                    ChartContent chat = new ChartContent();
                    chat.PackID = messageID;
                    chat.mMessageType = _talk_content_type_e.E_TALK_CONTENT_TYPE_TEXT;
                    chat.mText = messageInfo;
                    chat.Uin = mUin;

                    ShowTalkMessage(chat, true, chatMsg);
                    ChatController.Instance.SendData(chatMsg);
                }
            }
        }
    }

    /// <summary>
    /// Recalculates the bars of a friend's active conversation, then sets the value to 1 when the
    /// content overflows and 0 otherwise. If that leaves the value as it was, OnScrollBar is called
    /// so the position is still applied. Inactive conversations are skipped.
    /// </summary>
    private void ChatRecordUpdatePoition(int userID)
    {
        GameObject item = mDic_ChatConteng[userID];
        if (null == item || !item.activeSelf)
        {
            return;
        }
        UIScrollView scroll = item.transform.FindChild("ChatContent").GetComponent<UIScrollView>();
        UIProgressBar bar = scroll.verticalScrollBar;
        //未见滚动条后再看是否滚动条位置有变动(如果有变动则发送界面位置不对了。这里需要重置一下)
        if (null != bar)
        {
            float value = bar.value;
            scroll.UpdateScrollbars();

            bar.value = scroll.shouldMove ? 1 : 0;

            if (value == bar.value)
            {
                scroll.OnScrollBar();
            }

        }
    }

    /// <summary>
    /// Adds one to a friend's unread count, e.g. 2 becomes 3, shows it on their chat row and
    /// refreshes every red point. Nothing is counted while the panel shows the chat page with that
    /// friend's conversation open.
    /// </summary>
    public void Add_ShowRedNote(int Uin)
    {
        //好友聊天界面回复
        if (TSingleton<UIManager>.Instance.IsShowPanel(PanelID) && mCurrentSelectPage == mGo_ButtonChat && mCurrentSelectFriendGrid && Uin == mCurrentSelectFriendGrid.mUserInfo.m_unUIN)
        {
            return;
        }

        int messageCounnt;
        if (!mDic_MessageCount.ContainsKey(Uin))
        {
            mDic_MessageCount.Add(Uin, 1);
            messageCounnt = 1;
        }
        else
        {
            messageCounnt = mDic_MessageCount[Uin] + 1;
            mDic_MessageCount[Uin] = messageCounnt;
        }
        UIFriendGrid fGrid = GetFriendGridByUser(Uin);
        if (null != fGrid)
        {
            fGrid.SetMessageCount(messageCounnt);
        }

        RedPointMessageCount();

        if (!mIsOpenFriend)
        {
            int count = this.GetFriendNoReadMessageCount();
            ShowAniMessage(count);
        }
    }


    /// <summary>
    /// Drops a friend's unread count entirely and refreshes the red points. Friends with no count
    /// return at once, which also ends the call loop through FriendChatPageMessageCount.
    /// </summary>
    public void Reduce_ShowRedNote(int Uin)
    {
        if (!mDic_MessageCount.ContainsKey(Uin))
        {
            return;
        }

        mDic_MessageCount.Remove(Uin);
        int messageCounnt = 0;
        UIFriendGrid fGrid = GetFriendGridByUser(Uin);
        if (null != fGrid)
        {
            fGrid.SetMessageCount(messageCounnt);
        }

        if (!mIsOpenFriend)
        {
            messageCounnt = GetFriendNoReadMessageCount();
            ShowAniMessage(messageCounnt);
        }
        RedPointMessageCount();
    }

    /// <summary>
    /// Sum of every friend's unread count.
    /// </summary>
    private int GetFriendNoReadMessageCount()
    {
        int count = 0;
        foreach (var item in mDic_MessageCount)
        {
            count += item.Value;
        }
        return count;
    }

    /// <summary>
    /// Total of unread chat messages and pending requests, pushed to the game friend button, the
    /// hall panel and the chat tab. For example, 3 unread messages plus 2 requests shows 5.
    /// </summary>
    public int RedPointMessageCount()
    {
        int count = GetFriendNoReadMessageCount();
        count += FriendRequestMessageCount();

        GameObject Friend = FishGameButtonManager.Instance.Button_Friend;
        if (Friend != null)
        {
            GameFriendRedPoint(Friend.transform, true, count);
        }

        Hall_GroupPanel groupPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;
        if (null != groupPanel)
        {
            groupPanel.FriendRedPoint(true, count);
        }
        FriendChatPageMessageCount();

        return count;
    }

    /// <summary>
    /// Creates the red point under the friend button only once, on that button's layer, and draws
    /// it at depth 600. A count of 0 hides it.
    /// </summary>
    private void GameFriendRedPoint(Transform friendButton, bool isShow, int count)
    {
        if (null == friendButton)
        {
            return;
        }

        if (isShow && count == 0)
        {
            isShow = false;
        }

        Transform redPoint = friendButton.FindChild("UI_RedPointGrid");
        if (redPoint == null && isShow)
        {
            GameObject red = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.RedPoint), false, friendButton);

            redPoint = red.transform;
            red.name = "UI_RedPointGrid";
            redPoint.localPosition = new Vector3(19, 23, 0);
            NGUITools.SetLayer(red, friendButton.gameObject.layer);
        }

        if (redPoint == null)
        {
            return;
        }

        redPoint.gameObject.SetActive(isShow);
        UIRedPointGrid grid = redPoint.GetComponent<UIRedPointGrid>();
        grid.SetGridData(count);
        grid.SetDepth(600);
    }

    /// <summary>
    /// Activates only the given friend's conversation panel and deactivates all the others.
    /// </summary>
    public void ShowClickChatContent(int FriendUin)
    {
        foreach (KeyValuePair<int, GameObject> item in mDic_ChatConteng)
        {
            if (item.Key == FriendUin)
            {
                item.Value.SetActive(true);
            }
            else
            {
                item.Value.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Creates a friend's conversation panel from the template and applies the current clip state,
    /// so it matches panels that already exist. It is registered inactive, with an empty bubble
    /// list. A friend who already has a panel is left unchanged.
    /// </summary>
    public void CreateNewMessage(int mFriendUin)
    {
        //已经创建就不创建
        if (mDic_ChatConteng.ContainsKey(mFriendUin))
        {
            return;
        }

        GameObject item = UnityEngine.Object.Instantiate(mObj_ChatItem) as GameObject;
        item.transform.parent = m_ChatPanleParent.transform;
        item.transform.localPosition = new Vector3(0, 0, 0);
        item.transform.localScale = Vector3.one;
        item.transform.localRotation = Quaternion.identity;
        item.name = mFriendUin.ToString();

        // Depth + 1 matches the depth ShowPanel gives the other conversation panels.
        item.transform.FindChild("ChatContent").GetComponent<UIPanel>().depth = Depth + 1;

        if (!mIsOpenFriend)
        {
            item.transform.FindChild("ChatContent/Grid/Left").localPosition = new Vector3(mChatLeftParentOpen, 0, 0);
        }

        if (mIsOpenFunc)
        {
            SetPanelClip(item.transform.FindChild("ChatContent").GetComponent<UIPanel>(), mChatClipFuncMin, mChatClipFuncMax, mIsOpenFunc);
        }

        UIScrollView scroll = item.transform.FindChild("ChatContent").GetComponent<UIScrollView>();
        if (scroll.verticalScrollBar != null)
        {
            scroll.verticalScrollBar.value = 0;
            scroll.OnScrollBar();
        }

        item.SetActive(false);

        mDic_ChatConteng.Add(mFriendUin, item);

        List<GameObject> friendMessage = new List<GameObject>();

        mDic_Chat.Add(mFriendUin, friendMessage);
    }

    /// <summary>
    /// Own bubbles all follow this pattern: clone the template under the Right column, start at
    /// (625, -380), let drags scroll the conversation, fill in the data and track the send state of
    /// chatMsg. ShowTalkMessage then sets the final y.
    /// </summary>
    public GameObject SelfTextChat(ChartContent Mconteng, int mindex, Transform parentUI, ChatMsg chatMsg = null)
    {
        GameObject mText = UnityEngine.Object.Instantiate(mObj_TextItemS) as GameObject;
        mText.transform.parent = parentUI;
        mText.transform.localPosition = new Vector3(625, -380, 0);
        mText.transform.localRotation = Quaternion.identity;
        mText.transform.localScale = new Vector3(1, 1, 1);
        mText.name = "SelfTextItem" + mindex;

        mText.GetComponent<UIDragScrollView>().scrollView = parentUI.parent.transform.GetComponent<UIScrollView>();
        SelfTextItem selfTex = mText.transform.GetComponent<SelfTextItem>();
        selfTex.InitDara(Mconteng);

        selfTex.SendingMsg(chatMsg);

        return mText;
    }

    public GameObject SelfVoiceChat(ChartContent mContent, int mindex, Transform parentUI, ChatMsg chatMsg = null)
    {
        GameObject mVoiceItem = UnityEngine.Object.Instantiate(mObj_AudioItemS) as GameObject;
        mVoiceItem.transform.parent = parentUI;
        mVoiceItem.transform.localPosition = new Vector3(625, -380, 0);
        mVoiceItem.transform.localRotation = Quaternion.identity;
        mVoiceItem.transform.localScale = new Vector3(1, 1, 1);
        mVoiceItem.name = "SelfVoiceItem" + mindex;

        mVoiceItem.GetComponent<UIDragScrollView>().scrollView = parentUI.parent.transform.GetComponent<UIScrollView>();
        SelfVoiceItem selfVoice = mVoiceItem.transform.GetComponent<SelfVoiceItem>();
        selfVoice.InitDara(mContent);
        selfVoice.SendingMsg(chatMsg);
        return mVoiceItem;
    }

    public GameObject SelfPictureChar(ChartContent mContent, int mindex, Transform parentUI, ChatMsg chatMsg = null)
    {
        GameObject mPicItem = UnityEngine.Object.Instantiate(mObj_PicItemS) as GameObject;
        mPicItem.transform.parent = parentUI;
        mPicItem.transform.localPosition = new Vector3(625, -380, 0);
        mPicItem.transform.localRotation = Quaternion.identity;
        mPicItem.transform.localScale = new Vector3(1, 1, 1);
        mPicItem.name = "SelfPicItem" + mindex;

        mPicItem.GetComponent<UIDragScrollView>().scrollView = parentUI.parent.transform.GetComponent<UIScrollView>();
        SelfPicItem selfPic = mPicItem.transform.GetComponent<SelfPicItem>();
        selfPic.InitDara(mContent);
        selfPic.SendingMsg(chatMsg);
        return mPicItem;
    }

    public GameObject SelfMoneyChart(ChartContent mContent, int mindex, Transform parentUI, ChatMsg chatMsg = null)
    {
        GameObject mMoneyItem = UnityEngine.Object.Instantiate(mObj_MoneyS) as GameObject;
        mMoneyItem.transform.parent = parentUI;
        mMoneyItem.transform.localPosition = new Vector3(625, -380, 0);
        mMoneyItem.transform.localRotation = Quaternion.identity;
        mMoneyItem.transform.localScale = new Vector3(1, 1, 1);
        mMoneyItem.name = "SelfMoneyItem" + mindex;

        mMoneyItem.GetComponent<UIDragScrollView>().scrollView = parentUI.parent.transform.GetComponent<UIScrollView>();
        ChatMoneyItem_S selfMoney = mMoneyItem.transform.GetComponent<ChatMoneyItem_S>();
        selfMoney.InitDara(mContent);
        selfMoney.SendingMsg(chatMsg);
        return mMoneyItem;
    }

    /// <summary>
    /// The base version builds no bubble and returns null.
    /// </summary>
    public virtual GameObject SelfBombChart(ChartContent mContent, int mindex, Transform parentUI, ChatMsg chatMsg = null)
    {
        return null;
    }

    /// <summary>
    /// Friend bubbles follow the own-bubble pattern, but start at x 0 in the Left column and track
    /// no send state.
    /// </summary>
    public GameObject FriendPictureChar(ChartContent mContent, int mindex, Transform parentUI)
    {
        GameObject mPicItem = UnityEngine.Object.Instantiate(mObj_PicItemF) as GameObject;
        mPicItem.transform.parent = parentUI;
        mPicItem.transform.localPosition = new Vector3(0, -380, 0);
        mPicItem.transform.localRotation = Quaternion.identity;
        mPicItem.transform.localScale = new Vector3(1, 1, 1);
        mPicItem.name = "FriendPicItem" + mindex;

        mPicItem.GetComponent<UIDragScrollView>().scrollView = parentUI.parent.transform.GetComponent<UIScrollView>();
        FriendPicItem selfPic = mPicItem.transform.GetComponent<FriendPicItem>();
        selfPic.InitDara(mContent);
        return mPicItem;
    }

    public GameObject FriendMoneyChar(ChartContent mContent, int mindex, Transform parentUI)
    {
        GameObject mMoneyItem = UnityEngine.Object.Instantiate(mObj_MoneyF) as GameObject;
        mMoneyItem.transform.parent = parentUI;
        mMoneyItem.transform.localPosition = new Vector3(0, -380, 0);
        mMoneyItem.transform.localRotation = Quaternion.identity;
        mMoneyItem.transform.localScale = new Vector3(1, 1, 1);
        mMoneyItem.name = "FriendMoneyItem" + mindex;

        mMoneyItem.GetComponent<UIDragScrollView>().scrollView = parentUI.parent.transform.GetComponent<UIScrollView>();
        ChatMoneyItem_F friendMoney = mMoneyItem.transform.GetComponent<ChatMoneyItem_F>();
        friendMoney.InitDara(mContent);
        return mMoneyItem;
    }

    /// <summary>
    /// The base version builds no bubble and returns null.
    /// </summary>
    public virtual GameObject FriendBombChar(ChartContent mContent, int mindex, Transform parentUI)
    {
        return null;
    }

    public GameObject FriendVoiceChat(ChartContent mContent, int mindex, Transform parentUI)
    {
        GameObject mVoiceItem = UnityEngine.Object.Instantiate(mObj_AudioItemF) as GameObject;
        mVoiceItem.transform.parent = parentUI;
        mVoiceItem.transform.localPosition = new Vector3(0, -380, 0);
        mVoiceItem.transform.localRotation = Quaternion.identity;
        mVoiceItem.transform.localScale = new Vector3(1, 1, 1);
        mVoiceItem.name = "FriendVoiceItem" + mindex;
        mVoiceItem.GetComponent<UIDragScrollView>().scrollView = parentUI.parent.transform.GetComponent<UIScrollView>();
        FriendVoiceItem friVoice = mVoiceItem.transform.GetComponent<FriendVoiceItem>();
        friVoice.InitDara(mContent);
        return mVoiceItem;
    }

    public GameObject FriendTextChat(ChartContent Mconteng, int mindex, Transform parentUI)
    {
        GameObject mFriendText = UnityEngine.Object.Instantiate(mObj_TextItemF) as GameObject;
        mFriendText.transform.parent = parentUI;
        mFriendText.transform.localPosition = new Vector3(0, -380, 0);
        mFriendText.transform.localRotation = Quaternion.identity;
        mFriendText.transform.localScale = new Vector3(1, 1, 1);
        mFriendText.name = "FriendTextItem" + mindex;
        mFriendText.GetComponent<UIDragScrollView>().scrollView = parentUI.parent.transform.GetComponent<UIScrollView>();
        FriendTextItem friendTex = mFriendText.transform.GetComponent<FriendTextItem>();
        friendTex.InitDara(Mconteng);
        return mFriendText;
    }

    /// <summary>
    /// Strings longer than 20 characters get a newline at each index that is a nonzero multiple of
    /// 20 when the loop reaches it. Each insertion shifts the later text by one, so for 45
    /// characters the newlines land at 20 and 40 and the second line holds 19 characters.
    /// </summary>
    public string DealText(string str)
    {
        if (str.Length <= 20)
        {
            return str;
        }
        for (int i = 0; i < str.Length; i++)
        {
            if (i % 20 == 0 && i != 0)
            {
                str = str.Insert((20) * (i / 20), "\n");
            }
        }
        return str;
    }

    /// <summary>
    /// Clears the big picture, hides its panel and forgets which friend it came from.
    /// </summary>
    public void Close_ShowBigTex(GameObject obj)
    {
        mTex_Big.mainTexture = null;
        mPal_BigClose.gameObject.SetActive(false);
        mBigTex_Uin = -1;
    }

    /// <summary>
    /// Shows a picture full size and remembers the selected friend, so CheckBigTex can close it
    /// when that friend is removed. A null texture does nothing.
    /// </summary>
    public void Show_BigTex(Texture2D tex)
    {
        if (tex == null)
        {
            return;
        }
        mTex_Big.mainTexture = tex;
        mPal_BigClose.gameObject.SetActive(true);
        this.mBigTex_Uin = mCurrentSelectFriendGrid.mUserInfo.m_unUIN;
    }

    /// <summary>
    /// -1 while no big picture is shown.
    /// </summary>
    private int mBigTex_Uin = -1;
    private void CheckBigTex(int uin)
    {
        if (this.mPal_BigClose.gameObject.activeSelf && uin == mBigTex_Uin)
        {
            Close_ShowBigTex(this.mObj_Big_Close);
        }
    }

    #region ->表情信息

    /// <summary>
    /// Opening the expression panel switches to text input, because expressions are appended to the
    /// text.
    /// </summary>
    private void ShowExpressionsOption(bool isShow)
    {
        if (mPanel_ExpressionContent.gameObject.activeSelf != isShow)
        {
            mPanel_ExpressionContent.gameObject.SetActive(isShow);
        }

        if (isShow)
        {
            SetInputStye(1);
        }
    }

    private List<GameObject> mExpressionList = new List<GameObject>();
    private Dictionary<int, GameObject> mExpressionDic = new Dictionary<int, GameObject>();
    protected int lineExpressionCount = 9;
    protected int rowExpressionCount = 3;
    protected float mExpressionPosX = -280;
    protected float mExpressionPosY = 58;
    protected float mExpressionStepY = 58;
    protected float mExpressionStepX = 70;
    private BetterList<string> mExpressionSpriteList = new BetterList<string>();
    /// <summary>
    /// Loads the expression atlas asynchronously. The callback builds one clickable sprite for each
    /// sprite in the atlas from a temporary 48 by 48 template using "BQ_001", then lays them out.
    /// Existing expression items are cleared first.
    /// </summary>
    private void CreateExpressionList()
    {
        ClearExpressionList();
        Action<UIAtlas> call = delegate(UIAtlas atlasRes)
        {
            mExpressionSpriteList.Clear();
            mExpressionSpriteList = atlasRes.GetListOfSprites();
            UISprite itemSprite = NGUITools.AddSprite(mUIGrid_Expression.gameObject, atlasRes, "BQ_001");
            itemSprite.depth = 100;
            itemSprite.SetDimensions(48, 48);
            NGUITools.AddWidgetCollider(itemSprite.gameObject, true);
            itemSprite.gameObject.AddComponent<UIExpressionGrid>();

            int itemCount = mExpressionSpriteList.size;

            //表情
            for (int i = 0; i < itemCount; ++i)
            {
                GameObject obj = UnityEngine.Object.Instantiate(itemSprite.gameObject) as GameObject;
                obj.name = "Sprite_EP";
                obj.transform.parent = mUIGrid_Expression;
                obj.transform.localScale = Vector3.one;
                obj.AddComponent<UIDragScrollView>();
                UIExpressionGrid grid = obj.GetComponent<UIExpressionGrid>();
                grid.SetGridData(mExpressionSpriteList[i]);
                mExpressionList.Add(obj);

                UIEventListener.Get(obj).onClick = ExpressionIconClick;
            }

            GameObject.Destroy(itemSprite.gameObject);

            ResortExpressionList();
        };

        TSingleton<DynamicUILoad>.Instance.GetAtlas(GlobleConst.GetSkinResName("Expressions"), call);
    }

    /// <summary>
    /// Each page holds 9 by 3 slots with one kept for a delete button, so 26 expressions fit on a
    /// page and there are count / 26 + 1 pages. With 30 expressions the first page is full and its
    /// delete sits in the last slot; page two holds 4, with its delete at slot 4 just after them.
    /// Exactly 26 gives a second page holding only a delete button.
    /// </summary>
    private void ResortExpressionList()
    {
        float posX = mExpressionPosX;
        float posY = mExpressionPosY;
        float stepX = mExpressionStepX;
        float stepY = mExpressionStepY;

        int expressionCount = mExpressionList.Count;
        int expressionGroupCount = lineExpressionCount * rowExpressionCount - 1;//每页数量,预留一个删除

        int groupLength = expressionCount / (expressionGroupCount) + 1;
        int itemGroupIndex = 0;
        int rowIndex = 0;
        int lineIndex = 0;
        int rowDeleteIndex = 0;
        int lineDeleteIndex = 0;
        List<GameObject> list = new List<GameObject>();
        List<Transform> vecGrid = new List<Transform>();


        ///删除按钮
        UIAtlas atlasUI = TSingleton<DynamicUILoad>.Instance.GetAtlas(GlobleConst.GetSkinResName("UI_Friend_Atlas"));
        UISprite deleteItemSprite = NGUITools.AddSprite(this.mUIGrid_Expression.gameObject, atlasUI, "UI_BT_Delete");
        deleteItemSprite.depth = 100;
        deleteItemSprite.MakePixelPerfect();
        NGUITools.AddWidgetCollider(deleteItemSprite.gameObject, true);

        BoxCollider Collider = deleteItemSprite.GetComponent<BoxCollider>();
        Collider.size = new Vector3(48f, 48f, 0f);
		
        // Pages sit side by side, each one page-background width to the right of the previous
        // page.
        float ItemWidth = mUI_ExpressionGrid.transform.FindChild("Sprite_Bg").GetComponent<UISprite>().width;

        //格子
        int groupVec = expressionCount;
        for (int i = 0; i < groupLength; ++i)
        {
            GameObject group = UnityEngine.Object.Instantiate(mUI_ExpressionGrid) as GameObject;
            group.name = "Group_" + i;
            group.SetActive(true);
            group.AddComponent<UIDragScrollView>();
            group.transform.parent = mUIGrid_Expression;
            group.transform.localScale = Vector3.one;
            group.transform.localEulerAngles = Vector3.zero;
			
            group.transform.localPosition = new Vector3(ItemWidth*i,0,0);
            vecGrid.Add(group.transform);
            mExpressionDic.Add(i, group);
            rowDeleteIndex = groupVec / expressionGroupCount;
            lineDeleteIndex = groupVec % expressionGroupCount;
            groupVec -= expressionGroupCount;

                GameObject deleteObj = UnityEngine.Object.Instantiate(deleteItemSprite.gameObject) as GameObject;
                deleteObj.name = "Sprite_Delete";
                deleteObj.transform.parent = group.transform;
                deleteObj.transform.localScale = Vector3.one;
                if (rowDeleteIndex > 0)
                {
                    deleteObj.transform.localPosition = new Vector3(posX + stepX * (lineExpressionCount - 1), posY - stepY * (rowExpressionCount - 1), 0);
                }
                else
                {
                    rowDeleteIndex = lineDeleteIndex / lineExpressionCount;
                    lineDeleteIndex = lineDeleteIndex % lineExpressionCount;
                    deleteObj.transform.localPosition = new Vector3(posX + stepX * lineDeleteIndex, posY - stepY * rowDeleteIndex, 0);
                }
                UIEventListener.Get(deleteObj).onClick = DeleteExpressionClick;
                list.Add(deleteObj);
        }

        GameObject.Destroy(deleteItemSprite.gameObject);


        rowDeleteIndex = 0;
        lineDeleteIndex = 0;
        Transform tm = null;
        // Expression i goes to page i / 26 and slot i % 26, which means row slot / 9 and column
        // slot % 9. For example, i = 29 lands on page 1, slot 3, row 0, column 3.
        for (int i = 0; i < expressionCount; ++i)
        {
            itemGroupIndex = i / expressionGroupCount;

            rowIndex = i % expressionGroupCount;

            rowDeleteIndex = rowIndex / lineExpressionCount;
            lineDeleteIndex = rowIndex % lineExpressionCount;

            tm = mExpressionList[i].transform;
            tm.parent = vecGrid[itemGroupIndex];
            tm.localScale = Vector3.one;
            tm.localPosition = new Vector3(posX + stepX * lineDeleteIndex, posY - stepY * rowDeleteIndex, 0);
        }
    }

    private void ClearExpressionList()
    {
        for (int i = 0; i < mExpressionList.Count; ++i)
        {
            UnityEngine.Object.Destroy(mExpressionList[i]);
        }
        mExpressionList.Clear();

        List<GameObject> list = new List<GameObject>(mExpressionDic.Values);
        for (int i = 0; i < list.Count; ++i)
        {
            GameObject.Destroy(list[i]);
        }
        mExpressionDic.Clear();
    }

    public void AddExpressionInputMessage(string epStr)
    {
        string inputStr = mInput_Message.value;
        inputStr += epStr;
        this.mInput_Message.value = inputStr;
    }

    /// <summary>
    /// Appends the sprite name in brackets, e.g. "[BQ_001]", to the chat input.
    /// </summary>
    private void ExpressionIconClick(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        UIExpressionGrid grid = go.GetComponent<UIExpressionGrid>();
        string epStr = grid.mEPSprite;
        epStr = "[" + epStr + "]";

        this.AddExpressionInputMessage(epStr);
    }

    /// <summary>
    /// Removes one character, or a whole trailing expression token when IsEndOfEP recognises one.
    /// Empty input does nothing.
    /// </summary>
    private void DeleteExpressionClick(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        string oldStr = this.mInput_Message.value;

        if (string.IsNullOrEmpty(oldStr))
        {
            return;
        }
        //检查是表情
        int index = IsEndOfEP(oldStr);
        oldStr = oldStr.Substring(0, oldStr.Length - index);

        mInput_Message.value = oldStr;
    }

    /// <summary>
    /// Returns how many characters to delete: 1 by default, or the length of a trailing "[name]"
    /// token whose name is an expression sprite and whose total length is at least 6. For
    /// "hi[BQ_001]", '[' is at 2, the token is 8 long and the name read is "BQ_001", so 8
    /// characters go when that sprite exists.
    /// </summary>
    private int IsEndOfEP(string ep)
    {
        int dValue = 1;

        int length = ep.Length;
        if (length >= 6 && ep.EndsWith("]") && ep.Contains("["))
        {
            int index = ep.LastIndexOf("[");
            int subLength = length - index;
            if (subLength >= 6)
            {
                int valueIndex = subLength - 2;
                string item = ep.Substring(index + 1, valueIndex);
                if (mExpressionSpriteList.Contains(item))
                {
                    dValue = subLength;
                }
            }
        }

        return dValue;
    }


    private void CloseExpression(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        ShowExpressionsOption(false);
    }

    #endregion

    #region ->快捷短语信息

    /// <summary>
    /// Shows or hides the quick phrase panel, changing its state only when it differs.
    /// </summary>
    public void ShowQuickPharseOption(bool val)
    {
        if (mPanel_QuickPharsesContentPanel.gameObject.activeSelf != val)
        {
            mPanel_QuickPharsesContentPanel.gameObject.SetActive(val);
        }
    }

    private void CloseQuickPharse(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        ShowQuickPharseOption(false);
    }

    /// <summary>
    /// Toggles edit mode; leaving edit mode saves every phrase first.
    /// </summary>
    private void OnButton_EditorQuickPharse(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        if (mIsEditorQuickPharse)
        {
            SaveQuickPharase();
        }
        mIsEditorQuickPharse = !mIsEditorQuickPharse;
    }

    /// <summary>
    /// Stores each phrase row as a text phrase under its key, and the auto-reply row as a
    /// reply-auto phrase together with its on or off setting. Then everything is written out in one
    /// save.
    /// </summary>
    public void SaveQuickPharase()
    {
        foreach (UIQuickPharsesGrid item in mQuickPharseDic.Values)
        {
            string value = item.MessageValue;

            QuickPharseData qpData = new QuickPharseData();
            qpData.msgType = (int)QuickPharseType.text;
            qpData.message = value;

            TSingleton<DataCenterMgr>.Instance.AddQuickPharses(item.Key, qpData);
        }

        if (mUIReplyAutoQuickPharse != null)
        {
            string messageInfo = mUIReplyAutoQuickPharse.MessageValue;

            QuickPharseData qpData = new QuickPharseData();
            qpData.msgType = (int)QuickPharseType.replayAuto;
            qpData.message = messageInfo;

            TSingleton<DataCenterMgr>.Instance.AddQuickPharses(mUIReplyAutoQuickPharse.Key, qpData);

            GameSet.IsReplyAuto = mUIReplyAutoQuickPharse.IsReplyAuto;
            GameSet.SaveReplyAuto();
        }
        TSingleton<DataCenterMgr>.Instance.SaveQuickPharses();
    }

    /// <summary>
    /// Turns the colliders of every phrase row and of the auto-reply row on or off together.
    /// </summary>
    private void QuickPharseColliderEnable(bool isEditor)
    {
        foreach (int item in mQuickPharseDic.Keys)
        {
            mQuickPharseDic[item].ColliderEnable(isEditor);
        }
        if (mUIReplyAutoQuickPharse != null)
        {
            mUIReplyAutoQuickPharse.ColliderEnable(isEditor);
        }

        EditorQuickPharseLabel();
    }

    private void EditorQuickPharseLabel()
    {
    }

    private Dictionary<int, UIQuickPharsesGrid> mQuickPharseDic = new Dictionary<int, UIQuickPharsesGrid>();
    protected float mQuickPharsePosY = 50;
    protected float mQuickPharseStepY = 50;
    /// <summary>
    /// Builds ten phrase rows keyed 1 to 10 from stored data, which may be null for unused keys. An
    /// auto-reply row follows, keyed by the stored auto-reply key, or by 11 when none is stored.
    /// </summary>
    private void CreateQuickPharseList()
    {
        mQuickPharseDic.Clear();
        int mQuikPharsesMaxCount = 10;
        QuickPharseData qpData = null;
        int itemKey = 1;
        for (int i = 0; i < mQuikPharsesMaxCount; ++i)
        {
            GameObject item = UnityEngine.Object.Instantiate(mUI_QuickPharsesGrid) as GameObject;

            item.transform.parent = mUIGrid_QuickPharse;
            item.transform.localScale = Vector3.one;
            item.transform.localEulerAngles = Vector3.zero;
            item.AddComponent<UIDragScrollView>();
            itemKey = i + 1;
            qpData = TSingleton<DataCenterMgr>.Instance.GetQuickPharse(itemKey);

            UIQuickPharsesGrid grid = item.GetComponent<UIQuickPharsesGrid>();
            grid.SetQuickPharseInfo(itemKey, qpData);

            mQuickPharseDic.Add(itemKey, grid);
        }

        qpData = TSingleton<DataCenterMgr>.Instance.GetReplyAutoQuickPharse(out itemKey);
        if (qpData == null)
        {
            itemKey = mQuikPharsesMaxCount + 1;
        }

        GameObject autoItem = UnityEngine.Object.Instantiate(mUI_ReplyAutoGrid) as GameObject;
        autoItem.transform.parent = mPanel_QuickPharsesContentPanel.transform;
        autoItem.transform.localScale = Vector3.one;
        autoItem.transform.localEulerAngles = Vector3.zero;
        
        // One step above the first phrase row: 50 + 50 = 100 with the defaults.
        autoItem.transform.localPosition = new Vector3(mQuickPharsePosX, mQuickPharsePosY + mQuickPharseStepY, 0);
        mUIReplyAutoQuickPharse = autoItem.GetComponent<UIReplyAutoQuickPharse>();
        mUIReplyAutoQuickPharse.SetQuickPharseInfo(itemKey, qpData);

        ResortQuickPharse();
    }

    /// <summary>
    /// Row n sits at y = 50 - 50 * n in dictionary enumeration order, e.g. the fourth row at -100.
    /// </summary>
    private void ResortQuickPharse()
    {
        float posY = mQuickPharsePosY;
        float stepY = mQuickPharseStepY;
        int n = 0;
        foreach (int item in mQuickPharseDic.Keys)
        {
            mQuickPharseDic[item].transform.localPosition = new Vector3(mQuickPharsePosX, posY - stepY * n, 0);
            ++n;
        }
    }


    /// <summary>
    /// Removes the row if it exists, always deletes the stored phrase and closes the gap.
    /// </summary>
    public void DeleteQuickPharse(int key)
    {
        if (mQuickPharseDic.ContainsKey(key))
        {
            GameObject.Destroy(mQuickPharseDic[key].gameObject);
            mQuickPharseDic.Remove(key);
        }
        TSingleton<DataCenterMgr>.Instance.DeleteQuickPharses(key);
        ResortQuickPharse();
    }
    #endregion

    /// <summary>
    /// The base class keeps no bomb data; these hooks do nothing, store nothing and report no bomb.
    /// </summary>
    public virtual void UpdateLuckyBombCount()
    {

    }

    public virtual void AddBombByID(ChartContent mChatContent)
    {

    }
    public virtual void RemoveBombByID(int msgID)
    {

    }
    public virtual bool IsExistBombByID(int msgID)
    {
        return false;
    }
    public virtual ChartContent GetBombByID(int msgID)
    {
        return null;
    }
    #endregion
}
