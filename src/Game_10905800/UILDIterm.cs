//------------------------ 游戏记录 -----------------------
using UnityEngine;

namespace Game_10905800
{
	/// <summary>
	/// 游戏记录项
	/// </summary>
	public class UILDIterm : MonoBehaviour
	{
		// 动物图片
		public UISprite SpriteAnimal;
		// 颜色图片
		public UISprite SpriteColor;
		// 组选号
		public UISprite SpriteZXH;
		// 大的东西
		public UISprite SpriteBig;
		// 最后一个
		public GameObject Obj_First;
		// 动物图片名称
		private string[] strAnimal = new string[]{ "L", "P", "M", "R" };		// 狮子，熊猫，猴，兔子
		/// <summary>
		/// Record fields index these arrays directly. animaltype must be 0–3, and colortype and
		/// bettype 0–2; any other value throws IndexOutOfRangeException.
		/// </summary>
		private string[] strColor = new string[]{ "RedBox", "GreenBox", "YellowBox" };		// 颜色
		private string[] strXHX = new string[]{ "Z", "H", "X" };		// 类型
		// 移动速度
		public float mMoveSpeed  = 0.01f;
		// 变换信息
		private Transform mTranform;
		// 移动位置
		private Vector3 mMovePos;

		void Awake()
		{
			// The transform is cached once for UpdateObjPos.
			mTranform = transform;
			mMovePos = Vector3.zero;
		}

		/// <summary>
		/// bFirst is true only for the last record in UIGameRecord's list, and it toggles
		/// Obj_First.
		/// </summary>
		public void Init(RecordIterm iterm, bool bFirst)
		{
			SpriteAnimal.spriteName = "UI_Game_LZ_" + strAnimal[iterm.animaltype];
			SpriteAnimal.MakePixelPerfect();
			SpriteColor.spriteName = "UI_Game_LZ_" + strColor[iterm.colortype];
			SpriteColor.MakePixelPerfect();
			SpriteZXH.spriteName = "UI_Game_LZ_" + strXHX[iterm.bettype];
			SpriteZXH.MakePixelPerfect();
			Obj_First.SetActive(bFirst);

			// special 0 hides the badge; values 1–3 pick its sprite. A larger value shows the
			// badge with whatever sprite name it already had.
			SpriteBig.gameObject.SetActive(0 < iterm.special);
			if(iterm.special == 1)
			{
				SpriteBig.spriteName = "UI_Game_LD_CY";
			}
			else if(iterm.special == 2)
			{
				SpriteBig.spriteName = "UI_Game_LD_DSY";
			}
			else if(iterm.special == 3)
			{
				SpriteBig.spriteName = "UI_Game_LD_DSX";
			}
		}

		/// <summary>
		/// 移动对象
		/// </summary>
		/// <param name="fMoveLen"></param>
		public void UpdateObjPos(float fMoveLen)
		{
			// Only stores a target position in mMovePos; the transform itself is not moved here.
			mMovePos = mTranform.position;
			mMovePos.x += fMoveLen;
		}

		/// <summary>
		/// 移动对象
		/// </summary>
		/// <param name="vPos"></param>
		public void UpdateObjPos(Vector3 vPos)
		{
			mMovePos = vPos;
		}
	}
}
