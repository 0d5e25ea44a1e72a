/*
 * Lays out a chat bubble for text the local player sent, mixing text pieces and expression
 * sprites. InitDara leads to MessageTextHandle, which runs the steps below in order. ResetLabel
 * resets the cursor and font metrics. FriendTextItem.ParseSymbol splits the message into normal
 * and face pieces. ShowSymbol makes a cloned label or sprite for each piece, wrapping at baseWidth
 * and growing the bubble size. MesssageOtherHandle then sizes the bubble background, the collider
 * and the status markers. mPosOffsetX and mPosOffsetY act as a running cursor shared by the piece
 * creators.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SelfTextItem : ChatInterface_S
{
    UISprite mSpr_Portrait						= null;			// 头像
    UISprite mSpr_TextBk						= null;			// 文本框背景
    UILabel mLab_Text                           = null;         // 文本
    BoxCollider mCollider                       = null;         // 碰撞器
    GameObject mGO_Label                        = null;         // 副本
    GameObject mGO_EP                           = null;         // 表情副本
    float mPosOffsetX                           = 0;            // X偏移
    float mPosOffsetY                           = 0;            // Y偏移

    /// <summary>
    /// Every created piece is kept here so ShowSymbol can shift them all at once after layout.
    /// </summary>
    List<MessageTextType> mMessageTextList = new List<MessageTextType>();   // 存储文本和表情的队列，用于特殊处理
    /// <summary>
    /// Both start values are overwritten from the label's position in ResetLabel.
    /// </summary>
    float mPosStartX = -127; 		                				        // 起始位置X
    float mPosStartY = -18; 		                				        // 起始位置Y

    /// <summary>
    /// Grows as pieces are added and is capped at baseWidth.
    /// </summary>
    int mBackCellWidth                          = 0;            // 气泡的宽度
    int mBackCellHeight                         = 0;            // 气泡的高度

    /// <summary>
    /// Filled only by the atlas callback. While it is empty, every face piece falls back to plain
    /// text.
    /// </summary>
    BetterList<string> mExpressionSpriteList = new BetterList<string>();    //缓存表情精灵名字的list

	protected override void InitUI()
	{
        base.InitUI();

        mTalkType = _talk_content_type_e.E_TALK_CONTENT_TYPE_TEXT;
		mSpr_Portrait = mTran.FindChild("Sprite_portrait").GetComponent<UISprite>();
        mSpr_TextBk = mTran.FindChild("Sprite_Labbk").GetComponent<UISprite>();
        mLab_Text = mTran.FindChild("Label").GetComponent<UILabel>();
        mLab_Text.text = string.Empty;
        mObj_Sending = mTran.FindChild("Sprite_State").gameObject;
        mObj_SendError = mTran.FindChild("Sprite_Fail").gameObject;
        UIEventListener.Get(mObj_SendError).onClick = ReSend;
        mObj_Sending.SetActive(false);
        mObj_SendError.SetActive(false);

        mCollider = GetComponent<BoxCollider>();
	}

	public override void InitDara(ChartContent mChartContent)
    {
        base.InitDara(mChartContent);

        // 图片设置
        GlobleConst.SetUserHeadPortaitUnique(mSpr_Portrait.gameObject, (int)TSingleton<User>.Instance.UserInfo.iImageNO);

        // 消息处理
        MessageTextHandle(mChartContent.mText);
    }

    // 文本处理
    void MessageTextHandle(string value)
    {        
        ResetLabel();
        bool bHasExpressionSymbol = false;
        List<LabelType> mLabelType = FriendTextItem.ParseSymbol(value, out bHasExpressionSymbol);
        if (bHasExpressionSymbol == true)
        {
            System.Action<UIAtlas> mAtlasLoaded = delegate(UIAtlas atlasRes)
            {
                mExpressionSpriteList = atlasRes.GetListOfSprites();
                             
                // "BQ_001" only seeds a hidden template sprite; each clone later gets its own
                // spriteName.
                UISprite uiSprite = NGUITools.AddSprite(this.gameObject, atlasRes, "BQ_001");
                uiSprite.pivot = UIWidget.Pivot.TopLeft;
                uiSprite.SetDimensions(mEPWidth, mEPHeight);
                uiSprite.depth = mLab_Text.depth;
                mGO_EP = uiSprite.gameObject;
                mGO_EP.SetActive(false);
            };

            // Create Sprite EP
            TSingleton<DynamicUILoad>.Instance.GetAtlas(GlobleConst.GetSkinResName("Expressions"), mAtlasLoaded);
        }

        // The original label is the template cloned for every text piece; its own text stays
        // empty.
        mGO_Label = mLab_Text.gameObject;
        ShowSymbol(mLabelType);
        MesssageOtherHandle();
    }

    void ResetLabel()
    {
        // 位置初始化
        mPosOffsetX = 0;
        mPosOffsetY = 0;

        mMessageTextList.Clear();
        mExpressionSpriteList.Clear();

        // 文本的尺寸
        mLab_Text.pivot = UIWidget.Pivot.TopRight;
        mPosStartX = mLab_Text.transform.localPosition.x;
        mPosStartY = mLab_Text.transform.localPosition.y;
        mLab_Text.width = 0;
        mLab_Text.height = 0;
        mLab_Text.overflowMethod = UILabel.Overflow.ResizeFreely;
        mLab_Text.fontSize = mFontSize;
        mLab_Text.spacingY = mFontSpacingY;
        mLab_Text.pivot = UIWidget.Pivot.TopLeft;

        // Example: font size 24 with spacing 4 gives a line height of 28, and the bubble starts 28
        // + 20 = 48 tall.
        mFinalLineHeight = mFontSize + mFontSpacingY; ;
        // Pieces are laid out from a point baseWidth left of the label, so the text area ends at
        // the label's x.
        mPosStartX -= baseWidth;
        mBackCellHeight = mFinalLineHeight + 20;        	    // 同一行， 高度不变
    }

    void ShowSymbol(List<LabelType> list)
    {
        if (list.Count == 0)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            LabelType mValue = list[i];

            if (mValue.mTextType == ChatTextType.Normal)
            {
                // 生成普通文本
                CreateTextLabel(mValue.mText);
            }
            else if (mValue.mTextType == ChatTextType.Face)
            {
                // 表情类型
                CreateTextFace(mValue.mText);
            }
        }

        // When the content is narrower than baseWidth, every piece moves right by the gap:
        // baseWidth 300 and content 120 shift everything 180, so the text sits against the right
        // edge.
        if (mBackCellWidth < baseWidth && mMessageTextList.Count > 0)
        {
            float mBase = baseWidth - mBackCellWidth;
            for (int i = 0; i < mMessageTextList.Count; i++)
            {
                MessageTextType mStructData = mMessageTextList[i];
                Vector3 v3Tmp = mStructData.mGo.transform.localPosition;
                mStructData.mGo.transform.localPosition = new Vector3(v3Tmp.x + mBase, v3Tmp.y, v3Tmp.z);
            }
        }
    }

    // 生成文本
    void CreateTextLabel(string value)
    {
        GameObject mGo = Object.Instantiate(mGO_Label) as GameObject;
        mGo.transform.parent = mTran;
        mGo.transform.localScale = Vector3.one;
        mGo.transform.localEulerAngles = Vector3.zero;

        UILabel mLbl = mGo.GetComponent<UILabel>();
        // NGUIText is set up with this label's font so WrapText measures the same way the label
        // renders. The region width is the space left on the current line, and the huge height
        // means only width forces a wrap.
        NGUIText.fontSize = mLbl.fontSize;
        NGUIText.fontStyle = mLbl.fontStyle;
        NGUIText.finalSize = mLbl.fontSize;
        NGUIText.dynamicFont = mLbl.trueTypeFont;
        NGUIText.finalLineHeight = mLbl.fontSize + mLbl.spacingY;
        NGUIText.rectWidth = baseWidth - (int)mPosOffsetX;
        NGUIText.regionWidth = baseWidth - (int)mPosOffsetX;
        NGUIText.rectHeight = 100000;
        NGUIText.regionHeight = 100000;

        // 生成这一行的文本
        string tWrappedText = string.Empty;
        string tInput = string.Empty;
        NGUIText.WrapText(value, out tWrappedText,false);
		
		// Only the first wrapped line is placed here; the rest is handled by the recursive call
		// below.
		int tIndex = tWrappedText.IndexOf("\n"); ;
        if (tIndex > -1)
		{
			tInput = tWrappedText.Substring(0, tIndex);
		}
        else
		{
			tInput = tWrappedText;
		}

        mLbl.text = tInput;

        // 计算Label的宽度
        int labelwidth = mLbl.width;

        // 计算位置和聊天气泡高度宽度
        mGo.transform.localPosition = new Vector3(mPosStartX + mPosOffsetX, mPosStartY + mPosOffsetY, 0f);
        mPosOffsetX += labelwidth;

        // 计算气泡的宽度
        mBackCellWidth += labelwidth;
        mBackCellWidth = Mathf.Min(mBackCellWidth, baseWidth);

        // 存储 MessageTextType 
        mMessageTextList.Add(new MessageTextType() { mGo = mGo });
        value = value.Remove(0, tInput.Length);
        if (value.StartsWith("\n"))
        {
            value = value.Remove(0, 1);
        }
        // Each leftover part starts a new line: the cursor returns to the left, moves down one
        // line height and the bubble grows by one line. A message that wraps into three lines
        // makes three labels.
        if (value.Length > 0)
        {
            mPosOffsetX = 0;
            mPosOffsetY -= mFinalLineHeight;
            mBackCellHeight += mFinalLineHeight;        // 高度递增

            CreateTextLabel(value);
        }
    }

    // 生成表情
    void CreateTextFace(string value)
    {
        string mSpriteName = value.Replace("[", string.Empty).Replace("]", string.Empty);
        if (mExpressionSpriteList.Contains(mSpriteName))
        {
            GameObject mGO = Object.Instantiate(mGO_EP) as GameObject;
            mGO.SetActive(true);
            mGO.transform.parent = mTran;
            mGO.transform.localScale = Vector3.one;
            mGO.transform.localEulerAngles = Vector3.zero;
            UISprite mSprite = mGO.GetComponent<UISprite>();
            mSprite.spriteName = mSpriteName;

            // 计算UISprite的宽度
            int mWidth = mSprite.width;

            // A face that would pass baseWidth moves to a new line before it is placed.
            if (mPosOffsetX + mWidth > baseWidth)
            {
                mPosOffsetX = 0;
                mPosOffsetY -= mFinalLineHeight;
                mBackCellHeight += mFinalLineHeight;
            }

            mGO.transform.localPosition = new Vector3(mPosStartX + mPosOffsetX, mPosStartY + mPosOffsetY, 0f);
            mPosOffsetX += mWidth;

            // 计算气泡的宽度
            mBackCellWidth += mWidth;
            mBackCellWidth = Mathf.Min(mBackCellWidth, baseWidth);

            // 存储 MessageTextType
            mMessageTextList.Add(new MessageTextType() { mTextType = ChatTextType.Face, mGo = mGO });
        }
        else
        {
            // An unknown name, or an atlas not yet loaded, shows the bracketed code as plain text.
            CreateTextLabel(value);
        }
    }

    // 处理其它东西
    void MesssageOtherHandle()
    {
        // 36 units of padding are added to the content width for the bubble background.
        mBackCellWidth += 36;
        mSpr_TextBk.SetDimensions(mBackCellWidth, mBackCellHeight);
        Height = Mathf.Max(mBackCellHeight, baseHeight);
        Vector3 mV3_Center = mCollider.center;
        Vector3 mV3_Size = mCollider.size;
        // The collider grows downward. With Height 128 and baseHeight 100 the offset is 28, so its
        // center drops 14. Integer division rounds odd offsets down, so 29 also gives 14.
        int mOffset = Height - baseHeight;
        mCollider.center = new Vector3(mV3_Center.x, mV3_Center.y - mOffset / 2, mV3_Center.z);
        mCollider.size = new Vector3(mV3_Size.x, Height, mV3_Size.z);

        // 处理发送成功和发送中状态的位置
        Vector3 mBackCellPos = mSpr_TextBk.transform.localPosition;
        // Both markers sit at the same spot: the bubble's width plus 30 to the left of its
        // position, and half its height down.
        float mPosX = mBackCellPos.x - mSpr_TextBk.width - 30;
        float mPosY = mBackCellPos.y - mSpr_TextBk.height / 2;
        mObj_Sending.transform.localPosition = new Vector3(mPosX, mPosY, 0);
        mObj_SendError.transform.localPosition = new Vector3(mPosX, mPosY, 0);
    }
}
