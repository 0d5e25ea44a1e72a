//------------------------ 下注面板:龙时 -----------------------
using UnityEngine;

namespace Game_10905800
{
	// Bet界面
	public class UIGameBetPanel : MonoBehaviour
	{
		// 续押
		public UIButton UIBtn_ContinueBet;
		// 取消下注
		public UIButton UIBtn_CancelBet;
		// 自动下注
		public UIButton UIBtn_Auto;
		// 取消自动下注
		public UIButton UIBtn_CancelAuto;
		// 切换筹码
		public UIButton UIBtn_BetChange;
		// 游戏界面
		private GameUIManager_10905800 mUIManager;
		// bet界面item
		public UIBetIterm[] mBetIterm;
		// 选择筹码下标
		private int mCheckIndex = 0;

		/// <summary>
		/// Each item gets its array position as its index, which OnUserBet later receives. Only one
		/// of the Auto and CancelAuto buttons is shown, matching the manager's mAuto flag.
		/// </summary>
		void Start()
		{
			mUIManager = GameUIManager_10905800.Instance;
			for(int i = 0; i < mBetIterm.Length; i++)
			{
				mBetIterm[i].Init(i);
			}
			EventDelegate.Set(UIBtn_ContinueBet.onClick, new EventDelegate.Callback(OnContinueBetBtnPress));
			EventDelegate.Set(UIBtn_CancelBet.onClick, new EventDelegate.Callback(OnCancelBetBtnPress));
			EventDelegate.Set(UIBtn_Auto.onClick, new EventDelegate.Callback(OnAutoBetPress));
			EventDelegate.Set(UIBtn_CancelAuto.onClick, new EventDelegate.Callback(OnCancelAutoPress));
			UIBtn_Auto.gameObject.SetActive(!mUIManager.mAuto);
			UIBtn_CancelAuto.gameObject.SetActive(mUIManager.mAuto);
			EventDelegate.Set(UIBtn_BetChange.onClick, new EventDelegate.Callback(OnChipPress));

			UpdateUIUserBet();
			UpdateBase();
		}
		
		/// <summary>
		/// 初始化
		/// </summary>
		public void Init()
		{
			// mUIManager is set in Start, so Init depends on Start having run. Base, CurMyBet and
			// CurTotalBet must be at least as long as mBetIterm. The odds loop is bounded by
			// m_PrizesCount instead, so a shorter odds array leaves the remaining odds labels
			// unchanged.
			long[] tempMyBet = mUIManager.CurMyBet;
			long[] tempTatolBet = mUIManager.CurTotalBet;
			int[] tempGL = mUIManager.m_PrizesCount;
			byte[] tempBase = mUIManager.Base;

			for(int i = 0; i < mBetIterm.Length; i++)
			{
				mBetIterm[i].mBase = tempBase[i];
				mBetIterm[i].mBet = tempMyBet[i];
				mBetIterm[i].mTatolBet = tempTatolBet[i];
				mBetIterm[i].mEnable = true;
				mBetIterm[i].mFlash = false;
			}

			for(int i = 0; i < tempGL.Length; i++)
			{
				mBetIterm[i].mGL = tempGL[i];
			}
		}

		/// <summary>
		/// 关闭闪烁
		/// </summary>
		public void DisableFlash()
		{
			for(int i = 0; i < mBetIterm.Length; i++)
			{
				mBetIterm[i].mFlash = false;
			}
		}

		/// <summary>
		/// 设置按钮使能性
		/// </summary>
		/// <param name="bEnable">If set to <c>true</c> b enable.</param>
		public void UpdateBetBtnStatus(bool bEnable)
		{
			for(int i = 0; i < mBetIterm.Length; i++)
			{
				mBetIterm[i].mEnable = bEnable;
			}
			UIBtn_ContinueBet.isEnabled = bEnable;
			UIBtn_CancelBet.isEnabled = bEnable;
			UIBtn_Auto.isEnabled = bEnable;
		}

		/// <summary>
		/// 设置筹码按钮
		/// </summary>
		public void UpdateChipBtnStatus()
		{
			// Sprite names use the 1-based chip position: mCheckIndex 0 gives "UI_Game_CM_1_C" for
			// normal and "UI_Game_CM_1_N" for disabled.
			UIBtn_BetChange.normalSprite = "UI_Game_CM_" + (mCheckIndex + 1) + "_C";
			UIBtn_BetChange.disabledSprite = "UI_Game_CM_" + (mCheckIndex + 1) + "_N";

			// Fetched here as well, so this method works even if it is called before Start.
			if(null == mUIManager)
			{
				mUIManager = GameUIManager_10905800.Instance;
			}
			int[] chipsInfo = mUIManager.ChipsInfo;
			// Without chip info only the sprites change; the label keeps its text.
			if(null == chipsInfo) return;
			UIBtn_BetChange.gameObject.GetComponentInChildren<UILabel>().text = chipsInfo[mCheckIndex].ToString();
		}

		/// <summary>
		/// 切换筹码
		/// </summary>
		void OnChipPress()
		{
			int[] chipsInfo = mUIManager.ChipsInfo;
			if(null == chipsInfo) return;
			
			mUIManager.PlayGameSound("jetton");
			// Pre-increment then wrap. With 5 chips, index 4 becomes 5 % 5 = 0.
			mCheckIndex = ++mCheckIndex % chipsInfo.Length;
			UpdateChipBtnStatus();
		}

		/// <summary>
		/// 显示下注窗口
		/// </summary>
		public void ShowBetGroup()
		{
			TweenPosition Aplha = GetComponent<TweenPosition>();
			Aplha.enabled = true;
			// Show and hide run the same TweenPosition, forward and in reverse.
			Aplha.PlayForward();
		}

		/// <summary>
		/// 隐藏下注窗口
		/// </summary>
		public void HideBetGroup()
		{
			TweenPosition Aplha = GetComponent<TweenPosition>();
			Aplha.enabled = true;
			Aplha.PlayReverse();
		}
		
		/// <summary>
		/// 用户下注
		/// </summary>
		/// <param name="nIndex">下注项下标.</param>
		/// <param name="flag">筹码倍数.</param>
		public void OnUserBet(int nIndex, int flag)
		{
			if(0 > mCheckIndex) return;

			// Amount is flag times the selected chip value. For example, flag 1 with a 100 chip
			// sends 100 together with the item index.
			mUIManager.OnUserBet(nIndex, flag * mUIManager.ChipsInfo[mCheckIndex]);
		}

		/// <summary>
		/// 更新界面信号
		/// </summary>
		public void UpdateUIUserBet()
		{
			// Both loops are bounded by the manager's arrays, so mBetIterm must be at least as
			// long as each of them.
			long[] tempMyBet = mUIManager.CurMyBet;
			long[] tempTatolBet = mUIManager.CurTotalBet;
			int[] tempGL = mUIManager.m_PrizesCount;

			// 更新下注
			for(int i = 0; i < tempMyBet.Length; i++)
			{
				mBetIterm[i].mBet = tempMyBet[i];
				mBetIterm[i].mTatolBet = tempTatolBet[i];
			}

			for(int i = 0; i < tempGL.Length; i++)
			{
				mBetIterm[i].mGL = tempGL[i];
			}
		}

		public void UpdateBase()
		{
			byte[] tempBase = mUIManager.Base;
			for(int i = 0; i < tempBase.Length; i++)
			{
				mBetIterm[i].mBase = tempBase[i];
			}
		}

		/// <summary>
		/// 闪烁
		/// </summary>
		/// <param name="mCurPrize">开奖结果.</param>
		public void BtnFlash(OpenPrise mCurPrize)
		{
			// A chPriseIndex of 255 returns at once and leaves the current flash states as they
			// are. Items 0–11 are laid out as animal*3+colour, and items 12–14 follow after them
			// for chZXHIndex.
			if(mCurPrize.chPriseIndex == 255) return;
			int[] nResult = new int[15];
			System.Array.Clear(nResult, 0, nResult.Length);


			// 动物类型
			if(0 <= mCurPrize.nAnimalLight)
			{
				// Example with chPriseIndex 7: animal 7/3 = 2 lights items 6, 7 and 8; colour 7%3
				// = 1 lights items 1, 4, 7 and 10.
				int nAnimal = mCurPrize.chPriseIndex / 3;
				for(int i = 0; i < 12; i++)
				{
					if(i / 3 == nAnimal)
					{
						nResult[i] = 1;
					}
				}
			}
			// 颜色类型
			if(0 <= mCurPrize.nColorLight)
			{
				int nColor = mCurPrize.chPriseIndex % 3;
				for(int i = 0; i < 12; i++)
				{
					if(i % 3 == nColor)
					{
						nResult[i] = 1;
					}
				}
			}

			// 直押
			if (mCurPrize.nAnimalLight < 0 && mCurPrize.nColorLight < 0)
			{
				// With neither light active, only the exact prize item is lit.
				nResult[mCurPrize.chPriseIndex] = 1;
			}

			// 组选号
			nResult[12 + mCurPrize.chZXHIndex] = 1;

			// Every item is set on or off, so flashes from an earlier round are cleared; mBetIterm
			// must hold at most 15 items to stay within nResult.
			for(int i = 0; i < mBetIterm.Length; i++)
			{
				mBetIterm[i].mFlash = (0 < nResult[i]) ? true : false;
			}
		}

		/// <summary>
		/// 取消自动下注
		/// </summary>
		public void OnCancelAutoPress()
		{
			Debug.LogError("取消自动");
			mUIManager.mAuto = false;
			UIBtn_Auto.gameObject.SetActive(!mUIManager.mAuto);
			UIBtn_CancelAuto.gameObject.SetActive(mUIManager.mAuto);
		}

		/// <summary>
		/// 续押
		/// </summary>
		public void OnContinueBetBtnPress()
		{
			Debug.LogError("续押");
			mUIManager.OnContinueBetBtnPress();
			mUIManager.PlayGameSound("Continue");
		}

		/// <summary>
		/// 自动下注
		/// </summary>
		public void OnAutoBetPress()
		{
			Debug.LogError("自动");
			mUIManager.PlayGameSound("Continue");
			// mAuto is set and the buttons are swapped before the manager starts auto betting.
			mUIManager.mAuto = true;
			UIBtn_Auto.gameObject.SetActive(!mUIManager.mAuto);
			UIBtn_CancelAuto.gameObject.SetActive(mUIManager.mAuto);
			mUIManager.OnAutoBetPress();
		}

		/// <summary>
		/// 取消下注
		/// </summary>
		void OnCancelBetBtnPress()
		{
			Debug.LogError("取消");
			mUIManager.OnCancelBetBtnPress();
		}
	}
}
