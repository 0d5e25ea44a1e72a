/*
 * A message box. ShowBoxMsg sets the text and the OK button's event, and after that event fires,
 * the box is handed to the game manager for destruction, which unloads any attached asset bundle.
 */
using UnityEngine;

namespace Game_42000116
{
	/// <summary>
	/// 提示框
	/// </summary>
	public class UIShowBox_42000116 : MonoBehaviour
	{
		public UILabel UILbl_NoteMsg;
		public NGUIButtonEvent NGUIBtn_OK;
		
		public AssetBundle assetBundle;
		
		void Start ()
		{
		
		}

        public void ShowBoxMsg(string msg, NGUIButtonEvent.ButtonEvent confirmEvent,bool isOnlyConfirm)
		{
			NGUIBtn_OK.OnActived = confirmEvent;
			NGUIBtn_OK.OnTriggerActivedAfter = delegate() {
				OnBtnClosePress ();
			};
			
			UILbl_NoteMsg.text = msg;
		}
		
		void OnBtnClosePress ()
		{
			GameManager_42000116.Instance.DestroyGameObject(gameObject);
		}
		
		void OnDestroy ()
		{
			if (assetBundle) {
				assetBundle.Unload (true);
				
				assetBundle = null;
			}
		}
	}
}
