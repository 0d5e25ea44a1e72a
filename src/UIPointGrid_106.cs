using UnityEngine;

public class UIPointGrid_106:UIPointGrid
{
    protected override void InitUI()
    {
        // Sprite names must be set before base.InitUI reads them.
        PointG = "pic_cz_fangye_00";
        PointF = "pic_cz_fangye_02";

        base.InitUI();
    }
}
