/*
 * Keeps the 111 group panel behaviour and, after base setup, places both the friend and the mail
 * red points at (20, 24).
 */
using UnityEngine;


//*-----------------------------------------------
// Description: 皮肤112-大厅界面-组
//-----------------------------------------------*/
public class Hall_GroupPanel_112 : Hall_GroupPanel_111
{

    protected override void InitUI()
    {
        base.InitUI();

        mFriendRedPointPos = new Vector3(20, 24, 0);
        mMailRedPointPos = new Vector3(20, 24, 0);


    }
}
