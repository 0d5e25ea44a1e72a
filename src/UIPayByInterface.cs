/*
 * Panel for choosing a payment method. InitUI finds the three method buttons, the close button and
 * the balance label, and stores this panel in the static instance. OnStart binds the clicks and
 * shows each method button only when ConfigInfo enables that channel. It then fills the balance
 * from the current user's money. Each method click records its PAYBYWAY in PayConfigInfo before
 * calling ShowNextUI.
 */
using UnityEngine;

public class UIPayByInterface : BaseUIPanel 
{
	/// <summary>
	/// 在支付方式中,支付按钮
	/// </summary>
	public UIButton UIBtn_Alipay;
	public UIButton UIBtn_Weixin;
	public UIButton UIBtn_Unionpay;
	public UIButton UIBtn_Close;
	
	/// <summary>
	/// 充值界面我的福豆
	/// </summary>
	public UILabel UILb_MyMoney;
	
	public static UIPayByInterface instance;
	//实例化
	protected override void InitUI()
	{
		base.InitUI();
		// instance points to the most recently initialised panel, so other code can call
		// UpdateMyMoney through it.
		instance = this;
		UIBtn_Alipay = transform.FindChild("ZF/Button_ZFB").GetComponent<UIButton>();
		UIBtn_Weixin = transform.FindChild("ZF/Button_WX").GetComponent<UIButton>();
		UIBtn_Unionpay = transform.FindChild("ZF/Button_XYK").GetComponent<UIButton>();
		UIBtn_Close = transform.FindChild("ZF/Button_Close").GetComponent<UIButton>();
		
		UILb_MyMoney = transform.FindChild("ZF/Label_FGD").GetComponent<UILabel>();
	}
	
	//一开始运行
	protected override void OnStart()
	{
		base.OnStart();
		
		EventDelegate.Set(UIBtn_Alipay.onClick, OnClick_Alipay);
		EventDelegate.Set(UIBtn_Weixin.onClick, OnClick_Weixin);
		// The union pay button is bound to OnClickBankUnion, which records YeePay; OnClickCardpay
		// is not bound to any button here.
		EventDelegate.Set(UIBtn_Unionpay.onClick,OnClickBankUnion);
		EventDelegate.Set(UIBtn_Close.onClick, OnClick_Close);
		
		// 判断是否开通相应的支付渠道
		if(ConfigInfo.IsAlipay)
		{
			if(UIBtn_Alipay != null)
				UIBtn_Alipay.gameObject.SetActive(true);
		}
		else
		{
			if(UIBtn_Alipay != null)
				UIBtn_Alipay.gameObject.SetActive(false);
		}
		
		if(ConfigInfo.IsWeiXinpay)
		{
			if(UIBtn_Weixin != null)
				UIBtn_Weixin.gameObject.SetActive(true);
		}
		else
		{
			if(UIBtn_Weixin != null)
				UIBtn_Weixin.gameObject.SetActive(false);
		}
		
		if(ConfigInfo.IsCardpay)
		{
			if(UIBtn_Unionpay != null)
				UIBtn_Unionpay.gameObject.SetActive(true);
		}
		else
		{
			if(UIBtn_Unionpay != null)
				UIBtn_Unionpay.gameObject.SetActive(false);
		}
		UpdateMyMoney();
	}
	

	
	public void UpdateMyMoney()
	{
		// Shows iMoney as a plain integer string with no formatting.
		UILb_MyMoney.text = GameManager.Instance.myUserInfo.iMoney.ToString();
	}

	/// <summary>
	/// 选择支付宝支付
	/// </summary>
	private void OnClick_Alipay()
	{
		// The choice is stored on PayConfigInfo, outside this panel, so it survives after the
		// panel closes.
		PayConfigInfo.SelectPayWay = PAYBYWAY.ALIPAY;
		ShowNextUI();
	}
	
	/// <summary>
	/// 选择充值卡支付
	/// </summary>
	private void OnClickCardpay()
	{
		PayConfigInfo.SelectPayWay = PAYBYWAY.CardPay;
		ShowCardPayUI();
	}
	
	/// <summary>
	/// 选择银联支付
	/// </summary>
	private void OnClickBankUnion()
	{
		PayConfigInfo.SelectPayWay = PAYBYWAY.YeePay;
		ShowNextUI();
	}
	
	/// <summary>
	/// 选择微信支付
	/// </summary>
	private void OnClick_Weixin()
	{
		PayConfigInfo.SelectPayWay = PAYBYWAY.WEIXIN;
		ShowNextUI();
	}
	
	/// <summary>
	/// 充值界面关闭按钮
	/// </summary>
	private void OnClick_Close()
	{
		TSingleton<UIManager>.Instance.HidePanel(this.PanelID);
	}
	
	private void ShowNextUI()
	{
		
	}
	
	private void ShowCardPayUI()
	{
	}
}
