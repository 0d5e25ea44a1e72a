/*
 * Holds on/off flags for hall-screen buttons in a lazily created singleton. HallUIVisible copies
 * each layout entry's isShow from mHallUIList into the flag matched by its functionName.
 */
using System.Collections.Generic;
 
/// <summary>
/// 大厅界面显示规则管理
/// </summary>
public class UIConfigMgr : TSingleton<UIConfigMgr> 
{
    public bool IsShowFriend;
    public bool IsShowPlayerInfo;
    public bool IsShowRecharge;
    public bool IsShowBank;
    public bool IsShowLuckyBoom;
	
    public List<HallUILayout> mHallUIList = new List<HallUILayout>();
    public List<HallUILayout> mFriendFuncList = new List<HallUILayout>();

    public UIConfigMgr()
    {
        mHallUIList.Clear();
        mFriendFuncList.Clear();
    }

    public void Initilize()
    {
    }
    //读取界面状态
    public void HallUIVisible()
    {
        int nCount = mHallUIList.Count;
        HallUILayout layout = null;
        
        for(int i=0;i < nCount;i++)
        {
            layout = mHallUIList[i];
            // Matching is exact and case-sensitive. Unknown names are ignored, a repeated name
            // lets the last entry win, and a flag with no entry keeps its current value. A null
            // entry or null functionName throws.
            if ( layout.functionName.Equals("Button_Friend"))
            {
                IsShowFriend = layout.isShow;
            }
            else if ( layout.functionName.Equals("Button_CZ"))
            {
                IsShowRecharge = layout.isShow;
            }
            else if ( layout.functionName.Equals("Button_UserInfo"))
            {
                IsShowPlayerInfo = layout.isShow;
            }
            else if ( layout.functionName.Equals("Button_Bank"))
            {
                IsShowBank = layout.isShow;
            }
        }
    }
}
