/*
 * Rolls one digit strip of ten number sprites. Start collects the ten children of the first
 * grandchild and stacks them 160 units apart. While rolling, FixedUpdate moves every digit down by
 * moveDistance and wraps any that reach -320 back to the top, so the strip loops. StartRoll resets
 * the positions before rolling; StopRoll freezes them where they are.
 */
using LitJson;


using UnityEngine;


using TorriZa_10003100;


namespace _10003100
{
    /// <summary>
    /// 此类为脚本附属类，当开始抽站后，共定义10个数字，
    /// 使用循环位置移动。 0-9 数字。
    /// </summary>
    public class UIManGuanScrollNum_10003100 : MonoBehaviour
    {
        /// <summary>
        /// The number of units each digit moves per physics step while rolling.
        /// </summary>
        public int moveDistance = 10;

        private Transform[] _numArray = null;

        private bool _isStart = false;
        public bool isStart
        {
            get
            {
                return _isStart;
            }
        }

        public void StartRoll()
        {
            _isStart = true;
            ResetPosition();
        }

        public void StopRoll()
        {
            _isStart = false;
        }

        void Start()
        {
            Transform transNumArray = this.transform.GetChild(0).GetChild(0);
            _numArray = new Transform[10];
            for (int i = 0; i < 10; i++)
            {
                _numArray[i] = transNumArray.GetChild(i);
            }

            ResetPosition();
        }

        private void ResetPosition()
        {
            for (int i = 0, max = _numArray.Length; i < max; i++)
            {
                // Digit i is placed at -160 + 160·i, so digit 0 sits at -160 and digit 9 at 1280.
                _numArray[i].localPosition = new Vector3(0, -160 + i * (160));
            }
        }

        void FixedUpdate()
        {
            if (!_isStart)
            {
                return;
            }
            for (int i = 0, max = _numArray.Length; i < max; i++)
            {
                int y = (int)_numArray[i].localPosition.y - moveDistance;
                // With a step of 10, a digit at -310 reaches -320 and jumps to 1280. Because the
                // span is 1600, or ten slots of 160, a step that divides 160 keeps the spacing
                // intact.
                if (y <= -320)
                {
                    y = 1280;
                }
                _numArray[i].localPosition = new Vector3(0, y);
            }
        }
    }
}
