/*
 * Shows or hides a page counter that turns the zero-based pageIndex into one-based text, so 0 of 3
 * reads 1/3.
 */
using UnityEngine;

public class UIPageIndex_104 : MonoBehaviour
{
    public UILabel mLabel_Page;

    public void UpdatePageIndex(bool isShow, int pageIndex, int pageCount)
    {
        gameObject.SetActive(isShow);
        mLabel_Page.text = (pageIndex + 1) + "/" + pageCount;
    }
}
