using UnityEngine;
using LitJson;

/// <summary>
/// 成就界面
/// </summary>
public class UIHallCJ_102 : UIHallCJ
{
   
}
