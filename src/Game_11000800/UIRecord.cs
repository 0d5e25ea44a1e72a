/*
 * ReSet maps the tail of the record list onto a pool of textures. GetIterm returns a pooled item
 * by index or creates one under the grid. Items not needed are hidden rather than destroyed, and
 * the grid is then told to reposition.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game_11000800
{
    /// <summary>
    /// Shows the last MaxShow results, oldest first, each with the icon of its bet area
    /// (GameUIManager_11000800.strIcon). Items are made from Obj_Iterm and reused.
    /// </summary>
    public class UIRecord : MonoBehaviour
    {
        public GameObject Obj_Grid;
        public GameObject Obj_Iterm;

        const int MaxShow = 18;
        List<UITexture> listIterm = new List<UITexture>();

        public void ReSet(List<byte> listRecord)
        {
            // With 25 records, first is 7 and count is 18, showing entries 7 to 24; with 10
            // records, first is 0 and count is 10.
            int first = Mathf.Max(0, listRecord.Count - MaxShow);
            int count = listRecord.Count - first;
            for (int i = 0; i < count; i++)
            {
                UITexture iterm = GetIterm(i);
                // Each record byte indexes strIcon, so it must be below that array's length.
                iterm.mainTexture = GameUIManager_11000800.Instance.strIcon[listRecord[first + i]];
                iterm.gameObject.SetActive(true);
            }
            // Items beyond count are hidden, so a shorter list shrinks the display without
            // destroying anything.
            for (int i = count; i < listIterm.Count; i++)
            {
                listIterm[i].gameObject.SetActive(false);
            }
            Obj_Grid.GetComponent<UIGrid>().repositionNow = true;
        }

        UITexture GetIterm(int nIndex)
        {
            if (nIndex < listIterm.Count)
            {
                return listIterm[nIndex];
            }
            GameObject ob = Instantiate(Obj_Iterm) as GameObject;
            ob.name = "iterm" + nIndex;
            // Reparenting keeps the world transform, so the local position and scale are reset
            // next.
            ob.transform.parent = Obj_Grid.transform;
            ob.transform.localPosition = Vector3.zero;
            ob.transform.localScale = Vector3.one;
            UITexture iterm = ob.GetComponent<UITexture>();
            listIterm.Add(iterm);
            return iterm;
        }
    }
}
