/*
 * Renders and moves one card: it turns a packed card byte into a sprite name, raises or lowers the
 * card on selection, and tweens its tint on state changes. Awake captures the resting Y position
 * and the widget colour, and the lift, reset and tint code all works from those captured values.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UICard_10306600 : MonoBehaviour
{
    /// <summary>
    /// Packed card byte: the high nibble gives the first part of the sprite name and the low nibble
    /// the second; 0 draws the "0_0" sprite.
    /// </summary>
    public byte CardData;
    [HideInInspector]
    public float CardStartYPosition;

    [HideInInspector]
    public bool CardIsUp;

    [HideInInspector]
    public bool IsCanHit;

    public Color hover = new Color(225.0f / 255f, 200.0f / 255f, 150.0f / 255f);
    public float duration = 0.2f;

    /// <summary>
    /// Widget colour captured in Awake; SetState tweens back to it for every state except Hover.
    /// </summary>
    protected Color mDefaultColor;
    /// <summary>
    /// Starts as Normal, the enum's first value, so SetState(State.Normal) on a fresh card changes
    /// nothing.
    /// </summary>
    protected State mState;

    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    void Awake()
    {
        CardStartYPosition = transform.localPosition.y;

        mDefaultColor = gameObject.GetComponent<UIWidget>().color;
    }

    protected virtual void OnHover(bool isOver) 
    {
    }

    protected virtual void OnDragOut() { SetState(State.Normal); }

	void Start () 
    {
   
	}

    void OnClick()
    {

    }


    /// <summary>
    /// 按钮点击事件，选牌事件
    /// </summary>
    public void OnSelectCard()
    {
        // Selection toggles only while IsCanHit is set, and each call flips between raised and
        // resting.
        if (IsCanHit == true)
        {
            if (CardIsUp)
            {
                ResetCardYPosition();
            }
            else
            {
                SetCardUp();
            }
        }


    }

    public void SetBackCardSprite()
    {
        gameObject.GetComponent<UISprite>().spriteName = "0_0";
    }

    public void SetCardSprite(byte cdata = 0xff)
    {
        // The default 0xff means "keep the current CardData" and only redraws it.
        if (cdata != 0xff)
        {
            CardData = cdata;
        }

        if (CardData <= 0)
        {
            gameObject.GetComponent<UISprite>().spriteName = "0_0";
            return;
        }

        int cardValue = CardData & 0xF0;
        int cardNumber = CardData & 0x0F;

        // Example: 0x1D gives 0x10/0x10+1 = 2 and 13%14+1 = 14, which wraps to 1, so the sprite is
        // "2_1"; 0x1C gives "2_13".
        cardValue = (cardValue / 0x10) + 1;
        cardNumber = cardNumber % 14 + 1;//其它模式下要处理1-K的转化成1-13的数字！以方便图片显示
        if (cardNumber == 14)
        {
            cardNumber = 1;
        }

        gameObject.GetComponent<UISprite>().spriteName = cardValue + "_" + cardNumber;
    }


    public void SetCardUp()
    {
        CardIsUp = true;
        // The offset is from the resting height, not the current height, so repeated calls do not
        // stack.
        transform.localPosition = new Vector3(transform.localPosition.x, CardStartYPosition + 18, transform.localPosition.z);
    }

    public void ResetCardYPosition()
    {
        CardIsUp = false;
        transform.localPosition = new Vector3(transform.localPosition.x, CardStartYPosition, transform.localPosition.z);
    }


    public virtual void SetState(State state)
    {
        if (mState != state)
        {
            mState = state;

            switch (mState)
            {
                case State.Hover: TweenColor.Begin(gameObject, duration, hover); break;
                default: TweenColor.Begin(gameObject, duration, mDefaultColor); break;
            }
        }
    }
}
