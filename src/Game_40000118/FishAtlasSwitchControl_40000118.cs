/*
 * Plays a list of sprite animations one after another in a loop. Only the current animation plays
 * from its start, while every other one is paused on its last frame. When the current animation
 * reports its last frame, `LateUpdate` moves to the next one and wraps from the end back to index
 * 0.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game_40000118
{
    public class FishAtlasSwitchControl_40000118 : MonoBehaviour
    {
        public List<FishSpriteAnimation_40000118> spriteAnimList;

        private int _curIndex;
        private int _totalCount;
         void Start()
        {
            _curIndex = 0;
            _totalCount = spriteAnimList.Count;
            PlayCurAnim();
        }
         void Update()
        {          
        }

         /// <summary>
         /// `LateUpdate` runs after every `Update` in the frame, so a frame change the animation
         /// made this frame is already visible here.
         /// </summary>
         void LateUpdate()
        {
            if (spriteAnimList[_curIndex].isLastFrame)
            {
                _curIndex++;
                // With 3 animations, the index goes 0, 1, 2, 0.
                _curIndex = _curIndex >= _totalCount ? 0 : _curIndex;
                PlayCurAnim();
            }
        }

        private void PlayCurAnim()
        {
            for (int i = 0; i < _totalCount; i++)
            {
                if (i == _curIndex)
                {
                    spriteAnimList[i].ResetToBeginning();
                }
                else
                {
                    spriteAnimList[i].SetToLastFrame();
                    spriteAnimList[i].Pause();
                }
            }
        }
    }
}
