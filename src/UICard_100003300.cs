/*
 * Shows one card sprite, raises or lowers it when it is picked, and tweens its colour on hover.
 * Awake stores the resting Y and the base colour, which ResetCardYPosition, SetCardUp and SetState
 * return to.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UICard_100003300 : MonoBehaviour
{
    public byte CardData;
    [HideInInspector]
    public float CardStartYPosition;

    [HideInInspector]
    public bool CardIsUp;

    [HideInInspector]
    public bool IsCanHit;

    /// <summary>
    /// Colour channels run from 0 to 1, hence the division by 255.
    /// </summary>
    public Color hover = new Color(225.0f / 255f, 200.0f / 255f, 150.0f / 255f);
    public float duration = 0.2f;

    protected Color mDefaultColor;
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


    /// <summary>
    /// 按钮点击事件，选牌事件
    /// </summary>
    public bool OnSelectCard()
    {
        // Without IsCanHit the card stays where it is, and its current raised state is still
        // returned.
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
        return CardIsUp;
    }

    public void SetBackCardSprite()
    {
        gameObject.GetComponent<UISprite>().spriteName = "0_0";
    }

    public void SetCardSprite(byte cdata = 0xff)
    {
        // 0xff is the default value and means keep the current CardData.
        if (cdata != 0xff)
        {
            CardData = cdata;
        }

        // A byte is never negative, so only 0 shows the back.
        if (CardData <= 0)
        {
            gameObject.GetComponent<UISprite>().spriteName = "0_0";
            return;
        }

        // The high nibble gives the first part and the low nibble plus one gives the second. For
        // example, 0x21 gives "3_2", and 0x1D gives 13 + 1 = 14, which is turned into "2_1".
        int cardValue = CardData & 0xF0;
        int cardNumber = CardData & 0x0F;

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
        // Raises the card 18 above the stored rest height, not above the current height, so
        // repeated calls don't stack.
        transform.localPosition = new Vector3(transform.localPosition.x, CardStartYPosition + 18, transform.localPosition.z);
    }

    public void ResetCardYPosition()
    {
        CardIsUp = false;
        transform.localPosition = new Vector3(transform.localPosition.x, CardStartYPosition, transform.localPosition.z);
    }


    public virtual void SetState(State state, bool isPlaySound = false)
    {
        // Setting the same state again does nothing, so no tween or sound repeats.
        if (mState != state)
        {
            mState = state;
            if (isPlaySound && mState == State.Hover)
            {
                EventManager.Instance.Excute((uint)EventManager.EventDefine.EVENT_CardUp);
            }

            switch (mState)
            {
                case State.Hover: TweenColor.Begin(gameObject, duration, hover); break;
                // Every state but Hover, including Pressed and Disabled, tweens back to the colour
                // stored in Awake.
                default: TweenColor.Begin(gameObject, duration, mDefaultColor); break;
            }
        }
    }
}
