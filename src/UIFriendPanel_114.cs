/*
 * Adjusts the friend panel for this layout. InitUI assigns the positions and steps of the chat,
 * contact, request and search lists before running the base initialization, then finds the
 * right-side title label. The overrides restyle the page buttons, refresh the title when the
 * language changes, close the message input after sending, close the function animation along with
 * the red packet, and refuse to send a red packet with an empty amount.
 */
using UnityEngine;

public class UIFriendPanel_114 : UIFriendPanel {

    /// <summary>
    /// 右侧界面标题
    /// </summary>
    protected UILabel Title;

    /// <summary>
    /// 初始化界面UI
    /// </summary>
    protected override void InitUI() {
        // These values are assigned before base.InitUI, so they are already in place when the base
        // initialization runs.
        lineExpressionCount = 7;
        mChatFuncStartX = -234;
        mChatFuncStepX = 65;
        mChatFuncStartY = 0;
        mQuickPharsePosX = 0;
        mQuickPharsePosY = 55;
        mQuickPharseStepY = 42;
        mChatClipFuncMin = 250;
        mChatContentPosY = 110;
        mExpressionPosX = -219;
        mVec_FriendRequestRedPoint = new Vector3(84f, 20f, 0);
        mVec_FriendChatRedPoint = new Vector3(84f, 20f, 0);
        mContractClipOpoerationMin = 270;
        mFriendContractPosX = -270;
        mFriendContractPosY = 120;
        mFriendContractStepX = 270;
        mFriendContractStepY = 102;
        mChatFriendPosY = 0;
        mChatFriendStepY = 84;
        mChatFriendPosX = 0;
        mFriendRequestPosY = 130;
        mFriendRequestStepY = 92;
        mFriendRequestPosX = 0;
        mFriendSearchPosY = 130;
        mFriendSearchStepY = 92;
        mFriendSearchPosX = 0;
        base.InitUI();
        // Title is found only after base.InitUI. FindChild returns null for a missing path, and
        // calling GetComponent on that null then throws.
        Title = mTran.FindChild("Content/FriendPart/Title/Label_Title").GetComponent<UILabel>();
    }


    /// <summary>
    /// 切换跨区按钮
    /// </summary>
    protected override void SearchSwitch() {
        // The search view gets a larger clip maximum and a lower start Y before the base switch
        // runs.
        mFriendRequestClipMax = 470;
        mFriendRequestPosY = 185;
        base.SearchSwitch();
    }

    /// <summary>
    /// 设置翻页按钮高亮状态
    /// </summary>
    /// <param name="go">按钮游戏对象</param>
    /// <param name="isHigh">是否是高亮状态</param>
    protected override void SetPageButtonHighLight(GameObject go, bool isHigh) {
        if (null != go) {
            UISprite sp_icon = go.transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
            // A highlighted icon gets a tint and a normal one stays white. Chat and FriendRequest
            // share the A sprites, Contacts uses the B sprites, and other button names only get
            // the icon color. Highlighted buttons use the sprite ending in 0.
            sp_icon.color = isHigh ? new Color(0.91764706F, 0.70980394F, 0.9843137F) : new Color(1F, 1F, 1F);
            UISprite sp_bg = go.transform.FindChild("Background").GetComponent<UISprite>();
            switch (go.name) {
                case "Button_Chat":
                case "Button_FriendRequest":
                    if (isHigh) {
                        sp_bg.spriteName = "UI_Friend_BT_A0";
                    }
                    else {
                        sp_bg.spriteName = "UI_Friend_BT_A1";
                    }
                    break;
                case "Button_Contacts":
                    if (isHigh) {
                        sp_bg.spriteName = "UI_Friend_BT_B0";
                    }
                    else {
                        sp_bg.spriteName = "UI_Friend_BT_B1";
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 设置指定的语言
    /// </summary>
    public override void OnLanguageChanged() {
        base.OnLanguageChanged();
        // Depends on InitUI having run first, since Title is null until then.
        Title.text = TextManager.GetTextByKey("Friend");
    }

    /// <summary>
    /// 发送消息按钮
    /// </summary>
    /// <param name="go"></param>
    protected override void Button_Send(GameObject go) {
        // After the base send, the message input's animation is played backward.
        base.Button_Send(go);
        if (mGO_MessageInput != null) {
            mGO_MessageInput.PlayReverse();
        }
    }
    /// <summary>
    /// 红包关闭按钮
    /// </summary>
    /// <param name="obj"></param>
    public override void Close_RedPacket(GameObject obj) {
        base.Close_RedPacket(obj);
        // Closing the red packet also closes the function animation.
        OpenFuncAnimation(false);
    }
    /// <summary>
    /// 红包发送按钮
    /// </summary>
    /// <param name="obj"></param>
    public override void OnButton_SendRedPacket(GameObject obj) {
        // Whitespace-only input trims to empty. For example, "  " shows the error note and returns
        // without calling the base send.
        string temp_money = mInput_Money_RedPacket.value.Trim();

        if (string.IsNullOrEmpty(temp_money)) {
            SoundManager.Instance.PlaySound("ButtonClick");
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("RedPacket_Num_Error"), 0.5f);
            return;
        }

        base.OnButton_SendRedPacket(obj);
    }
}
