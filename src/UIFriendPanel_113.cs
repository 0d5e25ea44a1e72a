/*
 * Adapts the friend panel with its own layout numbers, tab button look and title text, plus a few
 * extra steps around sending. Layout fields are set before base.InitUI, and the title label is
 * looked up after it. Sending a chat also plays the message input animation in reverse, and
 * closing a red packet closes the function animation. Sending a red packet first checks that an
 * amount was typed.
 */
using LitJson;
using UnityEngine;

public class UIFriendPanel_113 : UIFriendPanel
{
    protected UILabel Title;//好友
        
    protected override void InitUI()
    {
        // These values are set before base.InitUI so they are in place while the base initializes.
        lineExpressionCount = 7;
        mChatFuncStartX = -234f;
        mChatFuncStepX = 65f;
        mChatFuncStartY = 0f;
        mQuickPharsePosX = 0f;
        mQuickPharsePosY = 55f;
        mQuickPharseStepY = 42f;
        mChatClipFuncMin = 205f;
        mChatContentPosY = 110f;


        mExpressionPosX = -219f;
        mVec_FriendRequestRedPoint = new Vector3(84f, 20f, 0f);
        mVec_FriendChatRedPoint = new Vector3(84f, 20f, 0f);

        mContractClipOpoerationMin = 270f;
        mFriendContractPosX = -270f;
        mFriendContractPosY = 114f;
        mFriendContractStepX = 270f;
        mFriendContractStepY = 102f;

        mChatFriendPosY = 0;
        mChatFriendStepY = 84;
        mChatFriendPosX = 0;

        mFriendRequestPosY = 120f;
        mFriendRequestStepY = 92f;
        mFriendRequestPosX = 0;

        mFriendSearchPosY = 120;
        mFriendSearchStepY = 92;
        mFriendSearchPosX = 0;
        base.InitUI();


        // OnLanguageChanged fills this label from the Friend text key.
        Title = mTran.FindChild("Content/FriendPart/Title/Label_Title").GetComponent<UILabel>();
    }

    protected override void SearchSwitch()
    {
        // Search mode moves the request list to y 185 and sets its clip max to 470 (600 minus 130)
        // before the base switches.
        mFriendRequestClipMax = 600 - 130;
        mFriendRequestPosY = 185;
        base.SearchSwitch();
    }

    protected override void SetPageButtonHighLight(GameObject go, bool isHigh)
    {
        if (null != go)
        {
            var spriteIcon = go.transform.FindChild("Sprite_Icon").GetComponent<UISprite>();
            // A highlighted tab tints its icon to RGB 234, 181, 251, and any other tab resets it
            // to white.
            spriteIcon.color = isHigh ? new Color(234 / 255f, 181 / 255f, 251 / 255f) : new Color(255 / 255f, 255 / 255f, 255 / 255f);

            UISprite bg = go.transform.FindChild("Background").GetComponent<UISprite>();
            // The chat and request tabs share the A sprites and contacts uses B, with 0 for
            // highlighted and 1 for normal. Any other button name keeps its background.
            switch (go.name)
            {
                case "Button_Chat":
                case "Button_FriendRequest":
                    if (isHigh)
                        bg.spriteName = "UI_Friend_BT_A0";
                    else
                        bg.spriteName = "UI_Friend_BT_A1";
                    break;
                case "Button_Contacts":
                    if (isHigh)
                        bg.spriteName = "UI_Friend_BT_B0";
                    else
                        bg.spriteName = "UI_Friend_BT_B1";
                    break;

            }
        }
    }
    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        Title.text = TextManager.GetTextByKey("Friend");
    }

    protected override void Button_Send(GameObject go)
    {
        base.Button_Send(go);
        // After the base sends, the message input animation plays backward when the input is
        // present.
        if (mGO_MessageInput != null)
            mGO_MessageInput.PlayReverse();
    }
    public override void Close_RedPacket(GameObject obj)
    {
        base.Close_RedPacket(obj);
        // After the base closes the red packet, the function animation is closed too.
        OpenFuncAnimation(false);
    }

    public override void OnButton_SendRedPacket(GameObject obj)
    {
        // An empty or blank amount plays the click sound and shows the RedPacket_Num_Error note
        // for 0.5 seconds. It never reaches the base send.
        string str = mInput_Money_RedPacket.value.Trim();
        if (string.IsNullOrEmpty(str))
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("RedPacket_Num_Error"), 0.5f);
            return;
        }
        base.OnButton_SendRedPacket(obj);
    }
}
