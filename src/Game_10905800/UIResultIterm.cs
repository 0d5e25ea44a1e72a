//------------------------ 野味飞禽结果项 -----------------------
using UnityEngine;

namespace Game_10905800
{
	// Result界面
	public class UIResultIterm : MonoBehaviour
	{
		// 动物图片
		public UISprite Sprite_Animal;
		// 颜色图片
		public UISprite Sprite_Box;
		// 类型
		public UISprite Sprite_Type;
		// 组选号
		public UISprite Sprite_ZHX;
		// 结果倍数
		public UILabel UILbl_Base;

		public void Init(SLWHResultIterm iterm)
		{
			// nZHXType 0–2 picks a sprite; any other value hides it.
			if(0 == iterm.nZHXType)
			{
				Sprite_ZHX.spriteName = "UI_Game_JS_Z";
				Sprite_ZHX.gameObject.SetActive(true);
			}
			else if(1 == iterm.nZHXType)
			{
				Sprite_ZHX.spriteName = "UI_Game_JS_H";
				Sprite_ZHX.gameObject.SetActive(true);
			}
			else if(2 == iterm.nZHXType)
			{
				Sprite_ZHX.spriteName = "UI_Game_JS_X";
				Sprite_ZHX.gameObject.SetActive(true);
			}
			else
			{
				Sprite_ZHX.gameObject.SetActive(false);
			}

			// 显示
			if(0 <= iterm.nColorLight)
			{
				Sprite_Animal.spriteName = "UI_Game_JS_DSXAnimal";
				Sprite_Animal.gameObject.SetActive(true);
			}
			else
			{
				if(0 == iterm.nAnimalType)
				{
					Sprite_Animal.spriteName =  "UI_Game_JS_Lion";
					Sprite_Animal.gameObject.SetActive(true);
				}
				else if(1 == iterm.nAnimalType)
				{
					Sprite_Animal.spriteName =  "UI_Game_JS_Panda";
					Sprite_Animal.gameObject.SetActive(true);
				}
				else if(2 == iterm.nAnimalType)
				{
					Sprite_Animal.spriteName =  "UI_Game_JS_Monkey";
					Sprite_Animal.gameObject.SetActive(true);
				}
				else if(3 == iterm.nAnimalType)
				{
					Sprite_Animal.spriteName =  "UI_Game_JS_Rabit";
					Sprite_Animal.gameObject.SetActive(true);
				}
				else
				{
					Sprite_Animal.gameObject.SetActive(false);
				}
			}
			
			// 背景颜色
			if(0 <= iterm.nAnimalLight)
			{
				Sprite_Box.spriteName =  "UI_Game_JS_DSYBox";
			}
			else
			{
				if(0 == iterm.nColorType)
				{
					Sprite_Box.spriteName = "UI_Game_JS_RedBox";
				}
				else if(1 == iterm.nColorType)
				{
					Sprite_Box.spriteName = "UI_Game_JS_GreenBox";
				}
				else if(2 == iterm.nColorType)
				{
					Sprite_Box.spriteName = "UI_Game_JS_YellowBox";
				}
				else
				{
					Sprite_Box.spriteName = "UI_Game_JS_BlueBox";
				}
			}
			
			// 类型
			if(0 <= iterm.nAnimalLight)
			{
				Sprite_Type.spriteName = "UI_Game_JS_DSY";
				Sprite_Type.gameObject.SetActive(true);
			}
			else if(0 <= iterm.nColorLight)
			{
				Sprite_Type.spriteName = "UI_Game_JS_DSX";
				Sprite_Type.gameObject.SetActive(true);
			}
			else
			{
				Sprite_Type.gameObject.SetActive(false);
			}
			
			// Resizes each sprite to its new image, including ones that were hidden above.
			Sprite_Animal.MakePixelPerfect();
			Sprite_Box.MakePixelPerfect();
			Sprite_Type.MakePixelPerfect();
			Sprite_ZHX.MakePixelPerfect();
			UILbl_Base.text = iterm.stBase;

		}
	}
}
