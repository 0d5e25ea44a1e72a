//------------------------ 下注面板:龙时 -----------------------
using UnityEngine;

namespace Game_10905800
{
	// Bet界面 下注项
	public class UIBetIterm : MonoBehaviour
	{
		public UILabel Label_Base;
		public UILabel Label_Bet;
		public UILabel Label_TatolBet;
		public UILabel Label_GL;
		public GameObject Obj_Win;
		/// <summary>
		/// Slot position assigned by Init and sent back to the panel with every bet, so the panel
		/// knows which option was pressed.
		/// </summary>
		private int mIndex;
		private UIGameBetPanel mGameBet;
		/// <summary>
		/// mPress is true while the button is held; Update adds frame time to mCurTime and places a
		/// bet each time it reaches mPressTime.
		/// </summary>
		private bool mPress = false;
		private float mCurTime = 0f;
		/// <summary>
		/// Repeat interval in seconds. Holding for about 0.5 s fires at roughly 0.22 s and 0.44 s
		/// in Update, plus one more bet on release, for 3 bets in total.
		/// </summary>
		private float mPressTime = 0.22f;
		/// <summary>
		/// Passed as the flag argument; the panel multiplies it by the selected chip value to get
		/// the amount.
		/// </summary>
		private int mFlag = 1;

		void Start()
		{
			// Each child found by name replaces the inspector reference and is reset to "0". A
			// missing child leaves the field as it was assigned.
			if(transform.FindChild("Label_Base") != null)
			{
				Label_Base = transform.FindChild("Label_Base").gameObject.GetComponent<UILabel>();
				Label_Base.text = "0";
			}
			if(transform.FindChild("Label_Num") != null)
			{
				Label_Bet = transform.FindChild("Label_Num").gameObject.GetComponent<UILabel>();
				Label_Bet.text = "0";
			}
			if(transform.FindChild("Label_Num_ZY") != null)
			{
				Label_TatolBet = transform.FindChild("Label_Num_ZY").gameObject.GetComponent<UILabel>();
				Label_TatolBet.text = "0";
			}
			if(transform.FindChild("Label_Num_GL") != null)
			{
				Label_GL = transform.FindChild("Label_Num_GL").gameObject.GetComponent<UILabel>();
				Label_GL.text = "0";
			}
			if(transform.FindChild("Win") != null)
			{
				Obj_Win = transform.FindChild("Win").gameObject;
			}

			// Update and OnPress call mGameBet directly, so this item must sit under a
			// UIGameBetPanel in the hierarchy.
			mGameBet = NGUITools.FindInParents<UIGameBetPanel>(gameObject);

			// Goes through the mEnable setter, which needs a UIButton on this same object.
			mEnable = true;
		}
		
		void Update()
		{
			if(mPress)
			{
				mCurTime += Time.deltaTime;
				if(mPressTime <= mCurTime)
				{
					mGameBet.OnUserBet(mIndex, mFlag);
					// The timer is reset to zero rather than reduced by the interval, so each
					// repeat is measured from the frame that fired.
					mCurTime = 0f;
				}
			}
		}

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="nIndex">面板下标.</param>
		public void Init(int nIndex)
		{
			mIndex = nIndex;
		}

		/// <summary>
		/// 设置基数
		/// </summary>
		/// <value>The base.</value>
		public int mBase
		{
			// Write-only display setters: each one only formats the value into its label and does
			// nothing when that label was not found.
			set
			{
				if(null != Label_Base)
				{
					Label_Base.text = value.ToString();
				}
			}
		}

		/// <summary>
		/// 设置下注
		/// </summary>
		/// <value>My bet.</value>
		public long mBet
		{
			set
			{
				if(null != Label_Bet)
				{
					Label_Bet.text = value.ToString();
				}
			}
		}

		/// <summary>
		/// 设置总下注
		/// </summary>
		/// <value>The tatol bet.</value>
		public long mTatolBet
		{
			set
			{
				if(null != Label_TatolBet)
				{
					Label_TatolBet.text = value.ToString();
				}
			}
		}

		/// <summary>
		/// 设置赔率
		/// </summary>
		public int mGL
		{
			set
			{
				if(null != Label_GL)
				{
					Label_GL.text = value.ToString();
				}
			}
		}

		/// <summary>
		/// 闪烁使能
		/// </summary>
		public bool mFlash
		{
			set
			{
				if(null != Obj_Win)
				{
					Obj_Win.SetActive(value);
				}
			}
		}

		/// <summary>
		/// 设置使能
		/// </summary>
		public bool mEnable
		{
			set
			{
				// There is no lookup fallback here; a UIButton component must exist on the object.
				GetComponent<UIButton>().isEnabled = value;
			}
		}

		/// <summary>
		/// 响应下注
		/// </summary>
		void OnPress(bool bPress)
		{
			// NGUI sends OnPress on both press and release. A press only starts the repeat timer;
			// a release always places one bet, so a quick tap gives exactly one bet.
			mPress = bPress;
			if(mPress)
			{
				mCurTime = 0f;
			}
			else
			{
				mCurTime = 0f;
				mGameBet.OnUserBet(mIndex, mFlag);
			}
		}
	}
}
