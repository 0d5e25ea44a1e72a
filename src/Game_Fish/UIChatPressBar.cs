/*
 * Exposes whether the chat list is held down, set from NGUI's OnPress message.
 */
using UnityEngine;

namespace Game_Fish
{
    public class UIChatPressBar : MonoBehaviour
    {
        public bool IsPress = false;
        void Start()
        {


        }
        void OnPress(bool isPress)
        {
            IsPress = isPress;
        }
    }
}
