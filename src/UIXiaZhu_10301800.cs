/*
 * Repeats a press while the button is held. OnPress calls OnTeamsBtnPress immediately, and Update
 * calls it again each time the held time reaches mPressTime.
 */
using UnityEngine;
using Game_10301800;

public class UIXiaZhu_10301800 : MonoBehaviour 
{
    private bool mPress = false;
    private float mCurTime = 0f;

    private float mPressTime = 0.22f;//固定毫秒抬起时长触发
    GameUIManager_10301800 _gameUI;

	// Use this for initialization
	void Start () 
    {
        _gameUI = GameUIManager_10301800.Instance;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (mPress)
        {
            mCurTime += Time.deltaTime;

            // Time.deltaTime is in seconds, so the repeat comes every 0.22 s. At 60 fps about 14
            // frames pass (14 × 0.0167 ≈ 0.233) before each repeat, and resetting the timer to 0
            // drops the leftover time.
            if (mPressTime <= mCurTime)
            {
                if (_gameUI)
                {
                    _gameUI.OnTeamsBtnPress(gameObject);
                }
                mCurTime = 0f;
            }
        }
	}

    void OnPress(bool bPress)
    {
        mPress = bPress;

        if (mPress)
        {
            mCurTime = 0f;
            if (_gameUI)
            {
                _gameUI.OnTeamsBtnPress(gameObject);
            }
        }
        else
        {
            mCurTime = 0f;
        }
    }
}
