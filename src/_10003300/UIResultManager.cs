/*
 * Fills and runs the end-of-round result panel for three seats. UpdateResultInfo first clears
 * every widget. It then wires the continue button to a countdown clock and click handlers, and
 * fills the fee, multiplier, base and bomb labels. Next it fills each seat's name, signed score
 * and role sprite. Finally it picks win or lose art from the first seat's score. Clicking either
 * button, or letting the clock run out, stops the clock, hides the panel and raises a game event
 * through EventManager.
 */
using UnityEngine;
using GameDefine_100003300;
using TorriZa;
using Result_info = Game_10306600.Result_info;

namespace _10003300
{
    public class UIResultManager : MonoBehaviour
    {
        #region Constant Member

        /// <summary>
        /// Countdown length given to UIClock.StartClock. Inside this class the name Time refers to
        /// this constant, not UnityEngine.Time.
        /// </summary>
        const int Time = 6;
        const int FontSize = 26;

        #endregion

        #region Public Member

        /// <summary>
        /// SetStatus indexes these arrays with its tag, so win icons 0 to 2 must exist. The lose
        /// path reads ShuIcons[tag].
        /// </summary>
        public UISprite[] YingIcons;

        public UISprite[] ShuIcons;

        public GameObject ObjCt;    //春天
        public GameObject ObjFc;    //反春

        // 服务费
        public UILabel TaiFei;
        // 底分
        public UILabel DiFen;
        // 倍数
        public UILabel BeiShu;
        // 炸弹数
        public UILabel ZhaDan;

        // 地主标记
        public UISprite Tag00;
        // 玩家昵称
        public UILabel Name00;
        // 玩家货币
        public UILabel Gold00;

        // 地主标记
        public UISprite Tag01;
        // 玩家昵称
        public UILabel Name01;
        // 玩家货币
        public UILabel Gold01;

        // 地主标记
        public UISprite Tag02;
        // 玩家昵称
        public UILabel Name02;
        // 玩家货币
        public UILabel Gold02;

        // 继续游戏
        public UIButton Continue;
        // 转换牌桌
        public UIButton ChangeDesk;

        public GameObject Ying;
        public GameObject Shu;

        #endregion
        #region Private Member

        #endregion

        #region Init
        void Start()
        {
            this.gameObject.AddComponent<AssignDefaultFont>();
        }

        /// <summary>
        /// Expects strNickName and iResult to hold at least three entries and TaiFei at least one.
        /// beiShu is shown truncated to an int.
        /// </summary>
        public void UpdateResultInfo(Result_info result, int diFen, int zhaDan, double beiShu)
        {
            ResetUI();
            if (Continue != null)
            {
                UIClock uiClock = Continue.GetComponent<UIClock>();
                if (uiClock != null)
                {
                    // The timeout callback is the same as the continue click, so letting the clock
                    // expire behaves exactly like pressing continue.
                    uiClock.StartClock(Time, OnClickContinue, false, null);
                }
                // EventDelegate.Set replaces any earlier handlers, so calling this method once per
                // round does not stack duplicate callbacks.
                EventDelegate.Set(Continue.onClick, OnClickContinue);
            }

            if (ChangeDesk != null)
            {
                EventDelegate.Set(ChangeDesk.onClick, OnClickChangeDesk);
            }

            // A zero fee shows "0". Otherwise only the magnitude is shown with a leading minus, so
            // 50 and -50 both display as -50.
            if (result.TaiFei[0] == 0)
            {
                UICommonHelp.SetText(TaiFei, "服务费： 0", string.Empty, FontSize);
            }
            else
            {
                UICommonHelp.SetText(TaiFei, string.Format("服务费： -{0}", Mathf.Abs(result.TaiFei[0])), string.Empty, FontSize);
            }

            UICommonHelp.SetText(BeiShu, string.Format(" x{0}", (int)beiShu), string.Empty, FontSize);
            UICommonHelp.SetText(DiFen, diFen, string.Empty, FontSize);
            UICommonHelp.SetText(ZhaDan, string.Format(" x{0}", zhaDan), string.Empty, FontSize);

            // Decides which seat gets the "DZ" sprite. A value outside 0 to 2 fills no seat,
            // leaving all three with the blank names and zero scores set by ResetUI.
            if (result.iNtIdentity == 0)
            {
                SetPlayerInfo(0, true, result.strNickName[0], result.iResult[0]);
                SetPlayerInfo(1, false, result.strNickName[1], result.iResult[1]);
                SetPlayerInfo(2, false, result.strNickName[2], result.iResult[2]);
            }
            else if (result.iNtIdentity == 1)
            {
                SetPlayerInfo(0, false, result.strNickName[0], result.iResult[0]);
                SetPlayerInfo(1, true, result.strNickName[1], result.iResult[1]);
                SetPlayerInfo(2, false, result.strNickName[2], result.iResult[2]);
            }
            else if (result.iNtIdentity == 2)
            {
                SetPlayerInfo(0, false, result.strNickName[0], result.iResult[0]);
                SetPlayerInfo(1, false, result.strNickName[1], result.iResult[1]);
                SetPlayerInfo(2, true, result.strNickName[2], result.iResult[2]);
            }

            // A score of zero counts as a win. ChunTian is checked before FanChun, so if both are
            // set, tag 4 wins. Neither set gives tag 0, which shows YingIcons[0].
            if (result.iResult[0] >= 0)
            {
                byte tag = 0;
                if (result.bChunTian)
                {
                    tag = 4;
                }
                else if (result.bFanChun)
                {
                    tag = 3;
                }

                SetStatus(true, tag);
            }
            else
            {
                SetStatus(false);
            }
        }
        #endregion

        #region Method
        void OnClickChangeDesk()
        {
            Debuger.Log("OnClickChangeDesk");

            // Stops the countdown so it cannot later fire OnClickContinue after the player has
            // switched tables.
            UIClock uiClock = Continue.GetComponent<UIClock>();
            if (uiClock != null)
            {
                uiClock.StopClock();
            }

            // Hides the panel before raising the event, so any handler that reopens it sees it
            // closed.
            UICommonHelp.SetActiveStatus(false, this.gameObject);

            // 通知转换牌桌
            EventManager.Instance.Excute((uint)EEventType.EVENT_CHANGEDESK, null, null);
        }

        void OnClickContinue()
        {
            Debuger.Log("OnClickContinue");

            UIClock uiClock = Continue.GetComponent<UIClock>();
            if (uiClock != null)
            {
                uiClock.StopClock();
            }

            UICommonHelp.SetActiveStatus(false, this.gameObject);

            // 通知继续游戏
            EventManager.Instance.Excute((uint)EEventType.EVENT_CONTINUEGAME, null, null);
        }

        /// <summary>
        /// Returns every widget to a blank state: icons and the two special objects hidden, labels
        /// zeroed, all three seats emptied, both buttons enabled, and win and lose roots hidden.
        /// This keeps data from an earlier round from showing.
        /// </summary>
        void ResetUI()
        {
            UICommonHelp.SetIconActiveStatus(false, YingIcons);
            UICommonHelp.SetIconActiveStatus(false, ShuIcons);

            UICommonHelp.SetActiveStatus(false, ObjCt);
            UICommonHelp.SetActiveStatus(false, ObjFc);

            UICommonHelp.SetText(TaiFei, 0, string.Empty, FontSize);
            UICommonHelp.SetText(BeiShu, 0, string.Empty, FontSize);
            UICommonHelp.SetText(DiFen, 0, string.Empty, FontSize);
            UICommonHelp.SetText(ZhaDan, 0, string.Empty, FontSize);

            SetPlayerInfo(0, false, string.Empty, 0);
            SetPlayerInfo(1, false, string.Empty, 0);
            SetPlayerInfo(2, false, string.Empty, 0);

            UICommonHelp.SetBtnActiveStatus(true, Continue, ChangeDesk);

            UICommonHelp.SetActiveStatus(false, Shu, Ying);
        }

        void SetPlayerInfo(int index, bool isDiZhu, string nickName, int n)
        {
            // Only seats 0 to 2 have widgets. Any other index is logged and ignored.
            if (index < 0 || index >= 3)
            {
                Debuger.LogError("SetPlayerInfo 失败！");
                return;
            }

            nickName = GlobleConst.GetUserNickNameUnique(nickName);
            // A plus sign is added only for positive amounts: 120 gives "+120", -30 gives "-30",
            // and 0 gives "0".
            string num = string.Format("{0}{1}", n > 0 ? "+" : string.Empty, n);

            switch (index)
            {
                case 0:
                    {
                        Tag00.spriteName = isDiZhu ? "DZ" : "NM";

                        UICommonHelp.SetText(Name00, nickName, string.Empty, FontSize);
                        UICommonHelp.SetText(Gold00, num, string.Empty, FontSize);
                    }
                    break;
                case 1:
                    {
                        Tag01.spriteName = isDiZhu ? "DZ" : "NM";

                        UICommonHelp.SetText(Name01, nickName, string.Empty, FontSize);
                        UICommonHelp.SetText(Gold01, num, string.Empty, FontSize);
                    }
                    break;
                case 2:
                    {
                        Tag02.spriteName = isDiZhu ? "DZ" : "NM";

                        UICommonHelp.SetText(Name02, nickName, string.Empty, FontSize);
                        UICommonHelp.SetText(Gold02, num, string.Empty, FontSize);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The tag selects the extra art on a win. Values 0 to 2 light that single win icon, 3
        /// shows ObjFc, 4 shows ObjCt, and any higher value shows nothing extra.
        /// </summary>
        public void SetStatus(bool isWin, byte tag = 0)
        {
            if (isWin)
            {
                UICommonHelp.SetActiveStatus(false, Shu);
                UICommonHelp.SetIconActiveStatus(false, ShuIcons);
                UICommonHelp.SetActiveStatus(false, ObjCt, ObjFc);
                UICommonHelp.SetActiveStatus(true, Ying);

                if (tag < 3)
                {
                    // Other win icons are not hidden on this path. Only the one at tag is turned
                    // on, so clearing the rest depends on ResetUI having run first.
                    UICommonHelp.SetIconActiveStatus(true, YingIcons[tag]);
                }
                else
                {
                    UICommonHelp.SetIconActiveStatus(false, YingIcons);

                    if (tag == 3)
                    {
                        UICommonHelp.SetActiveStatus(true, ObjFc);
                    }
                    else if (tag == 4)
                    {
                        UICommonHelp.SetActiveStatus(true, ObjCt);
                    }
                }
            }
            else
            {
                UICommonHelp.SetActiveStatus(false, Ying);
                UICommonHelp.SetIconActiveStatus(false, YingIcons);
                UICommonHelp.SetActiveStatus(false, ObjCt, ObjFc);
                UICommonHelp.SetActiveStatus(true, Shu);
                // The tag must be a valid ShuIcons index here. UpdateResultInfo always passes the
                // default 0 for a loss.
                UICommonHelp.SetIconActiveStatus(true, ShuIcons[tag]);
            }
        }
        #endregion
    }
}
