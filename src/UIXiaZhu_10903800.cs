/*
 * Hold-to-repeat bet button. Pressing sends one team-button press to the game UI immediately, then
 * another after each 0.22 seconds the button stays held. Releasing resets the timer.
 */
using UnityEngine;

//放置在游戏中场景中隐藏的按钮，用来辅助玩家点击让玩家长时间按下按钮继续下注的按钮
public class UIXiaZhu_10903800 : MonoBehaviour 
{
	//是否按下按钮
	bool mPress = false;
	//每次按下到现在所经历的时间
	float mCurTime = 0.0f;
	//按下到触发的时间，允许玩家调整按下后的反应时间
	float mPressTime = 0.22f;

    GameUIManager_10903800 _gameUI = null;
	void Start () 
	{
        _gameUI = GameUIManager_10903800.Instance;
	}
	
	void Update () 
	{
		if(mPress)
		{
			mCurTime += Time.deltaTime;
		}
		
		// mCurTime grows only while pressed and is reset on release, so repeats happen only during
		// a hold. After each repeat the timer restarts from zero.
		if(mPressTime <= mCurTime)
		{
			if(_gameUI)
			{
				_gameUI.OnTeamsBtnPress(gameObject);
			}
			
			mCurTime = 0.0f;
		}
	}
	
	void OnPress(bool bPress)
	{
		mPress = bPress;
		
		if(mPress)
		{
			// The timer restarts on press so the first repeat comes a full 0.22 seconds after the
			// immediate press.
			mCurTime = 0.0f;
			
			if(_gameUI)
			{
				_gameUI.OnTeamsBtnPress(gameObject);
			}
		}
		else
		{
			mCurTime = 0.0f;
		}
	}
}
