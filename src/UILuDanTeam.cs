/*
 * Draws a circular history of 19 (type, count) slots as a row of NGUI sprites under Obj_Grid, one
 * sprite per non-empty slot, instantiating the sprite prefab from an asset bundle built from bytes
 * returned by CommonManager.UnPackFile. ReSet walks the history from oldest to newest, styles each
 * sprite through ReSetItem and hides leftover pooled sprites; OnDestroy unloads the bundle with
 * its loaded assets.
 */
using UnityEngine;
using System.Collections.Generic;
using Game_11301800;

public class UILuDanTeam : MonoBehaviour {
    public UIGrid Obj_Grid;
    GameObject Ob_temp;
    AssetBundle _abItemLDSmall;

    List<UISprite> listItem = new List<UISprite>();

    /// <summary>
    /// LinkPrizeHistoryLen is the slot of the newest entry. The walk starts one slot after it,
    /// which is the oldest once the buffer has wrapped, visits all 19 slots and ends on the newest,
    /// skipping slots whose type is 0. Example: newest at slot 18 gives a walk from slot 0 to slot
    /// 18.
    /// </summary>
    public void ReSet(BYTE_2[] LinkPrizeHistory, int LinkPrizeHistoryLen)
    {
        int k = (LinkPrizeHistoryLen + 1) % 19;
        int cnt = 0;
        while (true)
        {
            if (LinkPrizeHistory[k].data[0] != 0)
            {
                ReSetItem(GetIterm(cnt), LinkPrizeHistory[k].data[0], LinkPrizeHistory[k].data[1]);
                cnt++;
            }

            k = (k + 1) % 19;
            if (k == LinkPrizeHistoryLen)
            {
                if (LinkPrizeHistory[k].data[0] != 0)
                {
                    ReSetItem(GetIterm(cnt), LinkPrizeHistory[k].data[0], LinkPrizeHistory[k].data[1]);
                    cnt++;
                }
                break;
            }
        }

        for (int i = cnt; i < listItem.Count; i++)
        {
            GetIterm(i).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Past the pool end one new sprite is appended, so cnt must grow by one per call for the
    /// result to sit at nIndex.
    /// </summary>
    public UISprite GetIterm(int nIndex)
    {
        if (listItem.Count > nIndex)
            return listItem[nIndex];
        else
            return GetNewIterm();
    }

    void Awake()
    {
        if (!_abItemLDSmall)
        {
            _abItemLDSmall = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_ItemLDSmall.u3d"));
        }
    }

    public UISprite GetNewIterm()
    {
        GameObject _BalanceItem = Instantiate(_abItemLDSmall.mainAsset) as GameObject;
        _BalanceItem.transform.parent = Obj_Grid.transform;
        _BalanceItem.transform.localScale = Vector3.one;
        _BalanceItem.transform.localPosition = Vector3.one;
        _BalanceItem.SetActive(true);
        Obj_Grid.GetComponent<UIGrid>().repositionNow = true;
        UISprite tem = _BalanceItem.GetComponent<UISprite>();
        listItem.Add(tem);
        return tem;
    }

    public void ReSetItem(UISprite UISprite_iterm, int nType, int nCount)
    {
        // Height grows by 8 per count, so a count of 3 gives 24. Types other than the three listed
        // keep the sprite name the item already had.
        UISprite_iterm.height = nCount * 8;
        if (nType == (int)OpenCard.enmOP_TIANGOU)
        {
            UISprite_iterm.spriteName = "UI_Game_LD_G";
        }
        else if (nType == (int)OpenCard.enmOP_NIUGOU)
        {
            UISprite_iterm.spriteName = "UI_Game_LD_Q";
        }
        else if (nType == (int)OpenCard.enmOP_HEXIE)
        {
            UISprite_iterm.spriteName = "UI_Game_LD_H";
        }
        UISprite_iterm.gameObject.SetActive(nCount > 0);
    }






    void OnDestroy()
    {
        if (_abItemLDSmall)
        {
            _abItemLDSmall.Unload(true);
        }
    }
}
