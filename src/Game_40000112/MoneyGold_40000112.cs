/*
 * Moves a pooled gold sprite to a target point and returns it to the gold spawn pool on arrival.
 * Init restarts the sprite animation and starts movement 0.1 s later. Update then steps it at 0.8
 * units per second until it is close, then despawns it.
 */
using UnityEngine;
namespace Game_40000112
{
    public class MoneyGold_40000112 : MonoBehaviour
    {
        private UISpriteAnimation SpriteAni;
        private Vector3 TargetPos;
        private bool IsCanMove = false;
        private Transform MyTransform;
        public void Init(Vector3 targetPos)
        {
            // The component is looked up only once, so the lookup is skipped when a pooled
            // instance is reused.
            if (SpriteAni == null)
            {
                SpriteAni = GetComponent<UISpriteAnimation>();
            }
            MyTransform = transform;
            SpriteAni.ResetToBeginning();
            TargetPos = targetPos;
            this.SpriteAni.enabled = true;
            Invoke("InvokeStartMove", 0.1f);
        }
        private void  InvokeStartMove()
        {
            IsCanMove = true;
        }
        private void Update()
        {
            if (IsCanMove)
            {
                MyTransform.position = Vector3.MoveTowards(MyTransform.position, TargetPos, Time.deltaTime* 0.8f);
                // A squared distance under 0.01 means the gold is within 0.1 units of the target.
                if ((MyTransform.position-TargetPos).sqrMagnitude<0.01f)
                {
                    // The flag is cleared before despawning so a reused instance stays still until
                    // Init runs again.
                    IsCanMove = false;
                    GamePoolManager_40000112.Instance.GoldSpawnPool.Despawn(transform);
                }
            }
        }
    }
}
