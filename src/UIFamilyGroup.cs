/*
 * Builds a scrolling list of group entries for a panel: one clone of the template item is created
 * for each entry in the game manager's group list, is given that entry, and is shown. Widget
 * references are found by child path before OnStart wires the back button and fills the grid. The
 * back button asks the UI manager to hide this panel by its ID.
 */
using UnityEngine;

public class UIFamilyGroup : BaseUIPanel
{

    public UIButton UIBtn_Back;
    public Transform Parent_Trans;
    public GameObject Pre_Item;

    protected override void InitUI()
    {
        base.InitUI();
        UIBtn_Back = transform.FindChild("Panel2/Button_Back").GetComponent<UIButton>();
        Parent_Trans = transform.FindChild("Scroll View/Grid");
        Pre_Item= transform.FindChild("Scroll View/Family_Item").gameObject;
    }
    protected override void OnStart()
    {
        base.OnStart();
        EventDelegate.Add(UIBtn_Back.onClick, OnBtnClose);
        InitItem();
    }

    public override void ShowPanel(System.Action action = null)
    {
        base.ShowPanel(action);
    }

    public override void HidePanel(System.Action action = null)
    {
        base.HidePanel(action);
    }

    private void OnBtnClose()
    {
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
    }


    private void InitItem()
    {
      
        // Runs once per group entry, so an empty list leaves the grid empty. The template is
        // cloned rather than shown, so it stays the source for every copy.
        for (int i = 0; i < GameManager.Instance.GroupInfoList.Count; i++) 
        {
            GameObject item = Instantiate(Pre_Item) as GameObject;
            item.SetActive(true);
            item.transform.parent = Parent_Trans;
            // Assigning the parent keeps world position, rotation and scale, so local values are
            // reset afterwards to fit the grid.
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.transform.localEulerAngles = Vector3.zero;

            // Activating the clone first lets UIFamilyItem.Awake find its labels before ShowInfo
            // writes to them.
            UIFamilyItem _Item = item.GetComponent<UIFamilyItem>();
            _Item.FamilyInfo_Data = GameManager.Instance.GroupInfoList[i];
            _Item.ShowInfo();
        }
        Parent_Trans.GetComponent<UIGrid>().repositionNow = true;
    }
}
