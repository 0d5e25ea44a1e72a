/*
 * Holds one seat's widgets together: the number sprite, head texture, name label and two sprite
 * animations, all stored as given by the constructor with no checks.
 */
using UnityEngine;

namespace Game_11000800
{
    public class UIPlayer
    {
        public int ID;                              //座位号 1..8
        public UISprite Num;
        public UITexture Head;
        public UILabel Name;
        public UISpriteAnimation playerEffect0;     //中奖特效
        public UISpriteAnimation playerEffect1;     //金鲨银鲨特效

        public UIPlayer(int id, UISprite num, UITexture head, UILabel name, UISpriteAnimation effect0, UISpriteAnimation effect1)
        {
            ID = id;
            Num = num;
            Head = head;
            Name = name;
            playerEffect0 = effect0;
            playerEffect1 = effect1;
        }
    }
}
