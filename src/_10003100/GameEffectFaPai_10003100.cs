/*
 * Swaps the back-face sprite of every non-null entry in Cards to the red or blue variant, chosen
 * by exact comparison with Color.red or Color.blue; any other color leaves every sprite as it is.
 */
using UnityEngine;

namespace _10003100
{
    public class GameEffectFaPai_10003100 : MonoBehaviour
    {
        public UISprite[] Cards = new UISprite[0];

        public void ChangeBackCardColor(Color color)
        {
            for (int i = 0; i < Cards.Length; i++) 
            {
                UISprite sprite = Cards [i];
                if (sprite) 
                {
                    if (color == Color.red) 
                    {
                        sprite.spriteName = "card_paibei_red_01";
                    }
                    else if (color == Color.blue)  
                    {
                        sprite.spriteName = "card_paibei_blue_01";
                    }
                }
            }
        }
    }
}
