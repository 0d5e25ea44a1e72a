/*
 * Drives one player's seat on the card table: name, money, head image, dealt cards, bet chip,
 * banker marker, hand-type label and animations, chat bubble and voice lines. Start caches the
 * card spacing and hides everything. ResetPlayerGroup then binds the SUserBaseInfo that later
 * calls read for nickname, money and voice gender, so it must run before the methods that use
 * UserInfo. InitCards writes card bytes into the UICard_10900200 component on each CardGroup slot
 * and positions it. KaiPai uses InitCards to lay the hand out again when cards are revealed. Voice
 * and effect clips are kept in GameUIManager_10900200's shared AudioClipMap, which is filled the
 * first time each path is loaded from an asset bundle.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Game_10900500;

namespace Game_10900200
{
	public class UIPlayerGroup_10900200 : MonoBehaviour
	{
		//卡牌组
		public GameObject[] CardGroup;
		public UILabel Label_NickName;
		public UILabel Label_Money;
		public UILabel Label_WinLostScore;
		//抢庄的提示
		public UISprite Sprite_QiangZhuangTishi;
		//准备的提示
		public UISprite Sprite_Ready;
		//牛牛的火炉动画
		public UISpriteAnimation SpriteAni_HuoLu;
		//牌型为炸弹的动画
		public UISpriteAnimation SpriteAni_SiZha;
		//牌型是五小牛的动画
		public UISpriteAnimation SpriteAni_WuXiaoNiu;
		public UITexture Texture_Head;
		public GameObject Obj_NiuNiuTishi;
		//押注的筹码
		public GameObject Obj_BetChouMa;
		//庄的标识
		public GameObject Obj_Zhuang;

		public UIChatBox_10900200 ChatBox;
		private GameManager_10900200 m_GameManager;
		public AudioSource Audio_HumamSound;
		//是否为自己组的
		[SerializeField]
		public bool IsMyselfGroup;
		//开始进行发牌操作时最起始的X 坐标
		public float StartCardPositionX;
		//开始进行发牌操作时最起始的Y 坐标
		public float StartCardPositionY;
		//牌组两两之间相差的距离
		private float AddXValue;
		//要运动到得位置索引
		public int CardTweenIndex;
		//筹码的目标位置
		public Vector3 ChouMaTargetPos;
		private Vector3 ChouMaOriginPos;


		public SUserBaseInfo UserInfo;

		// Use this for initialization
		void Start ()
		{
			m_GameManager = GameManager_10900200.Instance;
			if(IsMyselfGroup)
			{
				// Horizontal step between card slots: 126 units for the local player's seat, 45
				// for the others, so slot 2 sits 252 units right of slot 0 on your own seat.
				AddXValue = 126;
			}
			else
			{
				AddXValue = 45;
			}
			ChouMaOriginPos = Obj_BetChouMa.transform.localPosition;

			// Everything starts hidden; the game reveals each element through the Show methods.
			HideAllUI ();	
		}

		/// <summary>
		/// 隐藏该玩家物体中所含有的UI组件
		/// </summary>
		private void HideAllUI()
		{
			Label_WinLostScore.gameObject.SetActive(false);
			Obj_NiuNiuTishi.SetActive (false);
			Obj_Zhuang.gameObject.SetActive(false);
			Sprite_Ready.gameObject.SetActive (false);
			Sprite_QiangZhuangTishi.gameObject.SetActive (false);
			Obj_BetChouMa.SetActive (false);
			SpriteAni_HuoLu.gameObject.SetActive (false);
			SpriteAni_SiZha.gameObject.SetActive (false);
			SpriteAni_WuXiaoNiu.gameObject.SetActive (false);
			ChatBox.gameObject.SetActive (false);
			// Card slots are hidden too, so no stale cards show before dealing.
			ShowOrHideAllCards (false);
		}

		//显示或隐藏所有卡牌
		public void ShowOrHideAllCards(bool isShow)
		{
			for (int i = 0; i < CardGroup.Length; i++)
			{
				CardGroup [i].SetActive (isShow);
			}
		}

		/// <summary>
		/// 通过userInfo重置玩家组
		/// </summary>
		public void ResetPlayerGroup(SUserBaseInfo userInfo)
		{
			// UserInfo is stored first because ShowNickNameOrMoney and every voice path read from
			// it; bBoy selects between two head textures.
			UserInfo = userInfo;
			HideAllUI ();
			ShowNickNameOrMoney ();
			//显示头像
			Debug.Log ("显示头像");
			if (UserInfo.bBoy) 
			{
				Texture_Head.mainTexture = GameUIManager_10900200.Instance.Head1_0;
			} 
			else 
			{
				Texture_Head.mainTexture = GameUIManager_10900200.Instance.Head0_0;
			}
		}

		//筹码移动到期望的位置
		public void PlayChouMaAnimation(int ChouMa)
		{
			// The chip's sprite and label colour are reset first so a previous round's win or loss
			// colouring does not carry over; ResetToBeginning then PlayForward restarts the move
			// from the tween's start point on each bet.
			ChouMaReset ();
			Obj_BetChouMa.SetActive (true);
			TweenPosition myPosition = Obj_BetChouMa.GetComponent<TweenPosition> ();
			myPosition.enabled = true;
			myPosition.ResetToBeginning ();
			myPosition.PlayForward ();
			Obj_BetChouMa.transform.FindChild ("Label").GetComponent<UILabel> ().text = ChouMa + "";
			string path = "/Audio/Game/Effect/xiazhu.u3d";
			// A clip already in AudioClipMap is played directly; otherwise it is loaded from the
			// asset bundle and added to the map in the callback, so later bets reuse it.
			if (GameUIManager_10900200.Instance.AudioClipMap.ContainsKey (path)) {
				GameUIManager_10900200.Instance.Audio_Game.volume = GameSet.GameMusicVolume;
				GameUIManager_10900200.Instance.Audio_Game.clip = GameUIManager_10900200.Instance.AudioClipMap [path];
				GameUIManager_10900200.Instance.Audio_Game.PlayOneShot (GameUIManager_10900200.Instance.AudioClipMap [path]);
				GameUIManager_10900200.Instance.Audio_Game.Play ();
			} else {
				CommonManager.CreateAudioFromAssetsBundleImmediate (true, path, delegate(AudioClip audioClip_) {
					GameUIManager_10900200.Instance.Audio_Game.volume = GameSet.GameMusicVolume;
					GameUIManager_10900200.Instance.Audio_Game.clip = audioClip_;
					GameUIManager_10900200.Instance.Audio_Game.PlayOneShot (audioClip_);
					GameUIManager_10900200.Instance.Audio_Game.Play ();
					GameUIManager_10900200.Instance.AudioClipMap.Add (path, audioClip_);
				}, 255);
			}
		}

		//显示牌桌上的下注的筹码
		public void ShowChouMa(int ChouMa)
		{
			Debug.LogWarning ("显示押注筹码");
			Obj_BetChouMa.SetActive (true);
			TweenPosition myPosition = Obj_BetChouMa.GetComponent<TweenPosition> ();
			// The tween is turned off and the chip is placed at its end position, so it appears
			// already on the table with no motion.
			myPosition.enabled = false;
			Obj_BetChouMa.transform.localPosition = myPosition.to;
			Obj_BetChouMa.transform.FindChild ("Label").GetComponent<UILabel> ().text = ChouMa + "";

		}

		//更改押注下来的筹码颜色
		public void ChangeChouMa(bool isWin ,int WinMoney)
		{
			UISprite mainSprite = Obj_BetChouMa.transform.FindChild ("Sprite").GetComponent<UISprite> ();
			UILabel chouMaLabel = Obj_BetChouMa.transform.FindChild ("Label").GetComponent<UILabel> ();
			// A win uses sprite _2 with a red label; a loss uses sprite _0 with a gray label.
			if (isWin)
			{
				if (mainSprite != null) 
				{
					mainSprite.spriteName = "UI_Game_ChouMa_2";
				}
				if (chouMaLabel != null) 
				{
					chouMaLabel.color = Color.red;
				}
			} 
			else 
			{
				if (mainSprite != null) 
				{
					mainSprite.spriteName = "UI_Game_ChouMa_0";
				}
				if (chouMaLabel != null) 
				{
					chouMaLabel.color = Color.gray;
				}
				if (chouMaLabel != null) 
				{
					chouMaLabel.text = "-" + chouMaLabel.text;
				}
			}

			// Whatever the branch did to the text, the label ends as WinMoney's own digits; a loss
			// of 50 arrives from ShowWinLost as -50 and shows "-50".
			if (chouMaLabel != null) 
			{
				chouMaLabel.text = WinMoney + "";
			}

		}

		/// <summary>
		/// Restores the neutral chip sprite and default label colour that ChangeChouMa replaces.
		/// </summary>
		public void ChouMaReset()
		{
			UISprite mainSprite = Obj_BetChouMa.transform.FindChild ("Sprite").GetComponent<UISprite> ();
			UILabel chouMaLabel = Obj_BetChouMa.transform.FindChild ("Label").GetComponent<UILabel> ();

			if (mainSprite != null) 
			{
				mainSprite.spriteName = "UI_Game_ChouMa_1";
			}
			if (chouMaLabel != null) 
			{
				chouMaLabel.color = new Color (0.2f, 0.0196f, 0f);
			}
		}

		/// <summary>
		/// Clears only round-specific items (score, banker mark, cards, hand label, chip); name,
		/// money, head, ready mark and chat bubble are left as they are.
		/// </summary>
		public void ResetReadyPlayerGroup()
		{
			Label_WinLostScore.gameObject.SetActive (false);
			Obj_Zhuang.SetActive(false);
			ShowOrHideAllCards(false);
			Obj_NiuNiuTishi.SetActive (false);
			Obj_BetChouMa.SetActive (false);
			ChouMaReset ();
		}

		/// <summary>
		/// 显示玩家的昵称和金钱
		/// </summary>
		public void ShowNickNameOrMoney()
		{
			Label_NickName.text = GlobleConst.GetUserNickNameUnique( UserInfo.szNickName );
			Label_Money.text = UserInfo.iMoney + "";
		}

		//刷新玩家的金钱数量
		public void RefreshMoney(long money)
		{
			// UserInfo is updated too, so a later ShowNickNameOrMoney shows the new amount.
			UserInfo.iMoney = money;
			Label_Money.text = UserInfo.iMoney + "";
		}
		/// <summary>
		/// 控制显示出“准备状态中”提示
		/// </summary>
		public void ShowOrHideReadyTishi(bool isVisible)
		{
			Sprite_Ready.gameObject.SetActive(isVisible);
		}

		/// <summary>
		/// 从起始位置产生牌
		/// </summary>
		public void InitCards(byte[] cardData)
		{
			// Lays cardData out from slot 0 at StartCardPositionX.
			InitCards (cardData, 0, StartCardPositionX);
		}

		/// <summary>
		/// 设置卡牌是否可以点击
		/// </summary>
		public void SetIsCanHit(bool isCanHit)
		{
			for (int i = 0; i < CardGroup.Length; i++) 
			{
				// Every CardGroup entry is assumed to carry a UICard_10900200.
				CardGroup [i].GetComponent<UICard_10900200>().IsCanHit = isCanHit;
			}
		}

		public void ShowChat(string msg)
		{
			ChatBox.gameObject.SetActive (true);
			// A pending HideChat is cancelled so the 3-second timer restarts from the newest
			// message.
			if (IsInvoking ("HideChat")) 
			{
				CancelInvoke ("HideChat");
			}
			// A five-character message starting with "#:" is an emote code; it goes to the emote
			// label, and the text label is cleared.
			if (msg.Length == 5 && msg.IndexOf ("#:") == 0) 
			{
				ChatBox.UILbl_BiaoQing.text = msg;
				ChatBox.UILbl_Chat.text = string.Empty;
			}
			else 
			{
				ChatBox.UILbl_BiaoQing.text = string.Empty;
				//如果是常用字符，则查找对应的配置进行翻译，如果播放带声音，还需要播放声音
				if (msg.Length == 2) 
				{
					//先播放声音
					String yuyingPath = ChatDataManager_10900200.Instance.GetChatYuyinPathByKey (msg);
					if (!String.IsNullOrEmpty (yuyingPath)) 
					{
						if (UserInfo.bBoy) 
						{
							yuyingPath = "/Audio/Game/man/" + yuyingPath + ".u3d";
						} 
						else 
						{
							yuyingPath = "/Audio/Game/wom/" + yuyingPath + ".u3d";
						}
						StartCoroutine (PlayHumanSound (yuyingPath));
					}
					msg = ChatDataManager_10900200.Instance.GetChatMessageByKey (msg, UserInfo.bBoy);
				}
				// Text longer than 16 characters, checked after key lookup, is cut; a 20-character
				// message shows its first 16 plus "...".
				if (msg.Length > 16)
				{
					msg = msg.Substring (0, 16) + "...";
				}
				ChatBox.UILbl_Chat.text = msg;
			}
			Invoke ("HideChat", 3f);
		}

		private void HideChat()
		{
			ChatBox.gameObject.SetActive (false);
		}

		/// <summary>
		/// 自动生成卡牌的位置并赋值
		/// </summary>
		public void InitCards(byte[] cardData,int startIndex,float startPosition)
		{
			// Fills slots startIndex to startIndex + length - 1 from cardData[i - startIndex]. X
			// uses the absolute slot index, so for your own seat with startIndex 3 and
			// startPosition X+16, slot 3 lands at X+16+378. CardGroup must hold enough slots, and
			// Y is restored through CardStartYPosition.
			for (int i = startIndex ; i < cardData.Length + startIndex ; i++)
			{
				CardGroup [i].transform.localPosition = new Vector3(startPosition + i * AddXValue,CardGroup[i].transform.localPosition.y ,CardGroup[i].transform.localPosition.z);
				UICard_10900200 card = CardGroup [i].GetComponent<UICard_10900200> ();
				card.CardData = cardData [i - startIndex];
				card.SetCardSprite ();
				//可以直接恢复牌到本应该在的位置
				card.CardStartYPosition = StartCardPositionY;
				card.ResetCardYPosition();
			}
		}
		//获取制定位置的牌的牌数值
		public byte GetCardData(int cardIndex)
		{
			return CardGroup [cardIndex].GetComponent<UICard_10900200> ().CardData;
		}

		//隐藏一张牌
		public void HideCards(int cardIndex)
		{
			CardGroup [cardIndex].SetActive (false);
		}

		public void ShowCards(int cardIndex , bool isBackCard  )
		{
			CardGroup [cardIndex].SetActive (true);
			// Redraws the slot from the CardData it already holds.
			CardGroup [cardIndex].GetComponent<UICard_10900200> ().SetCardSprite ();
		}

		/// <summary>
		/// 通知服务端的牛牌提到上面，其余牌复位到初始状态
		/// </summary>
		public void SetCardNtUp(byte[] bCardUps)
		{
			// Null or empty input returns before the reset, so raised cards stay as they were.
			if (bCardUps == null || bCardUps.Length <= 0) 
			{
				return;
			}

			//将牌全部恢复到初始状态
			List<GameObject> cardGameObject = new List<GameObject> (CardGroup);
			for (int i = 0; i < cardGameObject.Count; i++) 
			{
				UICard_10900200 card = cardGameObject [i].GetComponent<UICard_10900200> ();
				card.ResetCardYPosition ();
			}

			// Each value raises the first remaining card with that CardData; values with no match
			// are skipped.
			for (int i = 0; i < bCardUps.Length; i++) 
			{
				byte cardUpData = bCardUps [i];
				GameObject removeObj = null;
				for (int j = 0; j < cardGameObject.Count; j++) 
				{
					UICard_10900200 card = cardGameObject [j].GetComponent<UICard_10900200> ();
					if (card.CardData == cardUpData) 
					{
						removeObj = cardGameObject [j]; 
						card.SetCardUp ();
						break;
					}
				}

				if (removeObj != null) 
				{
					cardGameObject.Remove (removeObj);
				}
			}
		}

		/// <summary>
		/// 播放开牌的声音
		/// </summary>
		public void PlayKaiPaiSound(int cardType)
		{
			// Guarded because the voice folder depends on UserInfo.bBoy.
			if (UserInfo == null) 
			{
				Debug.LogError ("UserInfo还没有初始化就访问了，跳过");
				return;
			}
			string path;
			if (UserInfo.bBoy) 
			{
				path = "/Audio/Game/man/";
			} 
			else 
			{
				path = "/Audio/Game/wom/";
			}
			bool isPlaySound = false;
			// Only values defined in NiuCardTypes pass. Types below 7 play nothing; from 7 up the
			// file is "nn" plus the type, e.g. type 10 on a male seat gives
			// "/Audio/Game/man/nn10.u3d".
			if (Enum.IsDefined(typeof(NiuCardTypes),cardType)) 
			{
				if (cardType == 0 || cardType == -1) 
				{
				}
				else
				{
					if (cardType >= 7)
					{
						path += "nn" + cardType + ".u3d";
						isPlaySound = true;
					}
				}

			}
			else
			{
				Debug.LogError("开牌相应数据错误！  cardType:" + cardType);
				return;
			}

			if (isPlaySound) 
			{
				StartCoroutine (PlayHumanSound (path));
			}
		}

		/// <summary>
		/// 处理服务端开牌相应的事件
		/// </summary>
		public void KaiPai(byte[] bCardNt, byte[] bCardPoint,byte[] bCard, int cardType)
		{
			string spriteName = "UI_Game_Meiniu";
			int delayHideTime = 0;
			if (Enum.IsDefined(typeof(NiuCardTypes),cardType)) 
			{
				if (cardType == 0 || cardType == -1) 
				{
					//无牛牌型
					spriteName = "UI_Game_Niu0";
				}
				else
				{
					// The label sprite name carries the type number, e.g. type 8 gives
					// "UI_Game_Niu8"; 0 and -1 share "UI_Game_Niu0".
					spriteName = "UI_Game_Niu" + cardType;
				}
				// Types 12, 13 and 14 each start their own animation, which InvokeHidePaiXingAni
				// hides 2 seconds later.
				if(cardType == 12) 
				{
					SpriteAni_HuoLu.gameObject.SetActive (true);
					SpriteAni_HuoLu.ResetToBeginning ();
					delayHideTime = 2;
				}
				else if(cardType == 13) 
				{
					SpriteAni_SiZha.gameObject.SetActive (true);
					SpriteAni_SiZha.ResetToBeginning ();
					delayHideTime = 2;
				}

				else if(cardType == 14) 
				{
					SpriteAni_WuXiaoNiu.gameObject.SetActive (true);
					SpriteAni_WuXiaoNiu.ResetToBeginning ();
					delayHideTime = 2;
				}

			}
			else
			{
				Debug.LogError("开牌相应数据错误！  cardType:" + cardType);
				return;
			}

			if (delayHideTime > 0) 
			{
				Invoke ("InvokeHidePaiXingAni", delayHideTime);
			}

			Obj_NiuNiuTishi.SetActive (true);
			Obj_NiuNiuTishi.transform.FindChild("NiuNiu").GetComponent<UISprite> ().spriteName = spriteName;

			// These types show bCard as one row from slot 0. Other types show bCardNt from slot 0
			// and bCardPoint from slot 3, shifted 16 units further right to leave a gap between
			// the two groups.
			if (cardType == 0 || cardType == -1 || cardType == 11 || cardType == 14 || cardType == 13 || cardType == 12) 
			{
				//没有牛
				//或者五花牛
				//炸弹牛
				//或者同花顺
				InitCards (bCard);
			} 
			else 
			{
				InitCards(bCardNt,0,StartCardPositionX);
				float startPosition;
				//UI位置调整
				if (IsMyselfGroup)
				{
					startPosition = StartCardPositionX + 16;
				}
				else
				{
					startPosition = StartCardPositionX + 16;
				}
				InitCards(bCardPoint,3,startPosition);
			}
			ShowOrHideAllCards (true);
			// After the reveal your own cards can no longer be clicked.
			if (IsMyselfGroup) 
			{
				SetIsCanHit (false);
			}
		}

		/// <summary>
		/// Sets the same hand-type label as KaiPai, but with no type check, no animation and no
		/// card layout.
		/// </summary>
		public void ShowNiuPai(int cardType)
		{
			string spriteName = "UI_Game_Meiniu";
			if (cardType == 0 || cardType == -1) 
			{
				//无牛牌型
				spriteName = "UI_Game_Niu0";
			}
			else
			{
				spriteName = "UI_Game_Niu" + cardType;
			}
			Obj_NiuNiuTishi.SetActive (true);
			Obj_NiuNiuTishi.transform.FindChild("NiuNiu").GetComponent<UISprite> ().spriteName = spriteName;
		}
			
		/// <summary>
		/// All three animations are hidden whichever one was started.
		/// </summary>
		private void InvokeHidePaiXingAni()
		{
			SpriteAni_HuoLu.gameObject.SetActive (false);
			SpriteAni_SiZha.gameObject.SetActive (false);
			SpriteAni_WuXiaoNiu.gameObject.SetActive (false);
		}

		/// <summary>
		/// 显示自己输赢的金钱数量
		/// </summary>
		public void ShowWinLost(int walletMoney)
		{
			// Zero counts as a win and gets the red winning style.
			if (walletMoney >= 0) 
			{
				ChangeChouMa (true, walletMoney);
			} 
			else 
			{
				ChangeChouMa (false, walletMoney);
			}

			// If the chip was hidden, it is shown at its tween end position with the amount,
			// without animation.
			if (!Obj_BetChouMa.activeSelf) 
			{
				Obj_BetChouMa.SetActive (true);
				TweenPosition myPosition = Obj_BetChouMa.GetComponent<TweenPosition> ();
				if (myPosition != null) 
				{
					Obj_BetChouMa.transform.localPosition = myPosition.to;
					myPosition.enabled = false;
				}
				Obj_BetChouMa.transform.FindChild ("Label").GetComponent<UILabel> ().text = walletMoney + "";
			}
		}

		/// <summary>
		/// 显示或隐藏抢庄的提示
		/// </summary>
		public void ShowOrHideQiangZhuangTishi(bool isShow,bool isQiang)
		{
			// Reads UserInfo.bBoy with no null check, so ResetPlayerGroup must have run; the voice
			// plays only when the hint is shown.
			Sprite_QiangZhuangTishi.gameObject.SetActive (isShow);
			if (isShow)
			{
				Sprite_QiangZhuangTishi.spriteName = isQiang ? "UI_Game_Qiangzhuang" : "UI_Game_Buqiang";
				string path;
				if (UserInfo.bBoy) 
				{
					path = "/Audio/Game/man/";
				} 
				else 
				{
					path = "/Audio/Game/wom/";
				}
				if (isQiang) 
				{
					path = path + "qiangzhuang.u3d";
				} 
				else 
				{
					path = path + "buqiang.u3d";
				}
				StartCoroutine (PlayHumanSound (path));
			}
		}

		//播放玩家的用户音频
		public IEnumerator PlayHumanSound(string audioPath)
		{
			// The clip starts in the coroutine's first step, or in the load callback, which also
			// caches it in AudioClipMap; the coroutine then ends after 0.1 seconds.
			if (GameUIManager_10900200.Instance.AudioClipMap.ContainsKey (audioPath)) {
				Audio_HumamSound.volume = GameSet.GameMusicVolume;
				Audio_HumamSound.clip = GameUIManager_10900200.Instance.AudioClipMap [audioPath];
				Audio_HumamSound.PlayOneShot (GameUIManager_10900200.Instance.AudioClipMap [audioPath]);
			} else {
				CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath, delegate(AudioClip audioClip_) {
					Audio_HumamSound.volume = GameSet.GameMusicVolume;
					Audio_HumamSound.clip = audioClip_;
					Audio_HumamSound.PlayOneShot(audioClip_);
					GameUIManager_10900200.Instance.AudioClipMap.Add(audioPath, audioClip_);
				}, 255);
			}
			yield return new WaitForSeconds (0.1f);
		}

		/// <summary>
		/// 显示玩家上庄的标识
		/// </summary>
		public void ShowOrHideZhuangTishi(bool isShow)
		{
			Obj_Zhuang.SetActive (isShow);
		}

		/// <summary>
		/// 播放自己当庄的声音
		/// </summary>
		public void PlayMyZhuangAudio()
		{
			Debug.LogWarning (111);
			// Loads from the asset bundle each time, without reading or filling AudioClipMap.
			CommonManager.CreateAudioFromAssetsBundleImmediate (true, "/Audio/Game/" + (UserInfo.bBoy ? "man/myzhuang" : "wom/myzhuang") + ".u3d", delegate(AudioClip obj) {
				Audio_HumamSound.volume = GameSet.GameMusicVolume;
				Audio_HumamSound.clip = obj;
				Audio_HumamSound.PlayOneShot(obj);
			}, 255);
		}
	}
}
