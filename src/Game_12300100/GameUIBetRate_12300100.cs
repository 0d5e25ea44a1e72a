/*
 * Runs a dice betting round on an NGUI panel. ResetUI wires the three bet buttons and the score
 * button, locks betting, and shows the score and the history flags. A bet click moves the BetGold
 * marker to that bet's spot and raises event 1020 with the bet value. ShowSaiZi takes the round
 * result, locks the buttons and chains vp_Timer callbacks that reveal the two dice and then play
 * the boss result animation: the win path zeroes the score and calls the return callback, while
 * the lose path shows the score and starts a new ready cycle. Pending timers live in handle fields
 * that OnDestroy cancels.
 */
using System;
using UnityEngine;
using TorriZa_Shuihu;

namespace Game_12300100
{
    public class GameUIBetRate_12300100 : MonoBehaviour
    {
        //Btn
        public UIButton Bet3; //大
        public UIButton Bet2; //合
        public UIButton Bet1; //小
        public UIButton BetSocre;

        public	UILabel	LblScore;
        public  UISprite BetGold;
        public  UISpriteAnimation[] PeopleWait = new UISpriteAnimation[0];
        public  UISpriteAnimation[] PeopleSad = new UISpriteAnimation[0];
        public  UISpriteAnimation[] PeopleHappy1 = new UISpriteAnimation[0];
        public  UISpriteAnimation[] PeopleHappy2 = new UISpriteAnimation[0];
        public  UISprite[] Flags = new UISprite[0];
        public  UISprite[] SaiZi = new UISprite[0];

        public UISpriteAnimation BossReady;
        public UISpriteAnimation BossWait;
        public UISpriteAnimation BossOpen;
        public UISpriteAnimation BossWin;
        public UISpriteAnimation BossLose;

        public GameObject BetScoreFather;

        public GameObject Tag;

        private EventDelegate.Callback _onReturnCallback;

        /// <summary>
        /// Score handed in by ShowSaiZi. It is shown after a lose reveal and paid out by the score
        /// button, and it is zeroed after a finished scroll or after the win path.
        /// </summary>
        private int	_tempScore;

        /// <summary>
        /// Each scheduled step keeps its own handle so DisposeTimer can cancel it: 0 and 1 belong
        /// to ShowSaiZi, 2 to the point reveal, 3 and 4 to the ready/wait chain, 5 to the win path,
        /// and 6 and 7 to the lose path.
        /// </summary>
        private vp_Timer.Handle _handle0 = new vp_Timer.Handle();
        private vp_Timer.Handle _handle1 = new vp_Timer.Handle();
        private vp_Timer.Handle _handle2 = new vp_Timer.Handle();
        private vp_Timer.Handle _handle3 = new vp_Timer.Handle();
        private vp_Timer.Handle _handle4 = new vp_Timer.Handle();
        private vp_Timer.Handle _handle5 = new vp_Timer.Handle();
        private vp_Timer.Handle _handle6 = new vp_Timer.Handle();
        private vp_Timer.Handle _handle7 = new vp_Timer.Handle();
        private vp_Timer.Handle _handle8 = new vp_Timer.Handle();

        private void DisposeTimer()
        { 
            _handle0.Cancel();
            _handle1.Cancel();
            _handle2.Cancel();
            _handle3.Cancel();
            _handle4.Cancel();
            _handle5.Cancel();
            _handle6.Cancel();
            _handle7.Cancel();
            _handle8.Cancel();
        }

        #region Unity lifecycle

        /// <summary>
        ///   <para>Start is called just before any of the Update methods is called the first time.</para>
        /// </summary>
        private void Start()
        {
            this.gameObject.AddComponent<AssignDefaultFont>();
        }

        /// <summary>
        /// Call before a round. EventDelegate.Set replaces earlier handlers, so repeated calls do
        /// not stack clicks. The bet buttons start disabled and are enabled later by
        /// OnHideBetScoreFather or by the lose path.
        /// </summary>
        public void ResetUI(int score, byte[] historyDatas, EventDelegate.Callback onReturnCallback)
        {
            //2,事件
            EventDelegate.Set(Bet3.onClick, OnBet3);
            EventDelegate.Set(Bet2.onClick, OnBet2);
            EventDelegate.Set(Bet1.onClick, OnBet1);
            EventDelegate.Set(BetSocre.onClick, OnBetSocre);

            //隐藏面板
            SetBtnEnableStatus(UIButtonColor.State.Disabled, new[] { Bet1, Bet2, Bet3 });
            UICommonHelp.SetClickStatus(true, BetSocre.gameObject);
            UICommonHelp.SetIconActiveStatus(false, SaiZi);
            UICommonHelp.SetActiveStatus(false, BetScoreFather, this.Tag);

            SetBet(EBetValue.None);
            SetBetGold(true);
            SetScore(score);
            UpdateFlags(historyDatas);

            _onReturnCallback = onReturnCallback;
        }

        public void UpdateFlags(byte[] datas)
        {
            // The array is reversed in place, so the caller's history array changes too, and its
            // last entry fills Flags[0].
            Array.Reverse(datas, 0, datas.Length);
            int flagNum = 0;
            for (int i = 0; i < datas.Length; i++)
            {
                byte curResult = datas[i];
                if (flagNum < Flags.Length)
                {
                    // Only results 1, 2 and 3 take a flag slot; any other byte is skipped without
                    // advancing flagNum. Example: {3, 0, 1} reverses to {1, 0, 3}, so Flags[0]
                    // gets UI_LD_Da and Flags[1] gets UI_LD_Xiao. Flags past the last match keep
                    // their old state, and results beyond Flags.Length are ignored.
                    if (curResult == 1 || curResult == 2 || curResult == 3)
                    {
                        if (curResult == 1)
                        {
                            UICommonHelp.SetIcon(Flags[flagNum], "UI_LD_Da");
                        }
                        else if (curResult == 2)
                        {
                            UICommonHelp.SetIcon(Flags[flagNum], "UI_LD_He");
                        }
                        else if (curResult == 3)
                        {
                            UICommonHelp.SetIcon(Flags[flagNum], "UI_LD_Xiao");
                        }

                        UICommonHelp.SetIconActiveStatus(true, Flags[flagNum]);
                        flagNum++;
                    }
                }
            }
        }

        /// <summary>
        /// datas holds the two dice values at indices 0 and 1 and the outcome at index 2; 1 leads
        /// to PlayAnimWin and anything else to PlayAnimLose. Timeline: at 0.6 s the SZ_ sprites
        /// appear, at 0.8 s the Point_ sprites appear, and at 1.5 s the boss result animation
        /// plays.
        /// </summary>
        public void ShowSaiZi(int score, byte[] datas)
        {
            SetBtnEnableStatus(UIButtonColor.State.Disabled, new[] { Bet1, Bet2, Bet3 });
            UICommonHelp.SetClickStatus(false, BetSocre.gameObject);
            //显示骰子
            _tempScore     = score;

            PlayAnimOpen();

            //倒计时开奖动画
            vp_Timer.In(1.5f, OnAnimOpenResult, datas, _handle0);

            //显示结果
            vp_Timer.In(0.6f, OnShowResult1, datas, _handle1);
        }

        #endregion

        #region Private Functions

        private void OnBetSocre()
        {
            UICommonHelp.SetActiveStatus(false, Tag);

            // With nothing to pay out the panel returns at once. Otherwise the label scrolls, and
            // OnFinishScroll returns when the scroll ends.
            if (_tempScore > 0)
            {
                UICommonHelp.SetTimeScrollNum(LblScore, 3, _tempScore, 0L, 18, 60, OnFinishScroll);
            }
            else
            {
                if (_onReturnCallback != null)
                {
                    _onReturnCallback();
                }
            }
        }

        private void OnFinishScroll()
        {
            // Zeroing first means a later press of the score button skips the scroll and returns
            // straight away.
            _tempScore = 0;
            //退出
            if (_onReturnCallback != null)
            {
                _onReturnCallback();
            }
        }

        private void OnAnimOpenResult(object args)
        {
            byte[] datas = (byte[])args;
            if (datas[2] == 1)
            {
                PlayAnimWin();
            }
            else
            {
                PlayAnimLose();
            }
        }

        private void OnShowResult1(object args)
        {
            // Unity's overloaded == reports a destroyed object as null. This check keeps a timer
            // that outlived the panel from touching destroyed widgets; the same guard appears in
            // the other timer callbacks.
            if(gameObject == null)
                return;
            
            byte[] datas = (byte[])args;

            // SaiZi[0] and SaiZi[1] show the SZ_ sprites first, and OnShowResult2 replaces them
            // 0.2 s later with the Point_ sprites in SaiZi[2] and SaiZi[3]. Example: datas {3, 5,
            // 1} shows SZ_3 and SZ_5, then Point_3 and Point_5.
            UICommonHelp.SetIconActiveStatus(true, new[] { SaiZi[0], SaiZi[1] });
            UICommonHelp.SetIconActiveStatus(false, new[] { SaiZi[2], SaiZi[3] });

            UICommonHelp.SetIcon(SaiZi[0], string.Format("SZ_{0}", datas[0]));
            UICommonHelp.SetIcon(SaiZi[1], string.Format("SZ_{0}", datas[1]));
            vp_Timer.In(0.2f, OnShowResult2, datas, _handle2);
        }

        private void OnShowResult2(object args)
        {
            if(gameObject == null)
                return;
            
            byte[] datas = (byte[])args;

            UICommonHelp.SetIconActiveStatus(false, new[] { SaiZi[0], SaiZi[1] });
            UICommonHelp.SetIconActiveStatus(true, new[] { SaiZi[2], SaiZi[3] });

            UICommonHelp.SetIcon(SaiZi[2], string.Format("Point_{0}", datas[0]));
            UICommonHelp.SetIcon(SaiZi[3], string.Format("Point_{0}", datas[1]));
            SetBetGold(datas[2] == 1);
        }

        private void SetScore(int score)
        {
            UICommonHelp.SetText(LblScore, score);
        }

        /// <summary>
        /// true selects Xiazhu_Small and false selects Xiazhu_Win. ResetUI and every bet click pass
        /// true, so only an outcome other than 1 in OnShowResult2 shows Xiazhu_Win.
        /// </summary>
        private void SetBetGold(bool isWin)
        {
            if (isWin)
            {
                UICommonHelp.SetIcon(BetGold, "Xiazhu_Small");
            }
            else
            {
                UICommonHelp.SetIcon(BetGold, "Xiazhu_Win");
            }
        }


        private void SetBet(EBetValue bet)
        {
            // EBetValue.None, or any value not listed, leaves the marker at (0, -500, 0). The
            // three bets place it at y -200, with x at -400, 0 or 400.
            Vector3 pos = new Vector3(0, -500, 0);

            switch (bet)
            {
                case EBetValue.BetXiao:
                    pos.x = -400;
                    pos.y = -200;
                    break;
                case EBetValue.BetHe:
                    pos.x = 0;
                    pos.y = -200;
                    break;
                case EBetValue.BetDa :
                    pos.x = 400;
                    pos.y = -200;
                    break;
                default :
                    break;
            }
            BetGold.transform.localPosition = pos;
        }


        /// <summary>
        /// Runs 1.4 s after PlayAnimReady and shows the point panel for 2 s. It then makes the
        /// score button clickable and calls OnHideBetScoreFather, which enables the bet buttons, so
        /// going from ready to betting takes about 3.4 s.
        /// </summary>
        private void OnPlayAnimBossWait()
        {
            if(gameObject == null)
                return;
            
            PlayAnimWait();
            //显示选择点数
            UICommonHelp.SetActiveStatus(true, BetScoreFather);
            vp_Timer.In(2.0f, () => {
                UICommonHelp.SetClickStatus(true, BetSocre.gameObject);
                OnHideBetScoreFather();
            }, _handle3);
        }

        private void OnHideBetScoreFather()
        {
            if(gameObject == null)
            {
                return;
            }
            
            UICommonHelp.SetActiveStatus(false, BetScoreFather);
            SetBtnEnableStatus(UIButtonColor.State.Normal, new[] { Bet1, Bet2, Bet3 });
        }


        #region 相关动画

        /// <summary>
        /// Public entry that plays the boss ready and people Happy2 animations, blocks the score
        /// button and schedules OnPlayAnimBossWait. The two SetActiveStatus calls leave only this
        /// boss animation active among the five; the other boss methods follow the same pattern.
        /// </summary>
        public void PlayAnimReady()
        {
            SetActiveStatus(false, BossOpen, BossWin, BossWait, BossLose);
            SetActiveStatus(true, BossReady);
            UISpriteAnimation anim = BossReady;
            if (BossLose)
            {
                anim.enabled = true;
                anim.ResetToBeginning();
            }

            PlayPeopleAnimHappy2();
            UICommonHelp.SetClickStatus(false, BetSocre.gameObject);
            vp_Timer.In(1.4f, OnPlayAnimBossWait, _handle4);
        }

        private void PlayAnimOpen()
        {
            SetActiveStatus(false, BossReady, BossWin, BossWait, BossLose);
            SetActiveStatus(true, BossOpen);
            UISpriteAnimation anim = BossOpen;
            if (BossLose)
            {
                anim.enabled = true;
                anim.ResetToBeginning();
            }
        }

        private void PlayAnimWait()
        {
            SetActiveStatus(false, BossReady, BossWin, BossOpen, BossLose);
            SetActiveStatus(true, BossWait);
            UISpriteAnimation anim = BossWait;
            if (BossLose)
            {
                anim.enabled = true;
                anim.ResetToBeginning();
            }
            PlayPeopleAnimWait();
        }

        /// <summary>
        /// The outcome-1 path plays the boss win with sad people. Its scheduled callback, 1.5 s
        /// later, zeroes and shows the score, then ends the round through the return callback.
        /// </summary>
        private void PlayAnimWin()
        {
            SetActiveStatus(false, BossReady, BossWait, BossOpen, BossLose);
            SetActiveStatus(true, BossWin);
            UISpriteAnimation anim = BossWin;
            if (BossLose)
            {
                anim.enabled = true;
                anim.ResetToBeginning();
                vp_Timer.In(1.5f, () => {
                    if(gameObject == null)
                        return;
                    
                    _tempScore = 0;
                    SetScore(_tempScore);
                    if (_onReturnCallback != null)
                    {
                        _onReturnCallback();
                    }
                }, _handle5);
            }
            PlayPeopleAnimSad();
        }

        /// <summary>
        /// Every outcome other than 1 lands here. 1.3 s later the dice hide, the kept score and Tag
        /// are shown, and a new ready cycle starts; 1.5 s after that the marker goes back to its
        /// idle spot and the bet buttons are enabled again.
        /// </summary>
        private void PlayAnimLose()
        {
            SetActiveStatus(false, BossReady, BossWait, BossOpen, BossWin);
            SetActiveStatus(true, BossLose);
            UISpriteAnimation anim = BossLose;
            if (BossLose)
            {
                anim.enabled = true;
                anim.ResetToBeginning();
                vp_Timer.In(1.3f, () => {
                    if(gameObject == null)
                        return;
                    
                    UICommonHelp.SetIconActiveStatus(false, SaiZi);
                    SetScore(_tempScore);
                    PlayPeopleAnimHappy1();
                    UICommonHelp.SetActiveStatus(true, this.Tag);
                    UICommonHelp.SetClickStatus(true, BetSocre.gameObject);
                    // PlayAnimReady runs after the click enable above and makes the score button
                    // not clickable again. OnPlayAnimBossWait enables it once more 3.4 s later.
                    PlayAnimReady();
                    vp_Timer.In(1.5f, () => {
                        UICommonHelp.SetActiveStatus(false, this.Tag);
                        SetBet(EBetValue.None);
                        SetBtnEnableStatus(UIButtonColor.State.Normal, new[] { Bet1, Bet2, Bet3 });
                    }, _handle6);
                }, _handle7);
            }
            PlayPeopleAnimHappy1();
        }

        #endregion

        /// <summary>
        /// The three bet handlers differ only in the bet value. Each hides Tag and the point panel,
        /// resets the marker sprite, moves the marker to the bet's spot, and raises event 1020 with
        /// the value cast to a byte. They do not lock the buttons; ShowSaiZi does that when the
        /// result arrives.
        /// </summary>
        private void OnBet1()
        {
            UICommonHelp.SetActiveStatus(false, this.Tag);
            UICommonHelp.SetActiveStatus(false, BetScoreFather);
            SetBetGold(true);
            EBetValue bet = EBetValue.BetXiao;
            SetBet(bet);
            EventManager.Instance.Excute(1020u, this, new BetRateParam(){Rate = (byte)bet});
        }

        private void OnBet2()
        {
            UICommonHelp.SetActiveStatus(false, this.Tag);
            UICommonHelp.SetActiveStatus(false, BetScoreFather);
            SetBetGold(true);
            EBetValue bet = EBetValue.BetHe;
            SetBet(bet);
            EventManager.Instance.Excute(1020u, this, new BetRateParam(){Rate = (byte)bet});
        }

        private void OnBet3()
        {
            UICommonHelp.SetActiveStatus(false, this.Tag);
            UICommonHelp.SetActiveStatus(false, BetScoreFather);
            SetBetGold(true);
            EBetValue bet = EBetValue.BetDa;
            SetBet(bet);
            EventManager.Instance.Excute(1020u, this, new BetRateParam(){Rate = (byte)bet});
        }

        #region 人物动画
        /// <summary>
        /// Each people method activates one of the four groups, hides the other three, and restarts
        /// every non-null animation in that group from its first frame.
        /// </summary>
        private void PlayPeopleAnimSad()
        {
            SetActiveStatus(false, PeopleWait);
            SetActiveStatus(true, PeopleSad);
            SetActiveStatus(false, PeopleHappy1);
            SetActiveStatus(false, PeopleHappy2);
            for (int i = 0; i < PeopleSad.Length; i++)
            {
                UISpriteAnimation anim = PeopleSad[i];
                if (anim)
                {
                    anim.enabled = true;
                    anim.ResetToBeginning();
                }
            }
        }

        private void PlayPeopleAnimWait()
        {
            SetActiveStatus(true, PeopleWait);
            SetActiveStatus(false, PeopleSad);
            SetActiveStatus(false, PeopleHappy1);
            SetActiveStatus(false, PeopleHappy2);
            for (int i = 0; i < PeopleWait.Length; i++)
            {
                UISpriteAnimation anim = PeopleWait[i];
                if (anim)
                {
                    anim.enabled = true;
                    anim.ResetToBeginning();
                }
            }
        }

        private void PlayPeopleAnimHappy1()
        {
            SetActiveStatus(false, PeopleWait);
            SetActiveStatus(false, PeopleSad);
            SetActiveStatus(true, PeopleHappy1);
            SetActiveStatus(false, PeopleHappy2);
            for (int i = 0; i < PeopleHappy1.Length; i++)
            {
                UISpriteAnimation anim = PeopleHappy1[i];
                if (anim)
                {
                    // Only Happy1 forces looping, so it keeps playing until another group replaces
                    // it.
                    anim.loop = true;
                    anim.enabled = true;
                    anim.ResetToBeginning();
                }
            }
        }

        private void PlayPeopleAnimHappy2()
        {
            SetActiveStatus(false, PeopleWait);
            SetActiveStatus(false, PeopleSad);
            SetActiveStatus(false, PeopleHappy1);
            SetActiveStatus(true, PeopleHappy2);
            for (int i = 0; i < PeopleHappy2.Length; i++)
            {
                UISpriteAnimation anim = PeopleHappy2[i];
                if (anim)
                {
                    anim.enabled = true;
                    anim.ResetToBeginning();
                }
            }
        }
        #endregion

        /// <summary>
        /// A null array or null entries are skipped. The check uses activeInHierarchy rather than
        /// the object's own flag, so an object under an inactive parent still gets SetActive(true)
        /// on every call.
        /// </summary>
        private void SetActiveStatus(bool isActive, params UISpriteAnimation[] gos)
        {
            if (gos != null && gos.Length > 0)
            {
                for (int i = 0; i < gos.Length; i++)
                {
                    if (null != gos[i])
                    {
                        if (isActive)
                        {
                            if (!gos[i].gameObject.activeInHierarchy)
                            {
                                NGUITools.SetActive(gos[i].gameObject, true);
                            }
                        }
                        else
                        {
                            if (gos[i].gameObject.activeInHierarchy)
                            {
                                NGUITools.SetActive(gos[i].gameObject, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Besides the state change, this renames the sprite on each button's child named
        /// Background. Disabled replaces every _N with _U and Normal does the reverse, so Btn_N
        /// becomes Btn_U. Other states, null buttons and buttons without that child keep their
        /// sprite.
        /// </summary>
        private void SetBtnEnableStatus(UIButtonColor.State state, params UIButton[] btns)
        {
            UICommonHelp.SetBtnState(state, btns);
            for (int i = 0; i < btns.Length; i++)
            {
                UIButton btn = btns[i];
                if (btn)
                {
                    Transform background = UICommonHelp.GetChildByName(btn.transform, "Background");
                    if (background)
                    {
                        UISprite icon = background.GetComponent<UISprite>();
                        string iconName = icon.spriteName;
                        switch (state)
                        {
                            case UIButtonColor.State.Disabled:
                                icon.spriteName = iconName.Replace("_N", "_U");
                                break;
                            case UIButtonColor.State.Normal:
                                icon.spriteName = iconName.Replace("_U", "_N");
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        private void OnDestroy()
        {
            OnDestory();
        }

        /// <summary>
        /// Unity calls only a method spelled OnDestroy, which forwards to this one.
        /// </summary>
        private void OnDestory()
        {
            // Cancelling first ensures no pending callback runs against the destroyed panel;
            // afterwards Unity is asked to release assets no longer referenced.
            DisposeTimer();
            Resources.UnloadUnusedAssets();
        }

        #endregion
    }
}
