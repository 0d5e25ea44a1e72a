using UnityEngine;
using System.Collections.Generic;
using Game_20600400;

public class GamePoolManager_20600400 : MonoBehaviour
{
    private Dictionary<GamePoolNames, GamePoolInfo> mPools = new Dictionary<GamePoolNames, GamePoolInfo>();

    private static GamePoolManager_20600400 myInstance;

    public static GamePoolManager_20600400 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GamePoolManager_20600400)) as GamePoolManager_20600400;
            }
            return myInstance;
        }
    }

    /// <summary>
    /// Makes count inactive copies of prefab under parent; later GetPoolObject calls make more when these run out.
    /// </summary>
    public void InitPool(GamePoolNames poolName, GameObject prefab, Transform parent, int count)
    {
        GamePoolInfo info = new GamePoolInfo();
        info.Parent_Trans = parent;
        info.Prefab_Obj = prefab;
        for (int i = 0; i < count; i++)
        {
            info.ObjPoolList.Add(CreateObj(info));
        }
        mPools[poolName] = info;
    }

    /// <summary>
    /// An inactive object of the pool; the caller places and activates it.
    /// </summary>
    public GameObject GetPoolObject(GamePoolNames poolName)
    {
        GamePoolInfo info = mPools[poolName];
        GameObject obj;
        if (info.ObjPoolList.size > 0)
        {
            obj = info.ObjPoolList[info.ObjPoolList.size - 1];
            info.ObjPoolList.RemoveAt(info.ObjPoolList.size - 1);
        }
        else
        {
            obj = CreateObj(info);
        }
        info.ObjList.Add(obj);
        return obj;
    }

    /// <summary>
    /// Puts the object back under the pool's parent, inactive, for reuse.
    /// </summary>
    public void DestroyObj(GamePoolNames poolName, GameObject obj)
    {
        GamePoolInfo info = mPools[poolName];
        info.ObjList.Remove(obj);
        obj.SetActive(false);
        obj.transform.parent = info.Parent_Trans;
        if (!info.ObjPoolList.Contains(obj))
        {
            info.ObjPoolList.Add(obj);
        }
    }

    /// <summary>
    /// Each copy is named after the prefab with a three-digit count, so that copies can be told apart.
    /// </summary>
    private GameObject CreateObj(GamePoolInfo info)
    {
        GameObject obj = Instantiate(info.Prefab_Obj) as GameObject;
        obj.name = info.Prefab_Obj.name + (info.ObjList.size + info.ObjPoolList.size + 1).ToString("000");
        obj.transform.parent = info.Parent_Trans;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(false);
        return obj;
    }

    void OnDestroy()
    {
        myInstance = null;
    }
}
