// Stand-in for the missing page indicator of skin 104 (UIDesk_104, UIDesk_111): shows the current page of the desk list.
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
