// The car-logo wheel's history: the latest results, newest first, built from the view's Item_History prefab (GameMainView_12200100).
using System.Collections.Generic;
using UnityEngine;

namespace Game_12200100
{
    public class UIResult : MonoBehaviour
    {
        /// <summary>
        /// 显示的记录数
        /// </summary>
        public int ShowCount = 10;

        private List<GameObject> mItems = new List<GameObject>();

        /// <summary>
        /// Item objects are created only when more are needed and are reused on later calls; items
        /// beyond the current count are hidden, not destroyed.
        /// </summary>
        public void UpdateResultList(List<ResultIterm> resultList)
        {
            GameObject itemPrefab = GameMainView_12200100.Instance.History_pre;
            int count = Mathf.Min(ShowCount, resultList.Count);
            // No items are created while the view has no History_pre.
            while (mItems.Count < count && null != itemPrefab)
            {
                GameObject item = Instantiate(itemPrefab) as GameObject;
                item.transform.parent = transform;
                item.transform.localScale = Vector3.one;
                mItems.Add(item);
            }
            GameMainMgr_12200100 mgr = GameMainMgr_12200100.Instance;
            for (int i = 0; i < mItems.Count; i++)
            {
                // Item 0 gets the list's last entry, so the newest result is first; with 12
                // results and ShowCount 10, items show entries 11 down to 2.
                ResultIterm result = i < count ? resultList[resultList.Count - 1 - i] : null;
                // A missing result or one whose byResultIndex lies outside 0..CAR_COUNT-1 hides
                // its item.
                bool bShow = result != null && result.byResultIndex >= 0 && result.byResultIndex < GameMainMgr_12200100.CAR_COUNT;
                mItems[i].SetActive(bShow);
                if (!bShow)
                {
                    continue;
                }
                // byResultIndex holds both parts: index / 3 picks strCarType and index % 3 picks
                // strColor, so 7 gives type 2 and colour 1.
                mItems[i].transform.FindChild("Icon").GetComponent<UISprite>().spriteName = "UI_Game_Icon_" + mgr.strCarType[result.byResultIndex / 3];
                mItems[i].transform.FindChild("Box").GetComponent<UISprite>().spriteName = "UI_Game_IconBox_" + mgr.strColor[result.byResultIndex % 3] + "_O";
            }
            UIGrid grid = GetComponent<UIGrid>();
            if (null != grid)
            {
                // The grid is laid out again after items were shown or hidden.
                grid.Reposition();
            }
        }
    }
}
