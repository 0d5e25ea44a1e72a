/*
 * Lays out one group of meld tiles. ShowInfo clears any earlier tiles and takes tile objects from
 * the game pool. It parents each one under a slot found in Awake and draws it through
 * UIMahjong_20600400.ShowMJ as MJTypes.拦牌, with a depth built from the start depth and spacing.
 * EACTION_PENG draws three face-up copies of mjDatas[0]. EACTION_GANG_AN draws three face-down
 * tiles plus a face-up fourth, and the other two gang kinds draw four face-up tiles. Clear hands
 * the tracked tiles back to the pool and resets the stored values that the getters return.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILanPaiGroup_20600400 : MonoBehaviour
{
    /// <summary>
    /// Slots found by child names MJ0 to MJ3; a child that is missing leaves its slot null.
    /// </summary>
    Transform[] mObjMJParents;
    int mStartDepth = 0;
    int mDepthDis = 0;
    UISprite mSprite;
    public int WidthPixels;
    public int HeightPixels;
    /// <summary>
    /// Tile bytes last given to ShowInfo; drawing reads only index 0, and Clear swaps in a fresh
    /// four-byte array.
    /// </summary>
    byte[] mMJDatas = new byte[4];
    /// <summary>
    /// Tiles drawn by the last ShowInfo, so Clear can return them and ShowCardColor can reach them.
    /// </summary>
    List<UIMahjong_20600400> mMahJongList = new List<UIMahjong_20600400>();
    void Awake()
    {
        mObjMJParents = new Transform[4];
        for (int i = 0; i < mObjMJParents.Length; i++)
        {
            Transform tra = transform.FindChild("MJ" + i);
            if (tra)
            {
                mObjMJParents[i] = tra;
            }
        }
    }

    public void ShowInfo(int direction, byte[] mjDatas, int startDepth, int depthDis, E_ACTION_TYPE actionType)
    {
        // Clearing first keeps a repeated ShowInfo from stacking new tiles on top of the old ones
        // in the same slots.
        Clear();
        mStartDepth = startDepth;
        // Keeps the caller's array itself rather than a copy, so GetMJDatas returns that same
        // array.
        mMJDatas = mjDatas;
        mDepthDis = depthDis;
        if (actionType == E_ACTION_TYPE.EACTION_PENG)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject obj = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.麻将对象);
                obj.transform.parent = mObjMJParents[i];
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                // Each tile is one spacing deeper than the last: startDepth 10 with depthDis 3
                // gives depths 10, 13 and 16.
                int depth = startDepth + i * depthDis;
                UIMahjong_20600400 mj = obj.GetComponent<UIMahjong_20600400>();
                mj.ShowMJ(direction, false, MJTypes.拦牌, new MahJong(mjDatas[0]), depth, WidthPixels, HeightPixels, null);
                mMahJongList.Add(mj);
            }
        }
        else if (actionType == E_ACTION_TYPE.EACTION_GANG_AN)
        {
            for (int i = 0; i < 4; i++)
            {
                GameObject obj = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.麻将对象);
                obj.transform.parent = mObjMJParents[i];
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                UIMahjong_20600400 mj = obj.GetComponent<UIMahjong_20600400>();
                obj.SetActive(true);
                MahJong mahJong;
                int depth = 0;
                // The fourth tile sits at startDepth + 20 whatever the spacing, so with startDepth
                // 10 and depthDis 3 the depths are 10, 13, 16 and 30, and it draws over the other
                // three.
                if (i == 3)
                {
                    depth = startDepth + 20;
                    mahJong = new MahJong(mjDatas[0]);
                }
                else
                {
                    depth = startDepth + i * depthDis;
                    // Data 0 sends ShowMJ down its face-down path: the face sprite is hidden and a
                    // back box sprite is used.
                    mahJong = new MahJong(0);
                }
                mj.ShowMJ(direction, false, MJTypes.拦牌, mahJong, depth, WidthPixels, HeightPixels, null);
                mMahJongList.Add(mj);
            }
        }
        else if (actionType == E_ACTION_TYPE.EACTION_GANG_BU || actionType == E_ACTION_TYPE.EACTION_GANG_DIAN)
        {
            for (int i = 0; i < 4; i++)
            {
                GameObject obj = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.麻将对象);
                obj.transform.parent = mObjMJParents[i];
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                UIMahjong_20600400 mj = obj.GetComponent<UIMahjong_20600400>();
                obj.SetActive(true);
                MahJong mahJong = new MahJong(mjDatas[0]);
                int depth = 0;
                // Same depth rule as the concealed gang, but all four tiles show the face of
                // mjDatas[0].
                if (i == 3)
                {
                    depth = startDepth + 20;
                }
                else
                {
                    depth = startDepth + i * depthDis;
                }
                mj.ShowMJ(direction, false, MJTypes.拦牌, mahJong, depth, WidthPixels, HeightPixels, null);
                mMahJongList.Add(mj);
            }
        }
    }

    public void ShowCardColor(byte mjData, bool isShow)
    {
        for (int i = 0; i < mMahJongList.Count; i++)
        {
            // Every matching tile in the group is changed, so all copies in a peng or gang light
            // up together.
            if (mMahJongList[i].MahJongData.Data == mjData)
            {
                mMahJongList[i].ShowColor(isShow);
            }
        }
    }

    public int GetStartDepth()
    {
        return mStartDepth;
    }

    public int GetDepthDis()
    {
        return mDepthDis;
    }

    public byte[] GetMJDatas()
    {
        return mMJDatas;
    }

    public void Clear()
    {
        for (int i = 0; i < mMahJongList.Count; i++)
        {
            // Each tracked tile's GameObject is handed to the pool manager, and the list is then
            // emptied so a second Clear does nothing.
            GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.麻将对象, mMahJongList[i].gameObject);
        }
        mMahJongList.Clear();
        mMJDatas = new byte[4];
        mStartDepth = 0;
        mDepthDis = 0;
    }
}
