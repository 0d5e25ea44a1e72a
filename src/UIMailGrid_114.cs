using UnityEngine;

/// <summary>
/// 备用Grid脚本
/// </summary>
public class UIMailGrid_114 : UIMailGrid_113 {

}
