/*
 * Lays out a text chat bubble whose message may contain emoticon tags such as [BQ_12]. ParseSymbol
 * splits the message into text and face segments. ShowSymbol then places each segment left to
 * right, cloning mLab_Text for text and the template sprite for faces, and starts a new line when
 * the width runs out. mPosOffsetX/Y track the cursor, and mBackCellWidth/Height track the bubble
 * size, which MesssageOtherHandle finally applies to the background, Height and the collider.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class FriendTextItem : ChatInterface
{

    UISprite mSpr_Portrait;
    UISprite mSpr_TextBk;
    UILabel mLab_Text;
    BoxCollider mCollider;

    GameObject mGO_Label;
    GameObject mGO_EP;

    /// <summary>
    /// The cursor is relative to the template label's position. At each line break X resets to 0
    /// and Y drops by mFinalLineHeight.
    /// </summary>
    float mPosOffsetX = 0;
    float mPosOffsetY = 0;

    int mBackCellWidth = 0;
    int mBackCellHeight = 0;

    /// <summary>
    /// Holds every label and sprite created for the current message, in creation order.
    /// </summary>
    List<MessageTextType> mMessageTextList = new List<MessageTextType>();   // 消息内容
    float mPosStartX = 119;
    float mPosStartY = -18;

    /// <summary>
    /// Lists the sprite names in the emoticon atlas, and CreateTextFace draws only faces whose
    /// names appear here.
    /// </summary>
    BetterList<string> mExpressionSpriteList = new BetterList<string>();

    /// <summary>
    /// 初始化UI
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();
        mTalkType = _talk_content_type_e.E_TALK_CONTENT_TYPE_TEXT;
        mSpr_Portrait = mTran.FindChild("Sprite_portrait").GetComponent<UISprite>();
        mSpr_TextBk = mTran.FindChild("Sprite_Labbk").GetComponent<UISprite>();
        mLab_Text = mTran.FindChild("Label").GetComponent<UILabel>();
        mLab_Text.text = string.Empty;
        mCollider = GetComponent<BoxCollider>();
    }

    /// <summary>
    /// 初始化数据
    /// </summary> 
    public override void InitDara(ChartContent mChartContent)
    {
        base.InitDara(mChartContent);
        TUserInfo user = TSingleton<User>.Instance.GetTUserInfoByID(mChartContent.Uin);
        if (user != null)
        {
            GlobleConst.SetUserHeadPortaitUnique(mSpr_Portrait.gameObject, user.m_ucImageNo);
        }
        MessageTextHandle(mChartContent.mText);
    }

    /// <summary>
    /// 消息内容处理
    /// </summary> 
    void MessageTextHandle(string value)
    {
        ResetLabel();
        bool isResSymbol = false;
        List<LabelType> labelTypes = ParseSymbol(value, out isResSymbol);
        if (isResSymbol)
        {
            // Builds the face template once the atlas is available. It fills mExpressionSpriteList
            // and adds an inactive sprite, sized mEPWidth by mEPHeight at the label's depth, which
            // CreateTextFace clones.
            System.Action<UIAtlas> task = (UIAtlas atlasRes) =>
            {
                mExpressionSpriteList = atlasRes.GetListOfSprites();
                UISprite pSprite = NGUITools.AddSprite(gameObject, atlasRes, "BQ_001");
                pSprite.pivot = UIWidget.Pivot.TopLeft;
                pSprite.SetDimensions(mEPWidth, mEPHeight);
                pSprite.depth = mLab_Text.depth;
                mGO_EP = pSprite.gameObject;
                mGO_EP.SetActive(false);
            };
            TSingleton<DynamicUILoad>.Instance.GetAtlas(GlobleConst.GetSkinResName("Expressions"), task);
        }
        mGO_Label = mLab_Text.gameObject;
        // Faces become sprites only if the atlas callback has filled mExpressionSpriteList before
        // this runs. Otherwise CreateTextFace falls back to text and the tag shows as written.
        ShowSymbol(labelTypes);
        MesssageOtherHandle();
    }

    void ResetLabel()
    {
        mPosOffsetX = 0;
        mPosOffsetY = 0;
        mMessageTextList.Clear();
        mExpressionSpriteList.Clear();
        mLab_Text.width = 0;
        mLab_Text.height = 0;
        // ResizeFreely makes each cloned label as wide as its text, and CreateTextLabel reads that
        // width to advance the cursor.
        mLab_Text.overflowMethod = UILabel.Overflow.ResizeFreely;
        mLab_Text.fontSize = mFontSize;
        mLab_Text.spacingY = mFontSpacingY;
        mLab_Text.pivot = UIWidget.Pivot.TopLeft;
        mPosStartX = mLab_Text.transform.localPosition.x;
        mPosStartY = mLab_Text.transform.localPosition.y;
        // The bubble height starts as one line plus 20 of padding and grows by one line at each
        // wrap.
        mFinalLineHeight = mFontSize + mFontSpacingY;
        mBackCellHeight = mFinalLineHeight + 20;
    }

    /// <summary>
    /// 解析信息中的表情
    /// </summary>
    /// <param name="value"></param>
    /// <param name="isSymbol"></param>
    /// <returns></returns>
    public static List<LabelType> ParseSymbol(string value, out bool isSymbol)
    {
        isSymbol = false;
        List<LabelType> list = new List<LabelType>();
        string tempValue = value;
        int start = 0;
        int index = 0;
        string pSymbol;
        string pTempStr;
        string pattern = @"\[BQ_[0-9]+\]";
        // Example: "hi[BQ_1]yo[BQ_2]" gives Text "hi", Face "[BQ_1]", Text "yo" and Face "[BQ_2]",
        // with isSymbol true. Each match is searched for in the remaining tail, so repeated tags
        // are taken in order. A string without tags gives a single Text segment, and an empty
        // string gives an empty list.
        MatchCollection rs = Regex.Matches(value, pattern);
        if (rs.Count > 0)
        {
            foreach (Match match in rs)
            {
                pSymbol = match.Value;
                start = tempValue.IndexOf(pSymbol);
                index = start + pSymbol.Length;
                if (start > -1)
                {
                    pTempStr = tempValue.Substring(0, start);
                    if (!string.IsNullOrEmpty(pTempStr))
                    {
                        list.Add(new LabelType(ChatTextType.Text, pTempStr));
                    }
                    if (!string.IsNullOrEmpty(pSymbol))
                    {
                        list.Add(new LabelType(ChatTextType.Face, pSymbol));
                        isSymbol = true;
                    }
                    tempValue = tempValue.Substring(index);
                }
            }
            if (!string.IsNullOrEmpty(tempValue))
            {
                list.Add(new LabelType(ChatTextType.Text, tempValue));
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(tempValue))
            {
                list.Add(new LabelType(ChatTextType.Text, tempValue));
            }
        }
        return list;
    }

    void ShowSymbol(List<LabelType> list)
    {
        if (list.Count == 0)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            LabelType labelType = list[i];
            if (labelType.mTextType == ChatTextType.Text)
            {
                CreateTextLabel(labelType.mText);
            }
            else if (labelType.mTextType == ChatTextType.Face)
            {
                CreateTextFace(labelType.mText);
            }
        }
    }

    /// <summary>
    /// 创建文本
    /// </summary>
    /// <param name="value"></param>
    void CreateTextLabel(string value)
    {
        GameObject goLab = Instantiate(mGO_Label) as GameObject;
        goLab.transform.parent = mTran;
        goLab.transform.localScale = Vector3.one;
        goLab.transform.localEulerAngles = Vector3.zero;

        UILabel labCell = goLab.GetComponent<UILabel>();
        // NGUIText holds static state, so it is loaded from the clone to make WrapText measure
        // with the font, size and line height the label will render with.
        NGUIText.fontSize = labCell.fontSize;
        NGUIText.fontStyle = labCell.fontStyle;
        NGUIText.finalSize = labCell.fontSize;
        NGUIText.dynamicFont = labCell.trueTypeFont;
        NGUIText.finalLineHeight = labCell.fontSize + labCell.spacingY;

        // The wrap width is whatever is left on the current line. The height is effectively
        // unlimited, so only width causes breaks.
        NGUIText.rectWidth = baseWidth - (int)mPosOffsetX;
        NGUIText.regionWidth = baseWidth - (int)mPosOffsetX;
        NGUIText.rectHeight = 100000;
        NGUIText.regionHeight = 100000;
        string formatStr = string.Empty;
        string labStr = string.Empty;
        NGUIText.WrapText(value, out formatStr);

        // Only the first wrapped line is placed here, and the recursive call handles the rest on a
        // new line. Example: baseWidth 200 and mPosOffsetX 60 give a wrap width of 140. If the
        // first line measures 130, the cursor moves to 190 and the remainder starts at X 0 one
        // line lower, with the full 200 available.
        int nextFormatIndex = formatStr.IndexOf("\n");
        if (nextFormatIndex > -1)
        {
            labStr = formatStr.Substring(0, nextFormatIndex);
        }
        else
        {
            labStr = formatStr;
        }
        labCell.text = labStr;
        int w = labCell.width;
        goLab.transform.localPosition = new Vector3(mPosStartX + mPosOffsetX, mPosStartY + mPosOffsetY, 0);
        mPosOffsetX += w;
        mBackCellWidth += w;
        // The bubble's content width never exceeds baseWidth, however many segments a line holds.
        mBackCellWidth = Mathf.Min(mBackCellWidth, baseWidth);
        mMessageTextList.Add(new MessageTextType { mGo = goLab });
        value = value.Remove(0, labStr.Length);
        // Drops a newline from the original text at the start of the remainder so it does not
        // become an empty line.
        if (value.Length > 0 && value[0] == '\n')
        {
            value = value.Substring(1);
        }
        if (value.Length > 0)
        {
            mPosOffsetX = 0;
            mPosOffsetY -= mFinalLineHeight;
            mBackCellHeight += mFinalLineHeight;
            CreateTextLabel(value);
        }
    }

    void CreateTextFace(string value)
    {
        // For example, "[BQ_3]" becomes the sprite name "BQ_3".
        string labStr = value.Replace("[", string.Empty).Replace("]", string.Empty);
        if (mExpressionSpriteList.Contains(labStr))
        {
            GameObject goEP = Instantiate(mGO_EP) as GameObject;
            goEP.SetActive(true);
            goEP.transform.parent = mTran;
            goEP.transform.localScale = Vector3.one;
            goEP.transform.localEulerAngles = Vector3.zero;
            UISprite pSprite = goEP.GetComponent<UISprite>();
            pSprite.spriteName = labStr;
            int w = pSprite.width;
            // A face that would cross baseWidth first moves to the start of the next line. Its
            // width comes from the template's mEPWidth.
            if (mPosOffsetX + w > baseWidth)
            {
                mPosOffsetX = 0;
                mPosOffsetY -= mFinalLineHeight;
                mBackCellHeight += mFinalLineHeight;
            }
            goEP.transform.localPosition = new Vector3(mPosStartX + mPosOffsetX, mPosStartY + mPosOffsetY, 0);
            mPosOffsetX += w;
            mBackCellWidth += w;
            mBackCellWidth = Mathf.Min(mBackCellWidth, baseWidth);
            mMessageTextList.Add(new MessageTextType { mTextType = ChatTextType.Face, mGo = goEP });
        }
        else
        {
            // Unknown names, or an atlas not yet loaded, show the tag as plain text.
            CreateTextLabel(value);
        }
    }

    void MesssageOtherHandle()
    {
        // Adds 36 of horizontal padding around the content.
        mBackCellWidth += 36;
        mSpr_TextBk.SetDimensions(mBackCellWidth, mBackCellHeight);
        // The item height is never below baseHeight. Example: baseHeight 80 and a bubble height of
        // 120 give adHegith 40, so the collider centre moves down 20 and its height becomes 120,
        // which keeps its top edge in place.
        Height = Mathf.Max(mBackCellHeight, baseHeight);
        Vector3 center = mCollider.center;
        Vector3 size = mCollider.size;
        int adHegith = Height - baseHeight;
        mCollider.center = new Vector3(center.x, center.y - adHegith / 2, center.z);
        mCollider.size = new Vector3(size.x, (float)Height, size.z);
    }
}
