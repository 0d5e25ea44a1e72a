/*
 * Animates a stack of coins rising beside a player, then shows the won amount in a red or green
 * box. InitData turns the rate into a stack height in 6-unit steps, capped at 30. Update grows the
 * stack at 150 units per second until it reaches that height, then hides the stack and places the
 * label above or below it. HideObject fades the effect out and then tells the player group to show
 * its money.
 */
namespace Game_40000118{
public class UIMoneyEffect_40000118 : UnityEngine.MonoBehaviour
{
	public UILabel UILbl_Money;
	public UISprite UISprite_MoneyBox;
	public UISprite UISprite_Money;
	public UnityEngine.Transform Trans_MoneyAnimation;
	
	private UIPlayerGroup_40000118 PlayerGun_;
	
	private float MoveSpeed = 150;
	
	private bool IsStartMove;
	
	private bool IsUp;
	
	private float CurrentY;
	
	private int CurrentRateNum;
	
	private int TotalRateNum;
	
	private int TotalMoneyNum;
	
	// Use this for initialization
	void Awake ()
	{
		UILbl_Money.gameObject.SetActive(false);
	}
	
	public void SetDepth(int depth)
	{
		UILbl_Money.depth = depth;
		// The box sits one depth below the label so the text draws on top.
		UISprite_MoneyBox.depth = depth -1;
	}
	
	public void InitData(int totalMoney,int rateNum,bool isRed ,bool isUp,UIPlayerGroup_40000118 PlayerGun)
	{
		PlayerGun_ = PlayerGun;
		
		CurrentY = 0;
		
		CurrentRateNum = 0;
		
		IsUp = isUp;
		
		// Rate 50 gives (50+40)/10 = 9 steps, rate 150 gives 350/20 = 17, and rate 400 gives
		// 1200/40 = 30.
		if(rateNum < 100)
		{
			TotalRateNum = (rateNum+40)/10;
		}
		else if(rateNum < 200)
		{
			TotalRateNum = (rateNum+200)/20;
		}
		else
		{
			TotalRateNum = (rateNum+800)/40;
		}
		
		if(TotalRateNum > 30)
		{
			TotalRateNum = 30;
		}
		
		UISprite_MoneyBox.spriteName = isRed ? "UI_PlayerMoneyRed" : "UI_PlayerMoneyGreen";
		
		TotalMoneyNum = totalMoney;
		
		IsStartMove = true;
	}
	
	public void HideObject()
	{
		this.GetComponent<TweenAlpha>().enabled = true;
		this.GetComponent<TweenAlpha>().SetOnFinished(DestroyMoney);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!IsStartMove)
			return;
		
		if(CurrentRateNum >= TotalRateNum)
			return;
		
		CurrentY+=UnityEngine.Time.deltaTime*MoveSpeed;
		
		// The cast applies before the division, so CurrentY 20.7 gives 3 steps and an 18-unit-high
		// sprite.
		CurrentRateNum = (int)CurrentY/6;
		
		UISprite_Money.SetDimensions(26,CurrentRateNum*6); 
		
		Trans_MoneyAnimation.localPosition  = new UnityEngine.Vector3(Trans_MoneyAnimation.localPosition.x,CurrentY+15,Trans_MoneyAnimation.localPosition.z);
		
		if(CurrentRateNum >= TotalRateNum)
		{
			Trans_MoneyAnimation.gameObject.SetActive(false);
			
			UILbl_Money.gameObject.SetActive(true);
			
			if(IsUp)
			{
				UILbl_Money.transform.localPosition = new UnityEngine.Vector3(0,CurrentRateNum*6+20,0);
			}
			else
			{
				UILbl_Money.transform.localPosition = new UnityEngine.Vector3(0,CurrentRateNum*6-3,0);
			}
			
			UILbl_Money.text = TotalMoneyNum.ToString();
			
			UISprite_MoneyBox.SetDimensions(UILbl_Money.width+8,18);
		}
		
	}
	void DestroyMoney()
	{
		this.enabled = false;
		PlayerGun_.ShowMoney();
	}
}
}
