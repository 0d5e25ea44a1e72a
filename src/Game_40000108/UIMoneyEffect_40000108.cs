/*
 * Draws a rising stack of coins and then shows the total amount. InitData turns the rate into a
 * number of 6-pixel steps, capped at 30, and starts Update. Update raises CurrentY by 150 per
 * second, grows the coin sprite in whole steps and lifts the animation object. Once the step count
 * is reached, it swaps the animation for a label showing the total and sizes the box to fit it.
 * HideObject later fades the effect out and calls ShowMoney on the player group.
 */
using UnityEngine;


namespace Game_40000108
{
    public class UIMoneyEffect_40000108 : MonoBehaviour
    {

        public UILabel UILbl_Money;
        public UISprite UISprite_MoneyBox;
        public UISprite UISprite_Money;
        public Transform Trans_MoneyAnimation;

        float MoveSpeed = 150;//上升高度

        bool IsStartMove;
        bool IsUp;
        float CurrentY;
        int CurrentRateNum;
        int TotalRateNum;
        int TotalMoneyNum;
        UIPlayerGroup_40000108 PlayerGun_;
        // Use this for initialization
        void Awake()
        {
            // The label stays hidden until the stack has finished growing.
            UILbl_Money.gameObject.SetActive(false);
        }
        public void SetDepth(int depth)
        {
            UILbl_Money.depth = depth;
            // The box sits one depth below the label, so the label draws on top of it.
            UISprite_MoneyBox.depth = depth - 1;
        }
        public void InitData(int totalMoney, int rateNum, bool isRed, bool isUp,UIPlayerGroup_40000108 PlayerGun)
        {
            PlayerGun_ = PlayerGun;
            CurrentY = 0;
            CurrentRateNum = 0;
            IsUp = isUp;

            if (rateNum < 100)
            {
                // For example, rate 50 gives (50+40)/10 = 9 steps, rate 150 gives 350/20 = 17, and
                // rate 500 gives 1300/40 = 32, which is then capped to 30.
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
            GetComponent<TweenAlpha>().enabled = true;
            // The fade runs first; DestroyMoney runs only after the TweenAlpha finishes.
            GetComponent<TweenAlpha>().SetOnFinished(DestroyMoney);
        }
        // Update is called once per frame
        void Update()
        {
            if (IsStartMove == false)
            {
                return;
            }
            if (CurrentRateNum >= TotalRateNum)
            {
                return;
            }

            CurrentY += Time.deltaTime * MoveSpeed;
            // The cast applies to CurrentY before the integer division, so CurrentY 40 gives 6
            // steps and a sprite height of 36.
            CurrentRateNum = (int)CurrentY / 6;
            UISprite_Money.SetDimensions(32, CurrentRateNum * 6);
            // The animation object is kept 15 units above the current stack height.
            Trans_MoneyAnimation.localPosition = new Vector3(Trans_MoneyAnimation.localPosition.x, CurrentY + 15, Trans_MoneyAnimation.localPosition.z);

            if (CurrentRateNum >= TotalRateNum)
            {
                Trans_MoneyAnimation.gameObject.SetActive(false);
                UILbl_Money.gameObject.SetActive(true);
                if (IsUp)
                {
                    // The label sits 20 units above the stack top when IsUp is set, or 3 units
                    // below it otherwise.
                    UILbl_Money.transform.localPosition = new Vector3(0, CurrentRateNum * 6 + 20, 0);
                }
                else
                {
                    UILbl_Money.transform.localPosition = new Vector3(0, CurrentRateNum * 6 - 3, 0);
                }
                UILbl_Money.text = TotalMoneyNum.ToString();
                // The box is 8 pixels wider than the label and 18 pixels tall.
                UISprite_MoneyBox.SetDimensions(UILbl_Money.width + 8, 18);

            }
        }

        void DestroyMoney()
        {
            this.enabled = false;
            PlayerGun_.ShowMoney();

        }
    }
}
