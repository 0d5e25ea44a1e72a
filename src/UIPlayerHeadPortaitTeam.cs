/*
 * Shows a row of six head portrait items with a close button. SetPanelData builds the row and sets
 * the list's panel depth one above this panel.
 */
using UnityEngine;

public class UIPlayerHeadPortaitTeam : BaseUIPanel
{
    #region Control

    private UILabel mLabel_Title;
    UIPanel mPanel_HeadPortait;
    Transform mUIGrid;

    protected override void InitUI()
    {
        mLabel_Title = mTran.FindChild("Content/Top/Title/Label_Title").GetComponent<UILabel>();
        mPanel_HeadPortait = mTran.FindChild("Content/HeadPortait/HeadPortaitPanel").GetComponent<UIPanel>();
        mUIGrid = mTran.FindChild("Content/HeadPortait/HeadPortaitPanel/Grid");

        GameObject go_Close = mTran.FindChild("Content/Top/Button_Close").gameObject;
        UIEventListener.Get(go_Close).onClick = Button_Close;
    }

    public void SetPanelData()
    {
        mPanel_HeadPortait.depth = Depth + 1;
        // Item i is placed at x = -233 + 95 * i and receives the number i + 1, so the six items
        // sit at -233, -138, -43, 52, 147 and 242.
        int num = 6;
        // The prefab copy serves as a template for the clones and is destroyed after the loop.
        GameObject proGo = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.HeadPortait), false, mUIGrid);

        float startPosX = -233f;
        float stepPos = 95f;

        for (int i = 0; i < num; i++)
        {
            GameObject go = UnityEngine.Object.Instantiate(proGo) as GameObject;
            go.transform.parent = mUIGrid;
            go.transform.localPosition = new Vector3(startPosX + stepPos * i, 0, 0);
            go.transform.localScale = Vector3.one;

            UIHeadPortaitGrid grid = go.GetComponent<UIHeadPortaitGrid>();
            grid.SetGridData(i + 1);
        }
        UnityEngine.Object.Destroy(proGo);
    }
    #endregion

    #region event
    void Button_Close(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
    }
    #endregion

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        // Only the title is localized here.
        mLabel_Title.text = TextManager.GetTextByKey("Change_HeadPortait");
    }

    public override void AniIn(EventDelegate.Callback callBack)
    {
    }

    public override void AniOut(EventDelegate.Callback callBack)
    {
    }
}
