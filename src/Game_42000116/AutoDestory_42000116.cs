using UnityEngine;
namespace Game_42000116
{
    /// <summary>
    /// 延时自动销毁
    /// </summary>
    public class AutoDestory_42000116 : MonoBehaviour
    {
        /// <summary>
        /// Seconds until destruction; counted down each frame, so changing it at runtime extends or
        /// shortens the lifetime.
        /// </summary>
        public float delayTime = 100f;

        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            delayTime -= Time.deltaTime;
            if (delayTime <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
}
