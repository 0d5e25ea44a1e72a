/*
 * Restarts every sprite animation of the net effect from its first frame when PlayAni is called.
 */
using UnityEngine;

namespace Game_42000106
{
    public class UINet_42000106 : MonoBehaviour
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
