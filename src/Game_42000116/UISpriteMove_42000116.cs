/*
 * Scrolls a sprite left at speed × 2048 units per second, starting from x = -568 each time it is
 * enabled, and shifts it back by whole sprite widths so it loops.
 */
using UnityEngine;
namespace Game_42000116
{
    public class UISpriteMove_42000116 : MonoBehaviour
    {    
        public float speed = 0.1f;     
        void OnEnable()
        {
            transform.localPosition = new Vector3(-568, 0, 0);
        }     
        void Update ()
        {
            float curSpeed = speed * Time.deltaTime * 2048f;
            Vector3 pos = transform.localPosition - new Vector3(curSpeed,0,0);
            if (spriteWidth > 0 && pos.x <= -568 - spriteWidth)
            {
                // Example: with width 2048 and pos.x -2620, floor(2052/2048) = 1, so x becomes
                // -572.
                pos.x += spriteWidth * Mathf.Floor((-568 - pos.x) / spriteWidth);
            }
            transform.localPosition = pos;
        }
        public float spriteWidth = 2048f;
    }
}
