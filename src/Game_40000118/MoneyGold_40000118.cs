/*
 * Moves one coin sprite from its spawn position toward a world target and removes it on arrival.
 * Init restarts the sprite animation, and after 0.1 s Update starts moving the coin at 0.8 units
 * per second.
 */
using UnityEngine;

namespace Game_40000118
{
    public class MoneyGold_40000118 : MonoBehaviour
    {
        private UISpriteAnimation SpriteAni;
        private Vector3 TargetPos;  //目标位置
        private bool IsCanMove;    //是否可以移动
        private Transform MyTransform;  //缓存自身的位置
        private bool _isSpawn;

        public void Init(Vector3 targetPos, bool isSpawn = true)
        {
            _isSpawn = isSpawn;

            if (SpriteAni == null)
            {
                SpriteAni = GetComponent<UISpriteAnimation>();
            }
            MyTransform = transform;
            SpriteAni.ResetToBeginning();
            TargetPos = targetPos;
            SpriteAni.enabled = true;
            Invoke("InvokeStartMove", 0.1f);
        }

        void InvokeStartMove()
        {
            IsCanMove = true;
        }

        void Update()
        {
            if (IsCanMove)
            {
                MyTransform.position = Vector3.MoveTowards(MyTransform.position, TargetPos, Time.deltaTime * 0.8f);
                // Arrival means within 0.1 units (squared distance under 0.01). Pooled coins go
                // back to the gold spawn pool, and other coins are destroyed.
                if (Vector3.SqrMagnitude(MyTransform.position - TargetPos) < 0.01)
                {
                    IsCanMove = false;
                    if (_isSpawn)
                    {
                        GamePoolManager_40000118.Instance.GoldSpawnPool.Despawn(transform);
                    }
                    else
                    {
                        Destroy(gameObject);
                    }
                }
            }
        }
    }
}
