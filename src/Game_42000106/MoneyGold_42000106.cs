/*
 * Flies a pooled gold coin sprite to a target point. Init restarts its sprite animation, and 0.1
 * seconds later Update starts moving it, returning it to the gold spawn pool once it arrives.
 */
using UnityEngine;
using Game_Fish;

namespace Game_42000106
{
    public class MoneyGold_42000106 : MonoBehaviour
    {
        UISpriteAnimation SpriteAni;

        Vector3 TargetPos;
        bool IsCanMove;

        Transform MyTransform;

        public void Init(Vector3 targetPos)
        {
            if (SpriteAni == null)
            {
                SpriteAni = GetComponent<UISpriteAnimation>();
            }
            MyTransform = transform;

            SpriteAni.ResetToBeginning();
            TargetPos = targetPos;
            SpriteAni.enabled = true;
            // Update does nothing until InvokeStartMove sets IsCanMove 0.1 seconds later.
            Invoke("InvokeStartMove", 0.1f);
        }

        void InvokeStartMove() { IsCanMove = true; }

        void Update()
        {
            if (IsCanMove)
            {
                // Moves at 0.8 world units per second, never past TargetPos.
                MyTransform.position = Vector3.MoveTowards(MyTransform.position, TargetPos, Time.deltaTime * 0.8f);
                // A squared distance under 0.01 means the coin is within 0.1 units. IsCanMove is
                // cleared before despawning so a reused instance stays still until Init is called
                // again.
                if ((MyTransform.position - TargetPos).sqrMagnitude < 0.01f)
                {
                    IsCanMove = false;
                    GamePoolManager_42000106.Instance.GoldSpawnPool.Despawn(transform);
                }
            }
        }
    }
}
