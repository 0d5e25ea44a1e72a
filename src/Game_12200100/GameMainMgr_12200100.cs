// The car-logo wheel's round data (phase, bases, chips, bets, history) and its bet answers from the server (messages 56, 57, 59, 80), written from GameMainView_12200100's uses.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game_12200100
{
    /// <summary>
    /// Round data kept as a lazily created singleton. Each server handler parses the body into a
    /// struct, updates the tallies, and then asks GameMainView_12200100 to redraw.
    /// </summary>
    public class GameMainMgr_12200100
    {
        /// <summary>
        /// 下注区域数：12个车标 + 庄闲和
        /// </summary>
        public const int AREA_COUNT = 15;
        /// <summary>
        /// 车标区域数
        /// </summary>
        public const int CAR_COUNT = 12;
        public const int CHIP_COUNT = 5;

        private static GameMainMgr_12200100 instance;

        public static GameMainMgr_12200100 Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameMainMgr_12200100();
                }
                return instance;
            }
        }

        /// <summary>
        /// 离开游戏时清除数据
        /// </summary>
        public static void Clear()
        {
            // The next Instance access builds a fresh object with all tallies at zero.
            instance = null;
        }

        public int Station;                                     //游戏阶段 1下注 2开奖 3结算
        public bool IsReceiveData;
        public bool IsAuto;                                     //自动续压
        public int WinLoseMoney;                                //本局输赢
        public int AllNoteMoney;                                //自己的总下注
        public int AllNoteChip;                                 //所有玩家的总下注
        public int SelectPrizeIndex;                            //彩金选择
        /// <summary>
        /// Arrays of AREA_COUNT use indexes 0..14; the first CAR_COUNT of these are the car areas.
        /// </summary>
        public int[] Base = new int[AREA_COUNT];                //区域赔率
        public int[] ChipTypes = new int[CHIP_COUNT];           //筹码
        public int[] MyXiaChip = new int[AREA_COUNT];           //自己的区域下注
        public int[] AllAreaNoteChip = new int[AREA_COUNT];     //所有玩家的区域下注
        public int[] m_PrizesCount = new int[CAR_COUNT];        //各车标开奖次数
        public List<ResultIterm> ResultList = new List<ResultIterm>();

        public string[] strCarType = new string[] { "Benz", "BMW", "Audi", "Volkswagen" };
        public string[] strColor = new string[] { "Red", "Green", "Yellow" };

        private GameMainView_12200100 View
        {
            get { return GameMainView_12200100.Instance; }
        }

        /// <summary>
        /// 下注结果（State 为0时成功）
        /// </summary>
        public void NoteMoney(byte[] data)
        {
            NoteMoneyDataTag note = DataParse.BytesToStruct<NoteMoneyDataTag>(data);
            // A bet whose area or chip kind is out of range is dropped before anything changes, so
            // every array index below stays in bounds.
            if (note.AreaIndex < 0 || note.AreaIndex >= AREA_COUNT || note.NoteKind < 0 || note.NoteKind >= CHIP_COUNT)
            {
                return;
            }
            bool bSelf = note.nDeskStation == CommonBase._MyUserInfo.iDeskStation;
            // A failed bet shows a message only to the bettor; other players' failures are silent.
            if (note.State != 0)
            {
                if (bSelf)
                {
                    TSingleton<UIManager>.Instance.ShowNoteMessage("下注失败！", 0.5f);
                }
                return;
            }
            // Example: chip value 100 with NoteMoney 3 gives 300, which is added to the area tally
            // and the table total.
            int money = ChipTypes[note.NoteKind] * note.NoteMoney;
            AllAreaNoteChip[note.AreaIndex] += money;
            AllNoteChip += money;
            if (bSelf)
            {
                MyXiaChip[note.AreaIndex] += money;
                AllNoteMoney += money;
                // The player's own stake is taken off the displayed money locally, without waiting
                // for a refresh.
                UseInfoView.Instance.GameTempMoney -= money;
                UseInfoView.Instance.OnUpdateUserInfo();
                View.PlayEffect("bet");
            }
            View.UpdateBet();
            View.UpdateTotalChips();
        }

        /// <summary>
        /// 续压结果（mState 为0时成功），AreaNoteMoney 为续压的各区域金额
        /// </summary>
        public void ContinueNote(byte[] data)
        {
            ContinueNoteTag note = DataParse.BytesToStruct<ContinueNoteTag>(data);
            bool bSelf = note.nDeskStation == CommonBase._MyUserInfo.iDeskStation;
            if (note.mState != 0)
            {
                if (bSelf)
                {
                    TSingleton<UIManager>.Instance.ShowNoteMessage("续压失败！", 0.5f);
                }
                return;
            }
            int total = 0;
            for (int i = 0; i < AREA_COUNT; i++)
            {
                // Each area is converted with GoldRateSToC before it is added. The player's own
                // area tallies change only for the player's own repeat bet.
                int money = CommonManager.GoldRateSToC(note.AreaNoteMoney[i]);
                AllAreaNoteChip[i] += money;
                total += money;
                if (bSelf)
                {
                    MyXiaChip[i] += money;
                }
            }
            // The table total is updated once after the loop, with the sum of all areas.
            AllNoteChip += total;
            if (bSelf)
            {
                AllNoteMoney += total;
                UseInfoView.Instance.GameTempMoney -= total;
                UseInfoView.Instance.OnUpdateUserInfo();
                View.PlayEffect("repeat");
            }
            View.UpdateBet();
            View.UpdateTotalChips();
        }

        /// <summary>
        /// 清空下注，NoteMoney 为退回的各区域金额
        /// </summary>
        public void CancelAllNote(byte[] data)
        {
            CancelAllNoteTag note = DataParse.BytesToStruct<CancelAllNoteTag>(data);
            int total = 0;
            for (int i = 0; i < AREA_COUNT; i++)
            {
                int money = CommonManager.GoldRateSToC(note.NoteMoney[i]);
                // Clamped at zero, so a refund larger than the tally leaves 0 rather than a
                // negative number.
                AllAreaNoteChip[i] = Mathf.Max(0, AllAreaNoteChip[i] - money);
                total += money;
            }
            AllNoteChip = Mathf.Max(0, AllNoteChip - total);
            if (note.nDeskStation == CommonBase._MyUserInfo.iDeskStation)
            {
                // The player's own refund uses the locally tracked AllNoteMoney, not the message's
                // sum, and then the player's area bets are cleared.
                UseInfoView.Instance.GameTempMoney += AllNoteMoney;
                Array.Clear(MyXiaChip, 0, MyXiaChip.Length);
                AllNoteMoney = 0;
                UseInfoView.Instance.OnUpdateUserInfo();
            }
            View.UpdateBet();
            View.UpdateTotalChips();
        }

        /// <summary>
        /// 统计信息：所有玩家的区域下注与各车标的开奖次数
        /// </summary>
        public void NoteMoneyStatistics(byte[] data)
        {
            GameStateDataStatistics statistics = DataParse.BytesToStruct<GameStateDataStatistics>(data);
            for (int i = 0; i < AREA_COUNT; i++)
            {
                // The statistics overwrite the tallies with the server's totals instead of adding
                // to them.
                AllAreaNoteChip[i] = CommonManager.GoldRateSToC(statistics.AreaNotes[i]);
            }
            AllNoteChip = CommonManager.GoldRateSToC(statistics.TotalNotes);
            // Copies the first CAR_COUNT prize counts from the statistics message.
            Array.Copy(statistics.mPrizePro, m_PrizesCount, CAR_COUNT);
            View.UpdateBet();
            View.UpdateGL();
        }

        /// <summary>
        /// 开奖后累计各车标的开奖次数
        /// </summary>
        public void NoteMoneyStatisticsCount(int resultIndex, int prizeSpecial, byte[] special)
        {
            // A special prize counts every lit area: an airplane adds 1 to three areas and a bomb
            // adds 1 to four.
            List<int> areas = CommonTool.GetBlinkListBySpecialIndex(prizeSpecial, resultIndex);
            for (int i = 0; i < areas.Count; i++)
            {
                if (areas[i] >= 0 && areas[i] < CAR_COUNT)
                {
                    m_PrizesCount[areas[i]]++;
                }
            }
            View.UpdateGL();
        }
    }
}
