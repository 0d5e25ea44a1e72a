// Helpers of the car-logo wheel's view (GameMainView_12200100): the ring icons Icon_0..Icon_23, areas lit by a prize, the chosen chip.
using System.Collections.Generic;
using UnityEngine;

namespace Game_12200100
{
    /// <summary>
    /// Helpers shared by the wheel's view and controller. Ring icons are found by child name, and
    /// prize areas are mapped between ring positions and the 12 car areas.
    /// </summary>
    public static class CommonTool
    {
        /// <summary>
        /// 转盘上的车标个数（每个车标区域两次）
        /// </summary>
        public const int ICON_COUNT = 24;

        public static Transform GetIconByIndex(Transform iconTeam, int index)
        {
            // The index is not wrapped, so callers must pass 0..ICON_COUNT-1; other values find no
            // child.
            return iconTeam.FindChild("Icon_" + index);
        }

        public static void AddBlinkAllIcon(Transform iconTeam)
        {
            for (int i = 0; i < ICON_COUNT; i++)
            {
                Transform icon = GetIconByIndex(iconTeam, i);
                // Adds the component only when it is absent, so repeated calls never stack
                // components.
                if (null == icon.GetComponent<BlinkCarIcon>())
                {
                    icon.gameObject.AddComponent<BlinkCarIcon>();
                }
            }
        }

        /// <summary>
        /// Only switches lights off. StopAllIconLight instead calls StopIconBlink on each icon.
        /// </summary>
        public static void CloseAllIconLight(Transform iconTeam)
        {
            for (int i = 0; i < ICON_COUNT; i++)
            {
                GetIconByIndex(iconTeam, i).GetComponent<BlinkCarIcon>().SetLight(false);
            }
        }

        public static void StopAllIconLight(Transform iconTeam)
        {
            for (int i = 0; i < ICON_COUNT; i++)
            {
                GetIconByIndex(iconTeam, i).GetComponent<BlinkCarIcon>().StopIconBlink();
            }
        }

        /// <summary>
        /// 转盘位置转为开奖区域 0..11
        /// </summary>
        public static int GetResultIndexBySprizeIndex(int prizeIndex)
        {
            // Example: ring position 17 % 12 gives area 5.
            return prizeIndex % GameMainMgr_12200100.CAR_COUNT;
        }

        /// <summary>
        /// 开奖区域：大三元为同一车标的三个颜色，大四喜为同一颜色的四个车标
        /// </summary>
        public static List<int> GetBlinkListBySpecialIndex(int prizeSpecial, int resultIndex)
        {
            List<int> list = new List<int>();
            if (prizeSpecial == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_AIRPLANE)
            {
                for (int i = 0; i < 3; i++)
                {
                    // CARD_SPECIAL_AIRPLANE lights the group of three that holds the result.
                    // resultIndex/3*3 is the group start, so 7 gives 6, 7, 8.
                    list.Add(resultIndex / 3 * 3 + i);
                }
            }
            else if (prizeSpecial == (int)PRIZE_SPECIAL_TYPE.CARD_SPECIAL_BOMB)
            {
                for (int i = 0; i < 4; i++)
                {
                    // CARD_SPECIAL_BOMB lights the areas with the same remainder mod 3 across the
                    // four groups, so 7 gives 1, 4, 7, 10.
                    list.Add(resultIndex % 3 + i * 3);
                }
            }
            else
            {
                list.Add(resultIndex);
            }
            return list;
        }

        public static int GetCurXiaZhuChipIndex()
        {
            return GameMainView_12200100.Instance.UIChange_Chip.CurIndex;
        }

        public static int GetCurXiaZhuChip()
        {
            // The selector's index reads ChipTypes directly, so it must be 0..CHIP_COUNT-1.
            return GameMainMgr_12200100.Instance.ChipTypes[GetCurXiaZhuChipIndex()];
        }
    }
}
