/*
 * Grows a coin stack in 6-unit steps and then shows the amount. InitData picks the stack height
 * from the rate, sets the box colour and starts Update. Update raises the stack at 150 units per
 * second until it is tall enough, then hides the stack animation, shows the amount label and fits
 * the box around it. HideObject fades the panel and, when the fade ends, disables this component
 * and tells the player group to show its money.
 */
using UnityEngine;
using Game_Fish;

namespace Game_42000106
{
    public class UIMoneyEffect_42000106 : MonoBehaviour
    {
        public UILabel UILbl_Money;
        public UISprite UISprite_MoneyBox;
        public UISprite UISprite_Money;
        public Transform Trans_MoneyAnimation;
        bool IsStartMove = false;

        bool IsUp;
        float CurrentY;
        int CurrentRateNum;
        int TotalRateNum;
        int TotalMoneyNum;
        UIPlayerGroup_42000106 PlayerGun_;

        float MoveSpeed = 150;

        void Awake()
        {
            // The label stays hidden until the stack finishes growing.
            UILbl_Money.gameObject.SetActive(false);
        }

        public void SetDepth(int depth)
        {
            UILbl_Money.depth = depth;
            // The box is one depth lower, so the label draws over it.
            UISprite_MoneyBox.depth = depth - 1;
        }

        public void InitData(int totalMoney, int rateNum, bool isRed, bool isUp, UIPlayerGroup_42000106 PlayerGun)
        {
            PlayerGun_ = PlayerGun;
            CurrentY = 0;
            CurrentRateNum = 0;
            IsUp = isUp;
            // Integer division sets the step count. Rate 50 gives 90/10 = 9 steps, rate 150 gives
            // 350/20 = 17, and rate 1000 gives 1800/40 = 45, which is capped at 30.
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
                // At most 30 steps, a stack 180 units tall.
                TotalRateNum = 30;
            }
            UISprite_MoneyBox.spriteName = isRed ? "UI_PlayerMoneyRed" : "UI_PlayerMoneyGreen";

            TotalMoneyNum = totalMoney;
            IsStartMove = true;
        }

        public void HideObject()
        {
            GetComponent<TweenAlpha>().enabled = true;
            GetComponent<TweenAlpha>().SetOnFinished(DestroyMoney);
        }

        void Update()
        {
            if (!IsStartMove)
                return;
            if (CurrentRateNum >= TotalRateNum)
                return;

            CurrentY += Time.deltaTime * MoveSpeed;
            // The cast applies before the division, so CurrentY 40.5 gives 40/6 = 6 whole steps.
            CurrentRateNum = (int)CurrentY / 6;
            UISprite_Money.SetDimensions(32, CurrentRateNum * 6);
            // The stack animation stays 15 units above the current height.
            Trans_MoneyAnimation.localPosition = new Vector3(Trans_MoneyAnimation.localPosition.x, CurrentY + 15, Trans_MoneyAnimation.localPosition.z);
            if (CurrentRateNum >= TotalRateNum)
            {
                Trans_MoneyAnimation.gameObject.SetActive(false);
                UILbl_Money.gameObject.SetActive(true);
                if (IsUp)
                {
                    // Above the stack the label sits 20 units over its top. Otherwise it sits 3
                    // units below the top.
                    UILbl_Money.transform.localPosition = new Vector3(0, CurrentRateNum * 6 + 20, 0);
                }
                else
                {
                    UILbl_Money.transform.localPosition = new Vector3(0, CurrentRateNum * 6 - 3, 0);
                }
                UILbl_Money.text = TotalMoneyNum.ToString();
                // The box is 8 units wider than the label text and 18 units tall.
                UISprite_MoneyBox.SetDimensions(UILbl_Money.width + 8, 18);
            }
        }

        void DestroyMoney()
        {
            // Disabling stops Update. The game object itself is kept.
            this.enabled = false;
            PlayerGun_.ShowMoney();
        }
    }
}
