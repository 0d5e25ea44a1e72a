using UnityEngine;
namespace Game_42000116
{
    public class UISpriteMove_42000116 : MonoBehaviour
    {    
        public float speed = 0.1f;     
        void OnEnable()
        {
            // Every enable restarts the strip at x = -568.
            transform.localPosition = new Vector3(-568, 0, 0);
        }     
        void Update ()
        {
            // Speed is in sprite widths per second: 0.1 × 2048 moves about 205 units each second,
            // always leftward.
            float curSpeed = speed * Time.deltaTime * 2048f;
            transform.localPosition -= new Vector3(curSpeed,0,0);
        }
        public float spriteWidth = 2048f;
    }
}
