/*
 * Mail panel variant: first row at Y 94, rows 50 apart.
 */
using UnityEngine;

public class UIMailPanel_110 : UIMailPanel 
{
	protected override void InitUI ()
	{
		mMailPosY = 94f;
		mMailStepY = 50f;
		base.InitUI ();
	}
}
