using UnityEngine;

/// <summary>
/// 游戏类型--九皇城/八仙童男等等
/// </summary>
public class UIGameType_106 : UIGameItem_Base
{
	
}
