/*
 * Badge that shows the count, capped as "99+" above 99, at 26×26.
 */
using UnityEngine;

public class UIRedPointGrid_110 : UIRedPointGrid 
{
	public override void SetGridData (object obj)
	{
        int count = (int)obj;
		string str = count > 99 ? "99+" : count.ToString();
		mLabel_Count.text = str;

        SetDimensions(26, 26);
	}
}
