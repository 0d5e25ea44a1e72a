/*
 * Drives a card-picking panel. ResetUI loads a byte list of card values, splits it into pages of
 * six shown on the Cards slots, and wires up the buttons and the card clicks. Clicking a card
 * moves the Focus highlight onto it and enables Confirm. The left and right buttons page through
 * with wraparound, clearing the pick and playing a staggered cover flash. Confirm locks the cards,
 * hides the controls and raises event 1014 with the picked value and the visible page, while Quit
 * raises event 1013. ResetUI must run first, since it sets the page count and the click handlers.
 */
using TorriZa_10003100;

using System;
using System.Collections.Generic;
using UnityEngine;


namespace _10003100
{
	public class GameUIChangeCard_10003100 : UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// Number of card slots filled per page; SetPageSprite and UpdateCardStatusCover index
		/// Cards[0..5], so Cards needs at least this many entries.
		/// </summary>
		const int CurrPageSize = 6;

		
		public GameObject CardsFather ;

		public UIButton BtnQuit;
		public UIButton BtnConfirm;

		public UIButton BtnLeft;
		public UIButton BtnRight;

		public UISprite Focus;
		public UISprite IconBg;

        public GameObject Tishi;

        public UICard_10003100[] Cards = new UICard_10003100[0];

        /// <summary>
        /// Full card list from the last ResetUI; pages are cut from it by GetPageData.
        /// </summary>
        readonly List<byte> _tempDatas = new List<byte> ();
		/// <summary>
		/// Reused page buffer returned by GetPageData, so every caller gets the same array and its
		/// contents change on the next call.
		/// </summary>
		readonly byte[] _tempData6 = new byte[6];
		/// <summary>
		/// Card picked by the last click; null until a click and again after each page change.
		/// </summary>
		UICard_10003100 _tempTargetCard;
		int _currPageIndex;
		int _currPageCount = 1;
		
		public Animation AnimUI;
		public float TimeAnimUIOut = 1f;
		
		/// <summary>
		/// Cursor for UpdateCardStatusNormal, reset to 0 by UpdateCardStatusCover so cards uncover
		/// in slot order.
		/// </summary>
		int _tempIndex;
		
		/// <summary>
		/// Payload of event 1014: the picked card value (0 if nothing was picked) and the six
		/// values on the shown page.
		/// </summary>
		public class ChangeCardParam:EventArgs{
			public byte  ByTargetCard;
			public byte[] ByShowCards;
		}

		public void ResetUI(params byte[] datas){
			ResetFocus();
            if (Tishi)
            {
                Tishi.SetActive(true);
            }
			_currPageIndex = 0;
			
			// Page count is the ceiling of Length / 6, e.g. 8 cards give 2 pages, 12 give 2, and
			// an empty list gives 0.
			if (datas.Length %CurrPageSize ==0) {
				_currPageCount = datas.Length / CurrPageSize;
			}
			else {
				_currPageCount = datas.Length /CurrPageSize +1;
			}
			
			_tempDatas.Clear ();
			_tempDatas.AddRange (datas);
			
			if (BtnConfirm) {
				// EventDelegate.Set replaces any earlier handler, so calling ResetUI again does
				// not stack callbacks.
				EventDelegate.Set(BtnConfirm.onClick,BtnConfirmCallback);
			}
			
			if (BtnQuit) {
				EventDelegate.Set(BtnQuit.onClick,BtnQuitCallback);
			}
			
			if (BtnLeft) {
				EventDelegate.Set(BtnLeft.onClick,BtnLeftCallback);
			}
			
			if (BtnRight) {
				EventDelegate.Set(BtnRight.onClick,BtnRightCallback);
			}
			
			for (int i = 0; i < Cards.Length; i++) {
				var card = Cards[i];
				
				if (card) {
					UIEventListener uiEventListener = UIEventListener.Get (card.gameObject);
					// The card itself is stored as the listener parameter so OnClickCard can
					// recover it from the clicked GameObject.
					uiEventListener.parameter =card;
					uiEventListener.onClick = OnClickCard;
				}
			}
			
			UICommonHelp_10003100.SetBtnActiveStatus (true,BtnLeft,BtnRight);
			AnimUIIn();
            // isInit is true, so the first page is drawn without clearing the pick or playing the
            // cover flash.
            SetPageSprite(_currPageIndex, true);
            UpdateColorIconBg(GameUIManager_10003100.ColorScene);
            SetCardEnable(true, Cards);
			SetBtnEnableStatus(UIButtonColor.State.Disabled,BtnConfirm);
			
		}
		
		void AnimUIIn(){
			if (AnimUI) {
				AnimUI.Play ("anim_game_chuopai_0");
			}
			 
		}
		
		
		public void AnimUIOut(){
            // Re-shows the card container that BtnConfirmCallback hid.
            UICommonHelp_10003100.SetActiveStatus(true, CardsFather);
			if (AnimUI) {
				AnimUI.Play ("anim_game_chuopai_1");
			}
		}
		
		void OnClickCard(GameObject go){
           
            UIEventListener uiEventListener = UIEventListener.Get (go);
			UICard_10003100 card = uiEventListener.parameter as UICard_10003100;
			
			// The pick is recorded and Confirm enabled even if the card has no UISprite and
			// SetFocus therefore leaves the highlight where it was.
			_tempTargetCard = card;
			
			SetFocus (go);
			SetBtnEnableStatus(UIButtonColor.State.Normal,BtnConfirm);
		}
		
		
		
		void SetFocus(GameObject parent ){
			if (Focus == null) {
				return;
			}
			
			UISprite sprite =parent.GetComponent<UISprite>();
			
			if (sprite != null) {
				// One depth above the card sprite so the highlight draws on top of it.
				Focus.depth =sprite.depth+1;
				
				Focus.gameObject.SetActive(true);
				Focus.transform.parent =parent.transform;
				Focus.transform.localPosition =Vector3.zero;
				Focus.transform.localScale =Vector3.one;
			}
			
		}
		
		
		void ResetFocus(){
			if (AnimUI && Focus) {
                // Parks the highlight back under the animation root so it does not stay a child of
                // a card that may later be hidden.
                Focus.transform.parent = AnimUI.transform;
				Focus.transform.localPosition =Vector3.zero;
				Focus.transform.localScale =Vector3.one;
			}
			
			if (Focus) {
				Focus.gameObject.SetActive(false);
			}
		}
		
		
		byte[] GetPageData(int pageIndex = 0){
			int offs = pageIndex * CurrPageSize;
			
			System.Array.Clear (_tempData6, 0, _tempData6.Length);
			
			var tmpDatas =_tempDatas.ToArray();
			
			// The last page wraps to the start of the list to fill all six slots. With 8 cards,
			// page 1 has offs 6: items 6 and 7 go into slots 0 and 1, then items 0 to 3 fill slots
			// 2 to 5. With 4 cards, page 0 takes items 0 to 3 and then items 0 and 1 again.
			if (offs + CurrPageSize >=_tempDatas.Count) {
				int length = _tempDatas.Count -offs;
				
				System.Array.Copy(tmpDatas,offs,_tempData6,0,length);
				
				offs =0;
				// Caps the wrap copy at the list size; with exactly 12 cards on page 1 this is
				// Min(0, 12) = 0, so nothing wraps.
				int rngth = Math.Min(CurrPageSize - length, _tempDatas.Count);
				System.Array.Copy(tmpDatas,offs,_tempData6,length,rngth);
			}
			else {
				System.Array.Copy(tmpDatas,offs,_tempData6,0,CurrPageSize);
			}
			
			return _tempData6;
		}
		
		
		void SetPageSprite(int currPageIndex,bool isInit){
			// With no pages (empty list) every slot is hidden instead of reading data.
			if (_currPageCount <=0) {
				for (int i = 0; i < Cards.Length; i++) {
					var card = Cards[i];
					
					if (card) {
						card.gameObject.SetActive(false);
					}
				}
				return;
			}
			
			var pageDatas = GetPageData(currPageIndex);
			
			for (int i = 0; i < pageDatas.Length; i++) {
				var card = Cards[i];
				
				if (card) {
					card.SetCardData(pageDatas[i]);
					
					card.SetCardSprite();
				}
			}
			
			// Paging, unlike the first draw, drops the old pick, disables Confirm and plays the
			// cover flash.
			if (!isInit) {
				_tempTargetCard = null;
				SetBtnEnableStatus(UIButtonColor.State.Disabled,BtnConfirm);
				UpdateCardStatusCover (GameUIManager_10003100.ColorScene);
			}
			
		}
		
		void BtnRightCallback(){
			if (Focus) {
				Focus.gameObject.SetActive(false);
			}
			
			if (_tempDatas.Count <=0) {
				return;
			}
			
			
			_currPageIndex++;
			
			// Going past the last page wraps to page 0; BtnLeftCallback wraps the other way from 0
			// to the last page.
			if (_currPageIndex +1 > _currPageCount) {
				_currPageIndex =0;
			}
			
			SetPageSprite (_currPageIndex,false);
		}
		
		void BtnLeftCallback(){
			if (Focus) {
				Focus.gameObject.SetActive(false);
			}
			
			if (_tempDatas.Count <=0) {
				return;
			}
			
			_currPageIndex--;
			
			if (_currPageIndex <0) {
				_currPageIndex =_currPageCount -1;
			}
			
			SetPageSprite (_currPageIndex,false);
		}
		
		
		
		void BtnConfirmCallback(){
			SetCardEnable (false, Cards);
			ResetFocus ();

            if (Tishi)
            {
                Tishi.SetActive(false);
            }
			
			// All four buttons are hidden so nothing can be clicked again until ResetUI.
			UpdateBtnActive (false,BtnQuit,BtnConfirm,BtnLeft,BtnRight);
			
			var targetCard= (byte)0;
			
			if (_tempTargetCard!= null) {
				targetCard =_tempTargetCard.GetCardData ();

                UICommonHelp_10003100.SetActiveStatus(false, _tempTargetCard.gameObject);
			}

            UICommonHelp_10003100.SetActiveStatus(false, CardsFather);
			
			// ByShowCards is the shared page buffer, filled again here from the current page.
			EventManager_10003100.Instance.Excute(1014u,this,new ChangeCardParam(){
				ByTargetCard = targetCard,
				ByShowCards =GetPageData (_currPageIndex),
			});
		}
		
		void BtnQuitCallback(){
			EventManager_10003100.Instance.Excute(1013u,null,null);
		}
		
		
		public void UpdateBtnActive(bool isActive,params UIButton[] btns){
			for (int i = 0; i < btns.Length; i++) {
				var btn = btns[i];
				
				if (btn) {
					btn.gameObject.SetActive(isActive);
				}
			}
		}

        /// <summary>
        /// Picks the border sprite for the scene colour; any other value leaves the current sprite
        /// unchanged.
        /// </summary>
        public void UpdateColorIconBg(EColorScene colorScene)
        {
            if (IconBg)
            {
                switch (colorScene)
                {
                    case EColorScene.Green:
                        IconBg.spriteName = "tab_cp_gree_border"; 
                        break;
                    case EColorScene.Red:
                        IconBg.spriteName = "tab_cp_red_border"; 
                        break;
                    case EColorScene.Blue:
                        IconBg.spriteName = "tab_cp_blue_border"; 
                        break;
                    default:
                        break;
                }
            }
        }
		
		public void UpdateCardStatusCover(EColorScene colorScene){
			
			_tempIndex =0;
			
			UICard_10003100.CardStatus cardStatus =UICard_10003100.CardStatus.Normal;
			
			// Each scene colour maps to a different cover: Green to blue, Red to yellow, Blue to
			// red; other values keep Normal.
			switch (colorScene) {
			case EColorScene.Green:
				cardStatus =UICard_10003100.CardStatus.CoverBlue;
				break;
			case EColorScene.Red:
				cardStatus =UICard_10003100.CardStatus.CoverYellow;
				break;
			case EColorScene.Blue:
				cardStatus =UICard_10003100.CardStatus.CoverRed;
				break;

			default:
				break;
			}
			
			for (int i = 0; i < CurrPageSize; i++) {
				UICard_10003100  card = Cards[i];
				
				if (card) {
					card.UpdateCardStatus(cardStatus,true);
					
					// Schedules one uncover per card at 0.1 s, 0.2 s … 0.6 s; each call clears the
					// next slot via _tempIndex, so the covers lift left to right.
					Invoke("UpdateCardStatusNormal",(1+i)*0.1f);
				}
			}
		}
		
		
		void UpdateCardStatusNormal(){
			// Stops once every slot has been uncovered, in case more calls were queued than there
			// are cards.
			if (_tempIndex>= Cards.Length) {
				return;
			}
			
			UICard_10003100  card = Cards[_tempIndex];
			
			if (card) {
				card.UpdateCardStatus(UICard_10003100.CardStatus.Normal,true);
			}
			
			_tempIndex++;

		}
		
		void SetCardEnable(bool isEnable,params UICard_10003100[] goes ){
			for (int i = 0; i < goes.Length; i++) {
				UICard_10003100  card = goes[i];
				
				if (card) {
					var  go =card.gameObject;
					var boxCollider =go.GetComponent<BoxCollider>();
					
					if (boxCollider) {
						// Only cards with a BoxCollider are touched, and only enabling also makes
						// the card object active; disabling leaves it visible but unclickable.
						boxCollider.enabled = isEnable;
						
						if (isEnable) {
							UICommonHelp_10003100.SetActiveStatus(true,go);
						}
					}
				}
			}
			
		}
		
		void SetBtnEnableStatus(UIButtonColor.State state,params UIButton[] btns){
			
			UICommonHelp_10003100.SetBtnState (state,btns);
			
			var grayKey ="_huise";
			
			for (int i = 0; i < btns.Length; i++) {
				var btn = btns[i];
				
				if (btn) {
					var tmpTran =UICommonHelp_10003100.GetChildByName(btn.transform,"Sprite");
					
					if (tmpTran) {
						var sprite =tmpTran.GetComponent<UISprite>();
						
						string spriteName =sprite.spriteName;
						
						// The suffix is only added when missing, so "btn_ok" becomes
						// "btn_ok_huise" and a name already carrying "_huise" keeps it.
						if (spriteName.Contains(grayKey)) {
							grayKey =string.Empty;
						}
						else {
							grayKey = "_huise";
						}
						
						string newSpriteName = string.Format("{0}{1}",spriteName,grayKey);
						switch (state) {
						case UIButtonColor.State.Disabled:
							sprite.spriteName = newSpriteName;
							break;
						
						case UIButtonColor.State.Normal:
							
						// At this point the name always contains "_huise", so cutting at its first
						// occurrence restores the plain name, e.g. "btn_ok_huise" becomes
						// "btn_ok".
						int endIndex =newSpriteName.IndexOf("_huise",System.StringComparison.OrdinalIgnoreCase);
						
							if(newSpriteName.Length<endIndex){
								endIndex=newSpriteName.Length;
							}
							
							sprite.spriteName = string.Format ("{0}",newSpriteName.Substring(0,endIndex));
							break;
						}
						
					}
					
				}
			}
			
		}
		
		/// <summary>
		/// Cancels pending timed calls of UpdateCardStatusNormal and AnimUIOut on this component.
		/// </summary>
		void OnDestory(){
			if (IsInvoking("UpdateCardStatusNormal")) {
				CancelInvoke("UpdateCardStatusNormal");
			}
			if (IsInvoking("AnimUIOut")) {
				CancelInvoke("AnimUIOut");
			}
		}

    }
}
