using UnityEngine;

/// <summary>
/// 玩家升级时候的动画面板类
/// </summary>
public class UILevelUp_10900500 : MonoBehaviour 
{
    // UI显示等级的文本
    public UILabel UILbl_LevelUp;
    // UI显示奖励金币数量的文本
    public UILabel UILbl_Money;
    // UI显示奖励的奖券数量的文本
    public UILabel UILbl_JiangJuan;

    /// <summary>
    /// Only exposes labels for the level-up panel. Their values are set elsewhere.
    /// </summary>
    void Start() 
    {

	}
}
