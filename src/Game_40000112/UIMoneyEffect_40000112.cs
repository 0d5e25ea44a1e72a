/*
 * Shows a money stack that grows in 6-pixel steps until it reaches a step count derived from the
 * rate. It then reveals the total in a red or green box. InitData sets the count and starts
 * growth, and Update animates it. HideObject fades the effect out and then calls ShowMoney on the
 * player group passed to InitData. The label stays hidden from Awake until the stack is complete.
 */
using UnityEngine;

namespace Game_40000112
{
    public class UIMoneyEffect_40000112 : MonoBehaviour
    {
        public UILabel UILbl_Money;
        public UISprite UISprite_MoneyBox;
        public UISprite UISprite_Money;
        public Transform Trans_MoneyAnimation;

        bool IsStartMove = false;
        bool IsUp = false;
        float CurrentY = 0.0f;
        private float MoveSpeed = 150.0f;
        private int CurrentRateNum = 0;
        private int TotalRateNum = 0;

    
        int TotalMoneyNum = 0;

        UIPlayerGroup_40000112 PlayerGun_;
        void Awake()
        {
            UILbl_Money.gameObject.SetActive(false);
        }
        public void SetDepth(int depth)
        {
            UILbl_Money.depth = depth;
            // The box is drawn one depth below the label so the text stays on top.
            UISprite_MoneyBox.depth = depth - 1;
        }
        public void InitData(int totalMoney, int rateNum, bool isRed, bool isUp, UIPlayerGroup_40000112 PlayerGun)
        {
            PlayerGun_ = PlayerGun;
            CurrentY = 0;
            CurrentRateNum = 0;
            IsUp = isUp;
            // Each band gets its own divisor. For example, rate 50 gives (90)/10 = 9 steps, 150
            // gives 350/20 = 17, and 500 gives 1300/40 = 32. That last value is capped to 30, so
            // the stack is at most 180 pixels tall.
            if (rateNum < 100)
            {
                TotalRateNum = (rateNum + 40) / 10;
            }
            else if (rateNum < 200)
            {
                TotalRateNum = (rateNum + 200) / 20;
            }
            else
            {
                TotalRateNum = (rateNum + 800) / 40;
            }
            if (TotalRateNum > 30)
            {
                TotalRateNum = 30;
            }
            UISprite_MoneyBox.spriteName = isRed ? "UI_PlayerMoneyRed" : "UI_PlayerMoneyGreen";
            TotalMoneyNum = totalMoney;

            IsStartMove = true;


        }
        public void HideObject()
        {
            // This needs a TweenAlpha on the same object, and DestroyMoney runs when the fade
            // finishes.
            GetComponent<TweenAlpha>().enabled = true;
            GetComponent<TweenAlpha>().SetOnFinished(DestroyMoney);
        }
        void Update()
        {
            if (!IsStartMove)
            {
                return;
            }
            // Returning once the target is reached means the label and box setup below runs a
            // single time.
            if (CurrentRateNum >= TotalRateNum)
            {
                return;
            }

            CurrentY += UnityEngine.Time.deltaTime * MoveSpeed;
            // The cast applies before the division. CurrentY 13.7 becomes 13, and 13/6 gives 2
            // steps and a height of 12.
            CurrentRateNum = (int)CurrentY / 6;
            UISprite_Money.SetDimensions(26, CurrentRateNum * 6);
            // The coin animation rides 15 units above the current growth height.
            Trans_MoneyAnimation.localPosition = new Vector3(Trans_MoneyAnimation.localPosition.x, CurrentY + 15, Trans_MoneyAnimation.localPosition.z);
            if (CurrentRateNum >= TotalRateNum)
            {
                Trans_MoneyAnimation.gameObject.SetActive(false);
                UILbl_Money.gameObject.SetActive(true);
                if (IsUp)
                {
                    // An upward stack puts the label 20 units above its top, and a downward one
                    // puts it 3 units below.
                    UILbl_Money.transform.localPosition = new Vector3(0.0f, CurrentRateNum * 6 +20, 0);
                }
                else
                {
                    UILbl_Money.transform.localPosition = new Vector3(0.0f, CurrentRateNum * 6 -3, 0);
                }
                UILbl_Money.text = TotalMoneyNum.ToString();
                // The box is sized to the label text plus 8 pixels of padding at a fixed height of
                // 18.
                UISprite_MoneyBox.SetDimensions(UILbl_Money.width + 8, 18);
            }

        }

        private void  DestroyMoney()
        {
            // Only this component is disabled, and the game object itself is left in place.
            enabled = false;
            PlayerGun_.ShowMoney();

        }
    }
}
