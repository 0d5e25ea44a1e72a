/*
 * Draws the main grid of result columns, one record item per column under Ob_Grid, instantiating
 * the item prefab from an asset bundle built from bytes returned by CommonManager.UnPackFile.
 * ReSet reuses items through GetIterm, which appends a new one via GetNewIterm when the pool is
 * exhausted, and hides items past the data. OnClosePress destroys the pool and forgets it, and
 * OnDestroy unloads the bundle with its loaded assets.
 */
using UnityEngine;
using System.Collections.Generic;
using Game_11301800;

public class UIBigRoad : MonoBehaviour
{
    public GameObject Ob_Grid;
    GameObject Ob_temp;
    AssetBundle _abItemBigRoad;

    List<UIRecordItem_11301800> listIterm = new List<UIRecordItem_11301800>();

    /// <summary>
    /// Each cell value is a 1-based index into these names. 1 and 2 are plain types, 3 and 4 are
    /// those types with 2 added by GetBigWallBillData, and 5 is the marker it writes when every
    /// slot is type 3.
    /// </summary>
    string[] SpriteName = { "UI_LD_O_Red", "UI_LD_O_Blue", "UI_LD_O'_Red", "UI_LD_O'_Blue", "UI_LD_'"};
    void Awake()
    {
        if (!_abItemBigRoad)
        {
            _abItemBigRoad = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Item_BigRoad.u3d"));
        }
    }

    public void ReSet(BYTE_20[] chRecordd, int nRecordLen)
    {
        if (!_abItemBigRoad)
        {
             _abItemBigRoad = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Item_BigRoad.u3d"));
        }
        for (int i = 0; i <= nRecordLen; i++)
        {
            GetIterm(i).Reset(chRecordd[i].data);
            // Items hidden by an earlier shorter ReSet are shown again here when they are reused.
            GetIterm(i).gameObject.SetActive(true);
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

    public UIRecordItem_11301800 GetNewIterm()
    {
        GameObject _BalanceItem = Instantiate(_abItemBigRoad.mainAsset) as GameObject;
        _BalanceItem.transform.parent = Ob_Grid.transform;
        _BalanceItem.transform.localScale = Vector3.one;
        _BalanceItem.transform.localPosition = Vector3.one;
        _BalanceItem.SetActive(true);
        Ob_Grid.GetComponent<UIGrid>().repositionNow = true;
        UIRecordItem_11301800 tem = _BalanceItem.GetComponent<UIRecordItem_11301800>();
        tem.Init(SpriteName);
        listIterm.Add(tem);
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
        if (_abItemBigRoad)
        {
            _abItemBigRoad.Unload(true);
        }
    }

}
