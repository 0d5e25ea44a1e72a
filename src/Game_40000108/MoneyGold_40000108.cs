/*
 * Moves a pooled coin sprite toward a target point. Init restarts the coin's sprite animation and
 * schedules movement to begin 0.1 seconds later. Update then slides the coin at a fixed speed and
 * hands it back to the gold spawn pool once it is close to the target.
 */
using Game_Fish;
using UnityEngine;

namespace Game_40000108
{
    /// <summary>
    /// 金币生成脚本
    /// </summary>
    public class MoneyGold_40000108 : MonoBehaviour
    {



        UISpriteAnimation SpriteAni;
        Vector3 TargetPos;
        bool IsCanMove; 

        Transform MyTransform;

        // Use this for initialization 
        /// <summary>
        /// 飞行到位置
        /// </summary>
        /// <param name="targetPos"></param>
        public void Init(Vector3 targetPos)
        {
            // The component is looked up only once, because despawned coins come back from the
            // pool and Init runs on them again.
            if (SpriteAni == null)
            {
                SpriteAni = GetComponent<UISpriteAnimation>();
            }
            MyTransform = transform;
            SpriteAni.ResetToBeginning();
            TargetPos = targetPos;
            SpriteAni.enabled = true;
            // Until InvokeStartMove runs, IsCanMove stays false and Update leaves the coin where
            // it was spawned.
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
                // The coin moves 0.8 world units per second toward the target.
                MyTransform.position = Vector3.MoveTowards(MyTransform.position, TargetPos, Time.deltaTime * 0.8f);
                // A squared distance below 0.01 means the coin is within 0.1 units of the target.
                if ((MyTransform.position - TargetPos).sqrMagnitude < 0.01f)
                {
                    // IsCanMove is cleared before despawning so a reused coin stays still until
                    // its next Init delay ends.
                    IsCanMove = false;
                    GamePoolManager_40000108.Instance.GoldSpawnPool.Despawn(transform);
                } 
            }
        } 
    }
}
