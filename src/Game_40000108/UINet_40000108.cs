/*
 * Restarts every sprite animation in UISprite_Anis, so the whole net effect replays from its first
 * frame.
 */
using UnityEngine;


namespace  Game_40000108
{
    public class UINet_40000108 : MonoBehaviour
    {

        public UISpriteAnimation[] UISprite_Anis;

        public void PlayAni()
        {
            for (int i = 0; i < UISprite_Anis.Length; i++)
            {
                UISprite_Anis[i].ResetToBeginning();
            }
        }
    }
}
