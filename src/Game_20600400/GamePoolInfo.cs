/*
 * Groups the state of one GameObject pool: its parent transform, its prefab, and two GameObject
 * lists that each start empty.
 */
using UnityEngine;

namespace Game_20600400
{
    /// <summary>
    /// 对象池管理类
    /// </summary>
    public class GamePoolInfo
    {
        public Transform Parent_Trans;
        public GameObject Prefab_Obj;

        public BetterList<GameObject> ObjList = new BetterList<GameObject>();
        public BetterList<GameObject> ObjPoolList = new BetterList<GameObject>();
    }
}
