/*
 * Draws a derived road as a row of record items under Ob_Grid, one item per (type, length) run,
 * instantiating the item prefab from an asset bundle built from bytes returned by
 * CommonManager.UnPackFile. ReSet reuses pooled items through GetIterm, which appends a new one
 * via GetNewIterm when needed, and hides pooled items beyond the data. OnClosePress destroys and
 * clears the pool, and OnDestroy unloads the bundle with its loaded assets.
 */
using UnityEngine;
using System.Collections.Generic;
using Game_11301800;


public class UICockRoach_11301800 : MonoBehaviour {
    public GameObject Ob_Grid;
    GameObject Ob_temp;
    AssetBundle _abItemCockRoach;

    List<UIRecordItem_11301800> listIterm = new List<UIRecordItem_11301800>();

    /// <summary>
    /// Run types 1 and 2 pick these names 1-based through the (type, length) Reset of the record
    /// item.
    /// </summary>
    string[] SpriteName = { "UI_LD_Line_Red", "UI_LD_Line_Blue" };
    /// <summary>
    /// nRecordLen is the index of the last run and is inclusive, so a value of 0 still fills item
    /// 0.
    /// </summary>
    public void ReSet(BYTE_2[] chRecord, int nRecordLen)
    {
        if (!_abItemCockRoach)
        {
            _abItemCockRoach = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Item_CockRoach.u3d"));
        }
        for (int i = 0; i <= nRecordLen; i++)
        {
            GetIterm(i).Reset(chRecord[i].data[0], chRecord[i].data[1]);
        }
        for (int i = nRecordLen + 1; i < listIterm.Count; i++)
        {
            GetIterm(i).gameObject.SetActive(false);
        }
    }
    public UIRecordItem_11301800 GetIterm(int nIndex)
    {
        if (listIterm.Count > nIndex)
            return listIterm[nIndex];
        else
            return GetNewIterm();
    }

    void Awake()
    {
        if (!_abItemCockRoach)
        {
            _abItemCockRoach = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Item_CockRoach.u3d"));
        }
    }

    public UIRecordItem_11301800 GetNewIterm()
    {
        GameObject _BalanceItem = Instantiate(_abItemCockRoach.mainAsset) as GameObject;
        _BalanceItem.transform.parent = Ob_Grid.transform;
        _BalanceItem.transform.localScale = Vector3.one;
        _BalanceItem.transform.localPosition = Vector3.one;
        _BalanceItem.SetActive(true);
        
        UIRecordItem_11301800 tem = _BalanceItem.GetComponent<UIRecordItem_11301800>();
        tem.Init(SpriteName);
        listIterm.Add(tem);
        Ob_Grid.GetComponent<UIGrid>().repositionNow = true;
        return tem;
    }
    public void OnClosePress()
    {
        for (int i = 0; i < listIterm.Count; i++)
        {
            if (null != listIterm[i])
            {
                GameManager_11301800.Instance.DestroyGameObject(listIterm[i].gameObject);
            }
        }
        listIterm.Clear();
    }


    void OnDestroy()
    {
        if (_abItemCockRoach)
        {
            _abItemCockRoach.Unload(true);
        }
    }
}
