/*
 * Draws a sequence of (type, length) runs as a row of record items under Ob_Grid, instantiating
 * the item prefab from an asset bundle built from bytes returned by CommonManager.UnPackFile.
 * ReSet reuses pooled items through GetIterm, which appends a new one via GetNewIterm once the
 * pool runs out, and it hides pooled items beyond the current data. OnClosePress destroys every
 * pooled item and clears the pool; OnDestroy unloads the bundle along with its loaded assets.
 */
using UnityEngine;
using System.Collections.Generic;
using Game_11301800;


public class UIBigEye : MonoBehaviour
{
    public GameObject Ob_Grid;
    GameObject Ob_temp;
    AssetBundle _abItemBigEye;

    List<UIRecordItem_11301800> listIterm = new List<UIRecordItem_11301800>();

    string[] SpriteName = { "UI_LD_O_Red", "UI_LD_O_Blue" };
    /// <summary>
    /// nRecordLen is the index of the last run, not a count. UIRecordPath passes the last-run index
    /// from its road builder, so five runs arrive as 4 and items 0 through 4 are filled.
    /// </summary>
    public void ReSet(BYTE_2[] chRecord, int nRecordLen)
    {
        if (!_abItemBigEye)
        {
            _abItemBigEye = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Item_BigEye.u3d"));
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
    /// <summary>
    /// Past the pool end one new item is appended, so indexes must be requested in order for the
    /// returned item to sit at nIndex.
    /// </summary>
    public UIRecordItem_11301800 GetIterm(int nIndex)
    {
        if (listIterm.Count > nIndex)
            return listIterm[nIndex];
        else
            return GetNewIterm();
    }
    void Awake()
    {
        if (!_abItemBigEye)
        {
            _abItemBigEye = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Item_BigEye.u3d"));
        }
    }
    public UIRecordItem_11301800 GetNewIterm()
    {
        GameObject _BalanceItem = Instantiate(_abItemBigEye.mainAsset) as GameObject;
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
        if (_abItemBigEye)
        {
            _abItemBigEye.Unload(true);
        }
    }
}
