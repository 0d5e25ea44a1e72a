// The car-logo wheel's bet area: its 15 areas (Area_0..Area_14: 12 cars, then banker/tie/player), the block over it outside betting, and opening/closing the panel (GameMainView_12200100).
using System.Collections.Generic;
using UnityEngine;

namespace Game_12200100
{
    public class UIXiaZhuController : MonoBehaviour
    {
        /// <summary>
        /// The lists run in parallel by area index: button, base label, chip label and Label_All,
        /// plus Label_GL for the car areas only.
        /// </summary>
        public List<UIButton> XiaZhuBtnList = new List<UIButton>();
        public List<UILabel> XiaZhuBaseList = new List<UILabel>();
        public List<UILabel> XiaZhuChipList = new List<UILabel>();
        public List<UILabel> XiaZhuBtnZYList = new List<UILabel>();
        public List<UILabel> XiaZhuBtnGLList = new List<UILabel>();

        /// <summary>
        /// 非下注阶段挡住下注区
        /// </summary>
        public GameObject Collider;

        /// <summary>
        /// 展开/收起
        /// </summary>
        public TweenPosition Tween_Panel;

        void Awake()
        {
            //预设未填写列表时按区域名收集
            if (XiaZhuBtnList.Count > 0)
            {
                // If the prefab fills in the button list, all the lists are taken from the prefab
                // as they are.
                return;
            }
            // Every Area_i for i below AREA_COUNT must exist with Label_Base, Label_Chip and
            // Label_All.
            for (int i = 0; i < GameMainMgr_12200100.AREA_COUNT; i++)
            {
                Transform area = transform.FindChild("Area_" + i);
                XiaZhuBtnList.Add(area.GetComponent<UIButton>());
                XiaZhuBaseList.Add(area.FindChild("Label_Base").GetComponent<UILabel>());
                XiaZhuChipList.Add(area.FindChild("Label_Chip").GetComponent<UILabel>());
                XiaZhuBtnZYList.Add(area.FindChild("Label_All").GetComponent<UILabel>());
                // Only the first CAR_COUNT areas have Label_GL, so XiaZhuBtnGLList is shorter than
                // the other lists and covers the car areas only.
                if (i < GameMainMgr_12200100.CAR_COUNT)
                {
                    XiaZhuBtnGLList.Add(area.FindChild("Label_GL").GetComponent<UILabel>());
                }
            }
        }

        public void ShowCollider(bool bShow)
        {
            // Collider must be set in the inspector; Awake never looks it up.
            Collider.SetActive(bShow);
        }

        public void OnZhanKai()
        {
            // Playing the tween forward opens the panel and playing it in reverse closes it, each
            // starting from the tween's current point.
            Tween_Panel.PlayForward();
        }

        public void OnShouqi()
        {
            Tween_Panel.PlayReverse();
        }
    }
}
