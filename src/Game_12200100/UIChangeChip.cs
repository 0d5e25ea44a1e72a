// The car-logo wheel's chip chooser: chips Chip_0..Chip_4 show the room's chip values; a click chooses the chip bets use (GameMainView_12200100, CommonTool).
using UnityEngine;

namespace Game_12200100
{
    public class UIChangeChip : MonoBehaviour
    {
        /// <summary>
        /// 当前选中的筹码
        /// </summary>
        public int CurIndex;

        /// <summary>
        /// Each of the CHIP_COUNT children Chip_0 up to Chip_{CHIP_COUNT-1} gets the click handler,
        /// so they must all exist when Awake runs.
        /// </summary>
        void Awake()
        {
            for (int i = 0; i < GameMainMgr_12200100.CHIP_COUNT; i++)
            {
                UIEventListener.Get(GetChip(i).gameObject).onClick = OnChipClick;
            }
        }

        /// <summary>
        /// 按房间的筹码刷新
        /// </summary>
        public void initNoteChip()
        {
            int[] chips = GameMainMgr_12200100.Instance.ChipTypes;
            for (int i = 0; i < chips.Length; i++)
            {
                GetChip(i).FindChild("Label").GetComponent<UILabel>().text = chips[i].ToString();
            }
            // A chosen chip whose room value is zero or less falls back to the first chip;
            // CurIndex 3 with values {1,10,100,0,0} becomes 0.
            if (chips[CurIndex] <= 0)
            {
                CurIndex = 0;
            }
            ShowSelect();
        }

        private void OnChipClick(GameObject go)
        {
            int index;
            // The index is read from the clicked object's name after its last underscore, so
            // Chip_3 gives 3; a name without a number there leaves the choice unchanged.
            if (!int.TryParse(go.name.Substring(go.name.LastIndexOf('_') + 1), out index))
            {
                return;
            }
            CurIndex = index;
            ShowSelect();
            GameMainView_12200100.Instance.PlayEffect("switch");
        }

        private void ShowSelect()
        {
            for (int i = 0; i < GameMainMgr_12200100.CHIP_COUNT; i++)
            {
                // Only the chip at CurIndex shows its Select child.
                GetChip(i).FindChild("Select").gameObject.SetActive(i == CurIndex);
            }
        }

        private Transform GetChip(int index)
        {
            return transform.FindChild("Chip_" + index);
        }
    }
}
