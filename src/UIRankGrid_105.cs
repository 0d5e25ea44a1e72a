/*
 * After base styling, the money label turns yellow for state 1 and gray for any other state.
 */
using UnityEngine;

public class UIRankGrid_105 : UIRankGrid
{
	protected override void OnLineStyle(byte state)
	{
		base.OnLineStyle(state);
		
		mLabel_Money.color = (state == 1 ? new Color(255f / 255, 255f / 255, 0f / 255, 255f / 255) : Color.gray);
	}
}
