/*
 * Base component for one chat entry in the friend chat list. InitDara stores the ChartContent,
 * takes the starting Height from the BoxCollider's y size and applies per-skin widths, while
 * Update forwards every frame to the OnProcessUpdate hook. Subclasses override the virtual hooks
 * for clicks, per-frame work and send results; the nested types pair text or face segments with
 * their string or GameObject.
 */
using UnityEngine;
using MoPhoGames.USpeak.Core;

public class ChatInterface : BaseUIGrid {

    public _talk_content_type_e mTalkType;
    public ChartContent mChartContent;
    protected int mFontSpacingY;

    protected int baseWidth = 300;
    protected int baseHeight = 100;
    protected int mEPWidth = 30;
    protected int mEPHeight = 30;
    protected int mFontSize = 30;
    protected int mFinalLineHeight = 30;
    //对话框高度
    public int Height { get; set; }
    public virtual void InitDara(ChartContent mChartContent)
    {
        this.mChartContent = mChartContent;
        // Height starts as the collider's y size, and subclasses grow it as content is laid out,
        // so the object needs a BoxCollider.
        Height = (int)GetComponent<BoxCollider>().size.y;
        SkinChange();
    }

    public virtual void ChatContontClick(GameObject obj)
    {

    }
    protected virtual void OnProcessUpdate()
    {
      
    }
    void Update()
    {
        OnProcessUpdate();
    }
    protected virtual void SkinChange()
    {
        // Only baseWidth changes, plus baseHeight for skin 11; other skin IDs keep 300x100.
        if (ConfigInfo.UISkinID == (int)_UI_SKIN_ID_.UI_SKIN_ID_2)
        {
            this.baseWidth = 430;
        }
        else if (ConfigInfo.UISkinID == (int)_UI_SKIN_ID_.UI_SKIN_ID_3)
        {
            this.baseWidth = 314;
        }
        else if (ConfigInfo.UISkinID == (int)_UI_SKIN_ID_.UI_SKIN_ID_4)
        {
            this.baseWidth = 460;
        }
        else if (ConfigInfo.UISkinID == (int)_UI_SKIN_ID_.UI_SKIN_ID_5)
        {
            this.baseWidth = 280;
        }
        else if(ConfigInfo.UISkinID == (int)_UI_SKIN_ID_.UI_SKIN_ID_8)
        {
            baseWidth = 320;
        }
        else if (ConfigInfo.UISkinID == (int)_UI_SKIN_ID_.UI_SKIN_ID_10)
        {
            this.baseWidth = 370;
        }
        else if (ConfigInfo.UISkinID == (int)_UI_SKIN_ID_.UI_SKIN_ID_11)
        {
            this.baseWidth = 460;
            this.baseHeight = 80;
        }
    }

    public class LabelType
    {
        public ChatTextType mTextType;
        public string mText;

        public LabelType(ChatTextType type, string txt)
        {
            mTextType = type;
            mText = txt;
        }
    }
    public class MessageTextType
    {
       public  ChatTextType mTextType;
       public GameObject mGo;
    }
    public enum ChatTextType
    {
        Text,
        Face,
        /// <summary>
        /// Normal has the same value as Text.
        /// </summary>
        Normal = Text,
    }

    public virtual void SendMessageReResult(bool isSucess)
    { }
}
