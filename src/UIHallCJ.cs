/*
 * Runs a daily prize wheel panel. Opening it by click or drag schedules a start sound and a result
 * request. SetCJResult reads the award id that UpdateCJList stored, picks a stop slot and sets
 * PanCurState to 0. Update then drives a state machine from that field: a spin with a deflecting
 * pointer bar, one of two settle steps, then the result note. Chained Invoke calls then spawn
 * coins, tween them, destroy them, request the player's money and hide the panel. Closing by hand
 * cancels any pending timed step.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHallCJ : BaseUIPanel
{
    public UIButton UI_Btn_Open;
    public UIButton UI_Btn_Close;
    public Transform UI_Pan;//转盘
    /// <summary>
    /// The transform of this collider is rotated as the pointer bar that each passing slot pushes.
    /// </summary>
    public BoxCollider BarCollider;
    public List<UILabel> RewardList = new List<UILabel>();//金币显示
    public GameObject GameObjectCoin;
    BoxCollider _boxColliderBtnOpen;
    UIPlayAnimation _animBtnOpen;
    /// <summary>
    /// Slot widths per prize. They sum to 30, matching the modulo 30 that PanRotation uses to find
    /// the stop slot.
    /// </summary>
    int[] PanRates = new int[] { 1, 6, 2, 4, 3, 4, 6, 4 };//比例
    /// <summary>
    /// Slots passed so far, starting at 1. It advances when the angle passes -16, then every
    /// further 12 degrees (-28, -40, ...).
    /// </summary>
    int PanIndex = 1;
    float PanCurTime = 0;
    List<long> RewardValues = new List<long>();//金币表
    List<string> RewardNote = new List<string>();//描述表
    long GetReward;//获得的金币
    string GetNote;//获得的描述
    /// <summary>
    /// Spin state read by Update: 0 spins, 6 springs the bar back, 5 rolls the wheel back, 3
    /// finishes and 4 is idle. It starts idle, so nothing moves until SetCJResult runs.
    /// </summary>
    int PanCurState = 4;
    int PanStopIndex;
    float PanSpeed = 0;
    /// <summary>
    /// Current wheel angle. It only grows more negative while state 0 runs.
    /// </summary>
    float PanLastAngle;
    float ToBackAngle;
    bool IsPlayMusic = false;
    List<GameObject> CoinList = new List<GameObject>();
    float MinRotSpeed = 3f;
    /// <summary>
    /// Either 0 or 1, drawn for each spin. It picks the settle style and lowers the stop slot by
    /// one when it is 1.
    /// </summary>
    int IsBack = 0;
    /// <summary>
    /// Random angle in 13..15.1 past the slot edge where an IsBack 1 spin stops.
    /// </summary>
    float StopAngle;
    int[] Coins = new int[] { 1, 2, 3, 4, 6, 8, 6, 10 };
    int[] Counts = new int[] { 1, 1, 1, 1, 1, 1, 2, 2 };
    int CoinCount;
    int CoinLast;
    protected int CoinPositionY = -320;
    int Coin;
    protected bool IsPlayRollSound = true;
    int m_iAwardId = 0;
    protected override void OnStart()
    {
        base.OnStart();
        if (UI_Btn_Open != null)
        {
            // Resized to a 55 by 200 hit area, so the button takes both clicks and drags.
            _boxColliderBtnOpen = UI_Btn_Open.gameObject.GetComponent<BoxCollider>();
            if (_boxColliderBtnOpen)
            {
                _boxColliderBtnOpen.enabled = true;
                _boxColliderBtnOpen.center = Vector3.zero;
                _boxColliderBtnOpen.size = new Vector3(55f, 200f, 0f);
            }
            _animBtnOpen = UI_Btn_Open.gameObject.GetComponent<UIPlayAnimation>();
            EventDelegate.Set(UI_Btn_Open.onClick, OnCjOpen);
            UIEventListener.Get(UI_Btn_Open.gameObject).onDrag = OnOpenDrag;
        }
        if (UI_Btn_Close != null)
        {
            EventDelegate.Set(UI_Btn_Close.onClick, OnCjClose);
        }
        if (GameObjectCoin != null)
        {
            GameObjectCoin.SetActive(false);
        }
    }
    
    protected virtual void OnOpenDrag(GameObject go, Vector2 delta)
	{
		// A drag longer than 8 units opens the wheel once. Disabling the collider keeps later
		// drags from firing it again.
		if (delta.magnitude > 8f && _boxColliderBtnOpen != null && _boxColliderBtnOpen.enabled)
		{
			_boxColliderBtnOpen.enabled = false;
			OnCjOpen();
			if (_animBtnOpen != null)
			{
				_animBtnOpen.Play(true,false);
			}
		}
	}
    /// <summary>
    /// 更新转盘
    /// </summary>
    /// <param name="RewardInfo"></param>
    public void UpdateCJList(List<TagDWRouletteInfo> RewardInfo, int awardId)
    {
        // Both lists fill in RewardInfo order, not iUIIndex order. HandleCoin later indexes
        // RewardValues by award id minus one.
        RewardValues.Clear();
        RewardNote.Clear();
        for (int i = 0; i < RewardInfo.Count; i++)
        {
            // iUIIndex is 1-based. Entries whose slot is past the last label are skipped and never
            // reach the value lists.
            if (RewardInfo[i].iUIIndex - 1 < RewardList.Count)
            {
                UILabel lbl = RewardList[RewardInfo[i].iUIIndex - 1];
                TagDWRouletteInfo info = RewardInfo[i];
                lbl.text = info.iGameMoeny.ToString();
                RewardValues.Add(RewardInfo[i].iGameMoeny);
                RewardNote.Add(RewardInfo[i].Note);
            }
        }
        // This must run before SetCJResult, which reads this id to choose the stop slot.
        m_iAwardId = awardId;
    }
    /// <summary>
    /// 刷新转盘减去金钱
    /// </summary>
    /// <param name="tip">特别的提示</param>
	public void SetCJResult(string tip = "")
    {
        if (TSingleton<User>.Instance != null && TSingleton<User>.Instance.UserInfo != null)
        {
            //刷新玩家玩家金币
            NetController.Instance.ReqGetUserMoney(TSingleton<User>.Instance.UserInfo.uiUserID);
        }
        
        Debuger.LogTip("m_iAwardId=" + m_iAwardId);
        int  index = m_iAwardId;
        // A negative id returns before PanCurState is set, so the wheel never spins.
        if (index < 0)
        {
            Debuger.Log("index is out of rang : index=" + index);
            return;
        }
        int stop = 0;
        // Id 1 maps to stop 1, and any other id maps to 10 minus the id; for example, id 3 gives
        // stop 7.
        stop = index != 1 ? (10 - index) : index;
       
        //暂时避免超过数组界限
        if (RewardValues.Count > index)
        {
            GetReward = RewardValues[index];
        }

        if (string.IsNullOrEmpty(tip))
        {
            GetNote = RewardNote[m_iAwardId-1];
        }
        else
        {
            GetNote = tip;
        }

        PanIndex = 1;
		PanCurTime = 0;
		IsBack = Random.Range(0, 2);
		StopAngle = Random.Range(13f, 15.1f);
		PanCurState = 0;
		int minIndex = 0;
		// The stop slot is drawn from the prize's band of PanRates. For stop 7, the first seven
		// rates sum to 26 and the seventh is 6, so PanStopIndex falls in 21..26, or one lower when
		// IsBack is 1.
		if (stop > 1)
		{
			for (int j = 0; j < stop; j++)
			{
				minIndex += PanRates[j];
			}
			PanStopIndex = Random.Range(minIndex - PanRates[stop - 1] + 1, minIndex + 1);
			PanStopIndex = ((IsBack < 1) ? (PanStopIndex) : (PanStopIndex - 1));
		}
		else
		{
			// Stop 1 always lands on slot 1 with the roll-back settle.
			PanStopIndex = 1;
			IsBack = 0;
		}
		CoinList.Clear();
	}

	protected virtual void PlayStart()
	{
		if (IsInvoking("PlayStart"))
		{
			CancelInvoke("PlayStart");
		}
		SoundManager.Instance.PlaySound("Start");
	}

	private void OnCjClose()
	{
		// Pending steps are cancelled first, so a delayed OpenReward or DestoryCoin cannot run
		// after closing.
		CancelAllInvoke();
        SoundManager.Instance.PlaySound("ButtonClick");
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_CJ);
        GameManager.Instance.ShowPromptBindAccount();
    }

	protected virtual void OnCjOpen()
	{
		// The start sound plays after half a second and the server request goes out after one
		// second.
		Invoke("PlayStart", 0.5f);
		Invoke("OpenReward", 1f);
	}

	private void OpenReward()
	{
		if (IsInvoking("OpenReward"))
		{
			CancelInvoke("OpenReward");
		}
		// Also disabled here, so a click cannot request a second result while the first is
		// pending.
		if ((bool)_boxColliderBtnOpen)
		{
			_boxColliderBtnOpen.enabled = false;
		}
        NetController.Instance.ReqDailyCJResultOperation();
	}

	private void Update()
	{
		switch (PanCurState)
		{
		case 0:
			PanRotation();
			break;
		case 5:
			PanBack();
			break;
		case 6:
			PanRotationTO();
			break;
		case 3:
			PanRotationEnd();
			break;
		}
	}

	private void PanRotation()
	{
		PanCurTime += Time.deltaTime;
		// Slowing only begins 40 slots past the stop slot (41 with IsBack), which is more than one
		// full 30-slot turn.
		int extraTurns = ((IsBack == 1) ? 41 : 40);
		if (PanIndex >= PanStopIndex + extraTurns)
		{
			if (PanSpeed != MinRotSpeed)
			{
				// Speed drops by 55 per second down to a floor of MinRotSpeed.
				PanSpeed -= Time.deltaTime * 55f;
				PanSpeed = ((PanSpeed < MinRotSpeed) ? MinRotSpeed : PanSpeed);
			}
		}
		else if (PanCurTime <= 1.1f)
		{
			// Speed is spin time times 100, capped at 255 after 1.1 seconds; the cap is reached at
			// 2.55 seconds.
			PanSpeed = PanCurTime * 100f;
		}
		else
		{
			PanSpeed = PanCurTime * 100f;
			PanSpeed = ((PanSpeed > 255f) ? 255f : PanSpeed);
		}
		float angle = 0f;
		float angle2 = 0f;
		// Settling is checked only once the wheel is slow and PanIndex matches the stop slot
		// modulo 30.
		if (PanSpeed <= 20f && PanIndex % 30 == PanStopIndex % 30)
		{
			// With IsBack 1, the wheel halts StopAngle past the slot edge and only the bar springs
			// back. Otherwise the wheel overshoots by 8 degrees and PanBack rolls it back.
			if (PanLastAngle <= (float)(-(PanIndex - 1) * 12) - StopAngle && IsBack == 1)
			{
				ToBackAngle = BarCollider.gameObject.transform.localEulerAngles.z;
				PanCurState = 6;
				return;
			}
			if (PanLastAngle <= (float)(-(PanIndex - 1) * 12 - 8) && IsBack != 1)
			{
				ToBackAngle = BarCollider.gameObject.transform.localEulerAngles.z;
				PanCurState = 5;
				return;
			}
			angle = PanLastAngle - PanSpeed * Time.deltaTime;
		}
		else
		{
			angle = PanLastAngle - PanSpeed * Time.deltaTime;
		}
		PanLastAngle = angle;
		UI_Pan.localEulerAngles = new Vector3(0f, 0f, angle);
		// Passing 16 degrees beyond the current slot edge advances PanIndex and rearms the tick
		// sound.
		if (angle < (float)(-(PanIndex - 1) * 12 - 16))
		{
			IsPlayMusic = false;
			PanIndex++;
		}
		// The bar's swing limits grow with speed: at speed 0 it moves between 0 and 32 degrees,
		// and at 255 between 28 and 36.
		float start = Linear(0f, 28f, PanSpeed / 255f);
		float end = Linear(32f, 36f, PanSpeed / 255f);
		// In each speed band, the bar is pushed from start toward end across the first window of a
		// slot, then returns over the next window.
		if (PanSpeed < 100f)
		{
			if (angle <= (float)(-(PanIndex - 1) * 12) - 3.8f && angle >= (float)(-(PanIndex - 1) * 12 - 12))
			{
				angle2 = Linear(start, end, ((float)(-(PanIndex - 1) * 12) - 4f - angle) / 8.2f);
				BarCollider.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, angle2);
			}
			else if (angle <= (float)(-(PanIndex - 1) * 12 - 12) && angle >= (float)(-(PanIndex - 1) * 12 - 14))
			{
				angle2 = Linear(end, start, ((float)(-(PanIndex - 1) * 12) - 11f - angle) / 2f);
				BarCollider.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, angle2);
			}
		}
		else if (PanSpeed < 200f)
		{
			if (angle <= (float)(-(PanIndex - 1) * 12) - 3.8f && angle >= (float)(-(PanIndex - 1) * 12 - 11))
			{
				angle2 = Linear(start, end, ((float)(-(PanIndex - 1) * 12) - 4f - angle) / 7.2f);
				BarCollider.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, angle2);
			}
			else if (angle <= (float)(-(PanIndex - 1) * 12 - 11) && angle >= (float)(-(PanIndex - 1) * 12 - 16))
			{
				angle2 = Linear(end, start, ((float)(-(PanIndex - 1) * 12) - 4f - angle) / 5f);
				BarCollider.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, angle2);
			}
		}
		else if (angle <= (float)(-(PanIndex - 1) * 12) - 3.8f && angle >= (float)(-(PanIndex - 1) * 12 - 11))
		{
			angle2 = Linear(start, end, ((float)(-(PanIndex - 1) * 12) - 4f - angle) / 7.2f);
			BarCollider.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, angle2);
		}
		else if (angle <= (float)(-(PanIndex - 1) * 12 - 11) && angle >= (float)(-(PanIndex - 1) * 12 - 16))
		{
			angle2 = Linear(end, start, ((float)(-(PanIndex - 1) * 12) - 4f - angle) / 5f);
			BarCollider.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, angle2);
		}
		// Plays one tick per slot, 12 degrees past the slot edge.
		if (angle < (float)(-(PanIndex - 1) * 12 - 12) && !IsPlayMusic)
		{
			IsPlayMusic = true;
			if (IsPlayRollSound)
			{
				SoundManager.Instance.PlaySound("Reel1");
			}
		}
	}

	private void PanRotationTO()
	{
		// The bar returns toward 0 at 20 degrees per second. Reaching 0 hands over to state 3.
		PanSpeed = 20f;
		ToBackAngle -= PanSpeed * Time.deltaTime;
		if (ToBackAngle < 0f)
		{
			PanCurState = 3;
			ToBackAngle = 0f;
		}
		BarCollider.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, ToBackAngle);
	}

	private void PanBack()
	{
		// The wheel turns back at MinRotSpeed until it is within 3.8 degrees of the slot edge. It
		// then snaps to 3.7 degrees past the edge, and the bar resets.
		PanSpeed = MinRotSpeed;
		float num = PanLastAngle + PanSpeed * Time.deltaTime;
		if (PanLastAngle > (float)(-(PanIndex - 1) * 12) - 3.8f)
		{
			PanCurState = 3;
			num = (float)(-(PanIndex - 1) * 12) - 3.7f;
			UI_Pan.localEulerAngles = new Vector3(0f, 0f, num);
			BarCollider.gameObject.transform.localEulerAngles = Vector3.zero;
			return;
		}
		// Measures how far the wheel has come back from the 8-degree overshoot. Over 5.2 degrees
		// of that, the bar moves from ToBackAngle to -4.
		float num2 = num + (float)((PanIndex - 1) * 12) + 8f;
		num2 = ((num2 < 0f) ? 0f : num2);
		float angle = Linear(ToBackAngle, -4f, num2 / 5.2f);
		BarCollider.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, angle);
		PanLastAngle = num;
		UI_Pan.localEulerAngles = new Vector3(0f, 0f, num);
	}

	protected virtual void PanRotationEnd()
	{
		// Setting state 4 first means Update runs this only once per spin.
		PanCurState = 4;
		Debuger.LogTip("GetNote="+GetNote);
        TSingleton<UIManager>.Instance.ShowNoteMessage(GetNote, 1f);
		SoundManager.Instance.PlaySound("win");
		Invoke("HandleCoin", 1f);
	}

	private float Linear(float start, float end, float value)
	{
		// Mathf.Lerp clamps value to 0..1, so angles outside a window hold the limit.
		return Mathf.Lerp(start, end, value);
	}

	private float EaseInCirc(float start, float end, float value)
	{
		end -= start;
		return (0f - end) * (Mathf.Sqrt(1f - value * value) - 1f) + start;
	}

	private float EaseOutCirc(float start, float end, float value)
	{
		// Circular ease-out: start + (end - start) * sqrt(1 - (value - 1)^2).
		value -= 1f;
		end -= start;
		return end * Mathf.Sqrt(1f - value * value) + start;
	}

	private void HandleCoin()
	{
		if (IsInvoking("HandleCoin"))
		{
			CancelInvoke("HandleCoin");
		}
		int index = m_iAwardId - 1;
		int value = 1;
        int coinValue = -1;
		if (index >= 0 && index < RewardValues.Count)
		{
            coinValue = (int)RewardValues[index];
            // One coin per 100 of reward, at most 20. A reward of 1500 gives 15, 5000 gives 20 and
            // 50 gives none; an out-of-range id gives 1.
            value = coinValue / 100;
		}
        value = Mathf.Min(20, value);
        Debuger.LogTip("coinValue=" + coinValue + " CoinNum" + value);
        ShowCions(value);
	}

	private int GetCoinIndexByCoin()
	{
		// Returns the first index whose value equals GetReward, or 0 when none does.
		for (int i = 0; i < RewardValues.Count; i++)
		{
			if (RewardValues[i] == GetReward)
			{
				return i;
			}
		}
		return 0;
	}



	private void ShowCions(int num)
	{
		
            for (int j = 0; j < num; j++)
            {
                GameObject coin = Instantiate(GameObjectCoin) as GameObject;
                if (coin)
                {
                    float x = 0;
                    // The first eight coins alternate around x = -50 in 60-unit steps (j 0..3 give
                    // -50, -110, 10, -170). Later coins get a random integer x from -280 to 179.
                    if (j <= 7)
                    {
                        if (j % 2 == 0)
                        {
                            x = -50 + ((j + 1) / 2) * 60;
                        }
                        else
                        {
                            x = -50 - ((j + 1) / 2) * 60;
                        }
                    }
                    else {
                        x= Random.Range( -280, 180);
                    }

                    coin.SetActive(true);
                    coin.transform.parent = transform;
                    coin.transform.localPosition = new Vector3(x, CoinPositionY, 0);
                    coin.transform.localEulerAngles = Vector3.zero;
                    coin.transform.localScale = Vector3.one;
                    coin.name = "Ani_Coin" + j;
                    Animation anim = coin.GetComponent<Animation>();
                    anim.Play("Coin");
                    anim.wrapMode = WrapMode.Once;
                    CoinList.Add(coin);
                }
            }
            // This is scheduled even when num is 0, so the panel still closes.
            Invoke("TweenCoin", 1f);
	}

	private void TweenCoin()
	{
		if (IsInvoking("TweenCoin"))
		{
			CancelInvoke("TweenCoin");
		}
		for (int i = 0; i < CoinList.Count; i++)
		{
			TweenPosition tweenPosition = CoinList[i].GetComponent<TweenPosition>();
			TweenScale tweenScale = CoinList[i].GetComponent<TweenScale>();
			if ((bool)tweenPosition)
			{
				// Each tween starts from the coin's current spot; its end point comes from the
				// tween's own settings.
				tweenPosition.from = CoinList[i].transform.localPosition;
				tweenPosition.enabled = true;
				tweenPosition.ResetToBeginning();
			}
			if ((bool)tweenScale)
			{
				tweenScale.enabled = true;
				tweenScale.ResetToBeginning();
			}
		}
		Invoke("DestoryCoin", 1f);
	}

	private void DestoryCoin()
	{
		if (IsInvoking("TweenCoin"))
		{
			CancelInvoke("TweenCoin");
		}
		if (IsInvoking("DestoryCoin"))
		{
			CancelInvoke("DestoryCoin");
		}
        Debuger.LogTip("ReqGetUserMoney============");
        // Money is requested again after the coins finish, and the shown user info is refreshed.
        if (TSingleton<User>.Instance != null && TSingleton<User>.Instance.UserInfo != null)
        {
            //刷新玩家玩家金币
            NetController.Instance.ReqGetUserMoney(TSingleton<User>.Instance.UserInfo.uiUserID);
        }
        if (TSingleton<UIManager>.Instance != null)
        {
            TSingleton<UIManager>.Instance.RefleshUserInfo();
        }

		if (CoinList.Count > 0)
		{
			// CoinList itself is cleared only in SetCJResult.
			for (int num = CoinList.Count - 1; num >= 0; num--)
			{
				GameObject gameObject = CoinList[num];
				Destroy(gameObject);
			}
		}

        SoundManager.Instance.PlaySound("coin");
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_CJ);
        GameManager.Instance.ShowPromptBindAccount();
    }

    /// <summary>
    /// Cancels each named timed step, so none fires after a manual close.
    /// </summary>
    private void CancelAllInvoke()
    {
        if (IsInvoking("TweenCoin"))
        {
            CancelInvoke("TweenCoin");
        }
        if (IsInvoking("DestoryCoin"))
        {
            CancelInvoke("DestoryCoin");
        }
        if (IsInvoking("PlayStart"))
        {
            CancelInvoke("PlayStart");
        }
        if (IsInvoking("OpenReward"))
        {
            CancelInvoke("OpenReward");
        }
        if (IsInvoking("HandleCoin"))
        {
            CancelInvoke("HandleCoin");
        }
    }
}
