using UnityEngine;

/// <summary>
/// Level-up notice with labels for the reward gold and tickets.
/// </summary>
public class UILevelUp_10901500 : MonoBehaviour {
	/// <summary>
	/// 升级提示
	/// </summary>
	public UILabel UILbl_LevelUp;
	/// <summary>
	/// 等级奖励金币数
	/// </summary>
	public UILabel UILbl_Money;
	/// <summary>
	/// 等级奖励奖券数
	/// </summary>
	public UILabel UILbl_JiangJuan;
	void Start () {

	}

}
