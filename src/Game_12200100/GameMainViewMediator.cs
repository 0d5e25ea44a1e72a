// The car-logo wheel's main-view mediator: turns GameMainView_12200100's notifications into seat heads, the centre prize, the win and the special-prize effects.
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

namespace Game_12200100
{
    /// <summary>
    /// Maps notification names to changes on GameMainView_12200100. GameFacade calls
    /// HandleNotification only for names listed in Interests.
    /// </summary>
    public class GameMainViewMediator
    {
        public const string NAME = "GameMainViewMediator";
        public const int SEAT_COUNT = 8;

        private GameMainView_12200100 mView;

        /// <summary>
        /// A name missing from this list never reaches the switch, even if a case exists for it.
        /// </summary>
        private static readonly List<string> Interests = new List<string>
        {
            "PLAYER_INFO_SHOWTABLE", "PLAYER_INFO_HIDETABLE", "PLAYER_INFO_ALLHIDE", "PLAYER_INFO_SHOWEFFECT",
            "UI_SHOW_SPRIZE", "UI_HIDE_SPRIZE", "UI_CLREARESULTLIST", "UI_ADDRESULT",
            "GAMEEFFECT_SHOWFISH", "GAMEEFFECT_HIDEFISH", "GAMEEFFECT_CAIJIN", "GAMEEFFECT_DSY", "GAMEEFFECT_DOUBLE", "GAMEEFFECT_DSX",
        };

        public GameMainViewMediator(GameMainView_12200100 view)
        {
            mView = view;
        }

        public string MediatorName
        {
            get { return NAME; }
        }

        public List<string> ListNotificationInterests()
        {
            return Interests;
        }

        public void HandleNotification(INotification notification)
        {
            // Names with no case fall through with no effect.
            switch (notification.Name)
            {
                case "PLAYER_INFO_SHOWTABLE":
                    // A body of the wrong type becomes null through the as-cast and is then
                    // rejected by the seat guard.
                    ShowTable(notification.Body as PlayerTable);
                    break;
                case "PLAYER_INFO_HIDETABLE":
                    HideTable(notification.Body as PlayerTable);
                    break;
                case "PLAYER_INFO_ALLHIDE":
                    // Hides only each head's Effect child; the heads themselves stay visible.
                    for (int i = 0; i < SEAT_COUNT; i++)
                    {
                        GetHead(i).FindChild("Effect").gameObject.SetActive(false);
                    }
                    break;
                case "PLAYER_INFO_SHOWEFFECT":
                    ShowEffect(notification.Body as PlayerTable);
                    break;
                case "UI_SHOW_SPRIZE":
                    ShowSprize(notification.Body as SprizeResult);
                    break;
                case "UI_HIDE_SPRIZE":
                    mView.GO_CenterPrize.SetActive(false);
                    mView.Win_Chips_Bg.gameObject.SetActive(false);
                    break;
                case "UI_CLREARESULTLIST":
                    mView.Win_Chips.text = "0";
                    break;
                case "UI_ADDRESULT":
                    // The body must be a boxed int; any other type makes this cast throw. The
                    // value indexes Base, so it must be 0..AREA_COUNT-1.
                    int resultIndex = (int)notification.Body;
                    mView.ShowPrizeInCenter((byte)resultIndex, GameMainMgr_12200100.Instance.Base[resultIndex], false);
                    break;
                case "GAMEEFFECT_SHOWFISH":
                    mView.PannelFirst_Game_Group.FindChild("Game_Group/Effect_Fish").gameObject.SetActive(true);
                    break;
                case "GAMEEFFECT_HIDEFISH":
                    mView.PannelFirst_Game_Group.FindChild("Game_Group/Effect_Fish").gameObject.SetActive(false);
                    break;
                case "GAMEEFFECT_CAIJIN":
                    // DSY and DSX share the same music; CAIJIN and DSX also play an effect.
                    mView.PlayBGM("CAIJIN_BG");
                    mView.PlayEffect("yanhua");
                    break;
                case "GAMEEFFECT_DSY":
                    mView.PlayBGM("DSYDSX_BG");
                    break;
                case "GAMEEFFECT_DOUBLE":
                    mView.PlayBGM("FanBei_BG");
                    break;
                case "GAMEEFFECT_DSX":
                    mView.PlayBGM("DSYDSX_BG");
                    mView.PlayEffect("bomb");
                    break;
            }
        }

        /// <summary>
        /// 座位头像 Head_0..Head_7
        /// </summary>
        private Transform GetHead(int index)
        {
            // Seat heads are found by name, so the children must run from Head_0 to
            // Head_(SEAT_COUNT-1).
            return mView.Obj_Head.transform.FindChild("Head_" + index);
        }

        private void ShowTable(PlayerTable table)
        {
            // A null table or out-of-range seat is ignored silently; the same guard is repeated in
            // HideTable and ShowEffect.
            if (table == null || table.Index < 0 || table.Index >= SEAT_COUNT)
            {
                return;
            }
            Transform head = GetHead(table.Index);
            head.gameObject.SetActive(true);
            head.FindChild("Label_Name").GetComponent<UILabel>().text = table.iNick;
            // bBoy chooses between the two head sprites.
            head.FindChild("Sprite_Head").GetComponent<UISprite>().spriteName = table.bBoy ? "UI_Game_Head_Boy" : "UI_Game_Head_Girl";
        }

        private void HideTable(PlayerTable table)
        {
            if (table == null || table.Index < 0 || table.Index >= SEAT_COUNT)
            {
                return;
            }
            GetHead(table.Index).gameObject.SetActive(false);
        }

        private void ShowEffect(PlayerTable table)
        {
            if (table == null || table.Index < 0 || table.Index >= SEAT_COUNT)
            {
                return;
            }
            GetHead(table.Index).FindChild("Effect").gameObject.SetActive(true);
        }

        /// <summary>
        /// 结算：中间显示开奖车标与倍数，显示本局输赢
        /// </summary>
        private void ShowSprize(SprizeResult prize)
        {
            if (prize == null)
            {
                return;
            }
            // Shows type1 with its multiplier BetCar1 in the centre, sets the win label from
            // PlayerScore and shows its background; UI_HIDE_SPRIZE hides the centre and background
            // again.
            mView.ShowPrizeInCenter((byte)prize.type1, prize.BetCar1, false);
            mView.Win_Chips.text = prize.PlayerScore.ToString();
            mView.Win_Chips_Bg.gameObject.SetActive(true);
        }
    }
}
