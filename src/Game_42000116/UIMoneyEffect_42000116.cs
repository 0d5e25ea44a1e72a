/*
 * Animates a money stack growing upward, then shows the amount in a red or green box. InitData
 * sets the amount, box colour and label placement, and works out a target step count from the
 * rate. Update raises the stack in 6-pixel steps at 150 units per second until it reaches that
 * count, then hides the moving node and shows the label. HideObject fades the object and, when the
 * fade ends, disables this component and tells the player group to show its money.
 */
using UnityEngine;

namespace Game_42000116
{
    /// <summary>
    /// 增减金币动画
    /// </summary>
    public class UIMoneyEffect_42000116 : MonoBehaviour
	{
		public UILabel UILbl_Money;
		public UISprite UISprite_MoneyBox;
		public UISprite UISprite_Money;
        
        /// <summary>
        /// 货币的动作节点
        /// </summary>
        public Transform Trans_MoneyAnimation;
		
		private float MoveSpeed = 150f;
		
		private bool IsStartMove = false;
		
		private bool IsUp = false;
		
		private float CurrentY = 0f;
		
		private int CurrentRateNum =0;
		
		private int TotalRateNum = 0;

        private int TotalMoneyNum = 0;

		private UIPlayerGroup_42000116 PlayerGun_;
		
		void Awake ()
		{
			UILbl_Money.gameObject.SetActive(false);//隐藏数字
		}
		
		/// <summary>
		/// 设置层次
		/// </summary>
		/// <param name="depth"></param>
		public void SetDepth (int depth)
		{
			UILbl_Money.depth = depth;
			UISprite_MoneyBox.depth = depth - 1;
		}
		
		//初始化数据
		public void InitData (int totalMoney,int rateNum, bool isRed, bool isUp, UIPlayerGroup_42000116 PlayerGun)
		{
            PlayerGun_ = PlayerGun;
            CurrentY = 0;
            CurrentRateNum = 0;
			IsUp = isUp;
			
			// Larger rates add steps more slowly. With integer division, rate 60 gives (60+40)/10
			// = 10 steps, 150 gives 350/20 = 17, and 400 gives 1200/40 = 30.
			if(rateNum < 100){
				TotalRateNum = (rateNum + 40) / 10;
            } else if (rateNum < 200)
            {
                TotalRateNum = (rateNum + 200) / 20;
            }else{
				TotalRateNum = (rateNum + 800) / 40;
			}
			// The cap limits the stack to 30 steps, which is 180 pixels.
			if(TotalRateNum > 30){
				TotalRateNum = 30;
			}
			UISprite_MoneyBox.spriteName = isRed ? "UI_PlayerMoneyRed" : "UI_PlayerMoneyGreen";
			TotalMoneyNum = totalMoney;
			IsStartMove = true;
		}
		
		public void HideObject ()
		{
			GetComponent<TweenAlpha>().enabled = true;
            GetComponent<TweenAlpha>().SetOnFinished(DestroyMoney);
		}
		
		void Update ()
		{
			if (!IsStartMove){
                return;
			}
			
			if(CurrentRateNum >= TotalRateNum){
                return;
			}
			
			CurrentY += Time.deltaTime * MoveSpeed;
			// The height is truncated to whole 6-pixel steps: CurrentY 20.5 gives step 3 and an
			// 18-pixel sprite, while the moving node sits at CurrentY + 15.
			CurrentRateNum = (int)CurrentY / 6;
			
			UISprite_Money.SetDimensions(26,CurrentRateNum * 6);
			Trans_MoneyAnimation.localPosition = new Vector3(Trans_MoneyAnimation.localPosition.x,CurrentY + 15,Trans_MoneyAnimation.localPosition.z);
			if(CurrentRateNum >= TotalRateNum){
				Trans_MoneyAnimation.gameObject.SetActive(false);//隐藏圆弧
				UILbl_Money.gameObject.SetActive(true);
				// An upward label sits 20 pixels above the top of the stack, and any other label
				// sits 3 pixels below it.
				if(IsUp){
					UILbl_Money.transform.localPosition = new Vector3(0,(float)(CurrentRateNum * 6 + 20),0);
				}else{
					UILbl_Money.transform.localPosition = new Vector3(0,(float)(CurrentRateNum * 6 - 3),0);
				}
				UILbl_Money.text = TotalMoneyNum.ToString();//显示数字
				// The box is sized to the label's width plus 8, at a fixed height of 18.
				UISprite_MoneyBox.SetDimensions(UILbl_Money.width + 8 , 18);
			}
		}

		void DestroyMoney ()
		{
			enabled = false;
            // PlayerGun_ comes from InitData, so InitData must run before the fade can finish
            // here.
            PlayerGun_.ShowMoney();
		}
	}
}
