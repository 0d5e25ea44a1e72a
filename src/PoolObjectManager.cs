/*
 * Keeps pools of inactive GameObjects under a singleton that persists across scene loads. Init
 * loads a prefab for each pool entry and makes inactive clones named after the pool. GetObject
 * takes one out by name and activates it, PoolObject returns an object to the pool that matches
 * its name, and Clear destroys everything. Because pooling keys on obj.name, a renamed object goes
 * into a new pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceObject
{
    /// <summary>
    /// Every method here changes Count together with PoolObjects, so it mirrors the list size.
    /// </summary>
    public int Count=0;
    public List<GameObject> PoolObjects = new List<GameObject>();
}

public class PoolObjectManager : MonoBehaviour
{
    public static PoolObjectManager Instance;

    /// <summary>
    /// 资源缓存
    /// </summary>
    public Dictionary<string, ResourceObject> m_resouncesTable = new Dictionary<string, ResourceObject>();


    public  void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

	// Use this for initialization
	void Start () 
    {
    }


	public  void Init()
    {
        // Flat table of triples: pool name, prefab path and clone count.
        object[] objs = new object[] { "DeskAni", ConfigInfo.Name_Hall + "/Common/Prefabs/DeskItem_6_Phone_Ani.u3d", 3 };
        
        int count = objs.Length / 3;
        int index = 0;
        for (int i = 0; i < count; i++)
        {
            // i * 2 + i equals i * 3, the start of the i-th triple; the second triple starts at
            // index 3.
            index = i * 2 + i;
            string poolName = (string)objs[index];
            string objName = (string)objs[index + 1];

            int maxCount = (int)objs[index + 2];

            if (maxCount <= 0)
                continue;

            GameObject go = TSingleton<UIManager>.Instance.CreateUIByPath(objName, transform);
            ResourceObject pool = new ResourceObject();

            for (int j = 0; j < maxCount; j++)
            {
                pool.Count += 1;
                GameObject clone = Instantiate(go) as GameObject;
                clone.transform.parent = transform;
                clone.SetActive(false);
                clone.name = poolName;
                pool.PoolObjects.Add(clone);

            }
            // The loaded template is destroyed after cloning, so only the clones remain.
            Destroy(go);

            // Dictionary.Add throws on an existing key, and Clear keeps keys, so Init must not run
            // again for a name already in the table.
            m_resouncesTable.Add(poolName, pool);
        }

    }

    public GameObject GetObject(string objName,Transform parent = null)
    {
        ResourceObject pool = null;
        // Returns null for an unknown name or an empty pool. Objects come off the front, in the
        // order they were added.
        if (m_resouncesTable.TryGetValue(objName, out pool) && pool.PoolObjects.Count > 0)
        {
            GameObject obj = pool.PoolObjects[0];
            pool.PoolObjects.RemoveAt(0);

            // Without a parent, the object stays under the manager's transform.
            if (parent != null)
            {
                obj.transform.parent = parent;
            }
            obj.SetActive(true);
            pool.Count -= 1;
            return obj;
        }
        return null;
    }


    public void PoolObject(GameObject obj)
    {
        // The object's name selects its pool, so clones made in Init return to "DeskAni". The
        // object is moved under the manager but not deactivated here.
        string objName = obj.name;
        ResourceObject pool = null;
        obj.transform.parent = transform;
        obj.transform.localPosition = new Vector3(0,0,0);
        if (m_resouncesTable.TryGetValue(objName, out pool))
        {
            pool.Count += 1;
            pool.PoolObjects.Add(obj);
        }
        else
        {
            pool = new ResourceObject();
            pool.Count = 1;
            pool.PoolObjects.Add(obj);
            m_resouncesTable.Add(objName, pool);
        }
    }


    public void Clear()
    {
        NGUITools.DestroyChildren(transform);
        // Each pool's objects are destroyed and its list emptied, but the keys stay in the table.
        foreach (var v in m_resouncesTable)
        {
            v.Value.Count = 0;
            for (int i = 0; i < v.Value.PoolObjects.Count; i++)
            {
                DestroyImmediate(v.Value.PoolObjects[i]);
            }

            v.Value.PoolObjects.Clear();
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
