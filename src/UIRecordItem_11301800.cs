/*
 * Shows one column of a road as a fixed set of child sprites, each either shown with a name from
 * the table Init copies in or hidden. The three Reset overloads read different encodings: a slice
 * of 0-based indices, a column of 1-based per-cell values where 0 means empty, or one 1-based type
 * repeated for a given length. Any index outside the table hides that cell.
 */
using UnityEngine;

public class UIRecordItem_11301800 : MonoBehaviour
{
    public UISprite[] UISprite_Item;

    string[] SpriteName;

    public void Init(string[] name)
    {
        // Copying the names means later changes to the caller's array do not alter this item.
        SpriteName = new string[name.Length];
        for (int i = 0; i < name.Length; i++)
        {
            SpriteName[i] = name[i];
        }
    }

    public void Reset(byte[] chRecord, int nStart, int nLen)
    {
        for (int i = 0; i < UISprite_Item.Length; i++)
        {
            if (i < nLen)
            {
                int indexLocal = chRecord[nStart + i];
                if (indexLocal < 0 || indexLocal >= SpriteName.Length)
                {
                    UISprite_Item[i].gameObject.SetActive(false);
                    continue;
                }
                UISprite_Item[i].spriteName = SpriteName[indexLocal];
                UISprite_Item[i].gameObject.SetActive(true);
            }
            else
            {
                UISprite_Item[i].gameObject.SetActive(false);
            }
        }
    }
    public void Reset(byte[] chRecord)
    {
        for (int i = 0; i < UISprite_Item.Length; i++)
        {
            if (chRecord[i] == 0)
                UISprite_Item[i].gameObject.SetActive(false);
            else
            {
                int indexLocal = chRecord[i];
                if (indexLocal <= 0 || indexLocal > SpriteName.Length)
                {
                    UISprite_Item[i].gameObject.SetActive(false);
                    continue;
                }
                UISprite_Item[i].spriteName = SpriteName[indexLocal - 1];
                UISprite_Item[i].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Example: nType 2 and nLen 3 with two names show the second name in the first three cells and
    /// hide the rest; a run longer than UISprite_Item is cut off.
    /// </summary>
    public void Reset(int nType, int nLen)
    {
        for (int i = 0; i < UISprite_Item.Length; i++)
        {
            if (i < nLen)
            {
                if (nType <= 0 || nType > SpriteName.Length)
                {
                    UISprite_Item[i].gameObject.SetActive(false);
                    continue;
                }
                UISprite_Item[i].spriteName = SpriteName[nType - 1];
                UISprite_Item[i].gameObject.SetActive(true);
            }
            else
            {
                UISprite_Item[i].gameObject.SetActive(false);
            }
        }
    }


}
