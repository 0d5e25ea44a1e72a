//------------------------ 玩家列表项 -----------------------
using UnityEngine;

namespace Game_10905800
{
	// Player界面
	public class UISLWHPlayer : MonoBehaviour
	{
		// 头像
		public UISprite Sprite_Head;
		// 昵称
		public UILabel Lable_Nickname;
		// 特效
		public GameObject Obj_Effect;

		void Start()
		{
			Obj_Effect.SetActive(false);
		}
		
		/// <summary>
		/// 更新
		/// </summary>
		public void UpdateUIPlayer(bool bShow, SUserBaseInfo UserInfo, Texture[] mHeadTexture)
		{
			// A null user hides the head, the name and the effect.
			if(null == UserInfo)
			{
				Sprite_Head.gameObject.SetActive(false);
				Lable_Nickname.gameObject.SetActive(false);
				Obj_Effect.SetActive(false);
			}
			else
			{
				Sprite_Head.gameObject.SetActive(bShow);
				Lable_Nickname.gameObject.SetActive(bShow);
				// When shown, the name goes through GetUserNickNameUnique and the head sprite is
				// chosen by gender. When hidden, the effect is turned off; when shown, the effect
				// is left as it was.
				if(bShow)
				{
					Lable_Nickname.text = GlobleConst.GetUserNickNameUnique(UserInfo.szNickName);
					Sprite_Head.spriteName = UserInfo.bBoy ? "smalldefshowboy" : "smalldefshowgril";
				}
				else
				{
					Obj_Effect.SetActive(bShow);
				}
			}
		}

		public void PlayEffect(bool bPlay)
		{
			// The effect is allowed only while the head is active in the hierarchy, so an empty or
			// hidden slot never shows it.
			if (!Sprite_Head.gameObject.activeInHierarchy) 
			{
				Obj_Effect.SetActive (false);
			} 
			else 
			{
				Obj_Effect.SetActive (bPlay);
			}
		}
	}
}
