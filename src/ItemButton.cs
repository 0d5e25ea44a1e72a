/*
 * Stores a BtnFun given through SetFun and runs it on click, doing nothing until one is set.
 */
using UnityEngine;

public class ItemButton : MonoBehaviour {
    private BtnFun mfun;
    void Start () {
	
	}
    public void SetFun(BtnFun fun)
    {
        mfun = fun;
    }
    private void OnClick()
    {
        if (mfun != null)
        {
            mfun();
        }
    }
}
