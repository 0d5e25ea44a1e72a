// One bet area of the car-logo wheel: a click bets the chosen chip there; it blinks when the area wins (GameMainView_12200100 adds it to each bet button).
using UnityEngine;

namespace Game_12200100
{
    public class UIXiaZhu : MonoBehaviour
    {
        //由GameMainView_12200100添加时设置
        [HideInInspector]
        public int Index;
        [HideInInspector]
        public GameMainView_12200100 MainVeiw;
        [HideInInspector]
        public UILabel LabelBase;       //底分
        [HideInInspector]
        public UILabel LabelChip;       //自己的下注
        [HideInInspector]
        public UILabel LabelChipZY;     //所有玩家的下注
        [HideInInspector]
        public UILabel LabelChipGL;     //概率

        /// <summary>
        /// 剩余的亮灭次数，-1为一直闪烁
        /// </summary>
        private int mBlinkCount;

        private GameObject Light
        {
            get { return transform.FindChild("Light").gameObject; }
        }

        void OnClick()
        {
            MainVeiw.RequestXiaZhu(Index);
        }

        public void PlayNoteAreaBlink(int count, float time)
        {
            StopNoteAreaBlink();
            mBlinkCount = count < 0 ? -1 : count * 2;
            Light.SetActive(true);
            InvokeRepeating("Blink", time, time);
        }

        public void StopNoteAreaBlink()
        {
            CancelInvoke("Blink");
            Light.SetActive(false);
        }

        private void Blink()
        {
            Light.SetActive(!Light.activeSelf);
            if (mBlinkCount > 0 && --mBlinkCount == 0)
            {
                StopNoteAreaBlink();
            }
        }
    }
}
