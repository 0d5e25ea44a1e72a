/*
 * Drives one five-seat card table on the client. It decodes server messages into game structs and
 * keeps a small amount of round state: ante, turn count, follow flag, and think and prepare times.
 * Its visible changes go through the GameUIManager_10306600 singleton and its PlayerGroups array,
 * indexed by GetPlayerDirectionView, which puts the local player at view 0. HandleData takes
 * in-game messages and passes the state snapshot to SetGameStation on join, while the Action_*
 * overrides, EnterGame and the room callbacks handle seating, leaving, chat and readiness.
 * DelayEnterGame waits for Start to set _isCanStart before it seats anyone. The card helpers at
 * the end classify a three-card hand from each byte's low and high four bits.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏管理器：管理玩家等待房间、玩家进入离开等全部逻辑
/// </summary>
public class GameManager_10306600 : GameBase
{
    //关牌提示
    [HideInInspector]
    private bool bCloseCue = false;
    //新一轮的次数
    [HideInInspector]
    private int iTrunCount;
    //玩家剩余被看牌的数
    [HideInInspector]
    private int iLeaveCardCount;
    //玩家剩余被看的牌列表
    [HideInInspector]
    private byte[] iLeaveCardList;
    //是否上跟标记符
    [HideInInspector]
    public bool isFollow;
    //判断是否第一次下注
    [HideInInspector]
    public byte isFirstXiaZhu;
    //保存上衔注
    [HideInInspector]
    public int m_iMaxXiazhu;
    /// <summary>
    /// Set by SetPlayerGameStation when a look flag arrives for view 0, and cleared at each new
    /// round start (s2c_begin_upgrade).
    /// </summary>
    public bool isKanPai;
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    [HideInInspector]
    public int _nCallScoreTime = 20;
    //显示倍数
    [HideInInspector]
    private double iTotalMultiple = 1;
    /// <summary>
    /// Reset to 1 by InitGameData together with iTotalMultiple; neither value is read elsewhere in
    /// this class.
    /// </summary>
    private int iSTaskMul = 1;

    //游戏底注(初级场20金币/注,中级场40金币/注，高级场60金币/注)
    private int nDiZhu = 20;
    /// <summary>
    /// Seconds given to each turn clock. It is overwritten by the think time in every state
    /// snapshot and read when a betting clock starts in HandleData.
    /// </summary>
    [HideInInspector]
    private int nThinkTime = 20;
    /// <summary>
    /// Seconds of the ready countdown, taken from iBeginTime in the state snapshots; when that
    /// clock runs out the handlers call Action_LeftWait, which quits the table.
    /// </summary>
    [HideInInspector]
    private int nPrepareTime = 60;
    [HideInInspector]
    private int nBeginTime = 15;

    /// <summary>
    /// Filled from the first byte of the state snapshot; in this class it is only written to the
    /// log.
    /// </summary>
    private Game_10306600.GAME_STATE m_CurrentGameStation;

    /// <summary>
    /// Gate between Start and DelayEnterGame: it stays false until Start has waited one end of
    /// frame and hidden the join loading screen.
    /// </summary>
    private bool _isCanStart = false;

    /// <summary>
    /// Unity creates MonoBehaviour components itself, so this empty constructor does no setup;
    /// setup happens in Awake and Start.
    /// </summary>
    public GameManager_10306600()
    {
    }

    /// <summary>
    /// 游戏是否开始:true游戏中，false等待中
    /// </summary>
    private bool _IsGameBegin = false;
    /// <summary>
    /// Besides storing the flag, the setter refreshes the label of every player group that is
    /// active in the hierarchy.
    /// </summary>
    public bool IsGameBegin
    {
        get { return _IsGameBegin; }
        set
        {
            // The backing field is written before the UI check, so the flag changes even when no
            // UI manager exists yet.
            _IsGameBegin = value;
            if (GameUIManager_10306600.Instance != null)
            {
                //不在游戏中
                for (int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++)
                {
                    if (GameUIManager_10306600.Instance.PlayerGroups[i].gameObject.activeInHierarchy)
                    {
                        // Passes the negated flag, so starting a game (true) calls
                        // ShowNickNameOrMoney(false) on each visible seat and ending it calls it
                        // with true.
                        GameUIManager_10306600.Instance.PlayerGroups[i].ShowNickNameOrMoney(!value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Awake runs before Start, so the send/receive setup from GameBase_Init is in place before
    /// Start begins listening.
    /// </summary>
    void Awake()
    {
        //初始化发送&接收数据的处理
        GameBase_Init();

        // Loads the chat configuration early so that chat messages arriving later have their data
        // ready.
        Game_10306600.ChatDataManager_10306600.Instance.LoadChatMessageConfigXML();
    }

    /// <summary>
    /// Runs as a coroutine. Listening starts first, and only after one end-of-frame wait does it
    /// hide the join loading screen and set _isCanStart, which releases DelayEnterGame.
    /// </summary>
    IEnumerator Start()
    {
        GameBase_StartListenData();
        Init();

        //等待一帧，保障界面刷新后再处理
        yield return new WaitForEndOfFrame();
        GameUIManager_10306600.Instance.ShowOrHideJoinGameLoading(false);
        _isCanStart = true;
        // The font component is added last, once the first frame of UI has been drawn.
        gameObject.AddComponent<AssignDefaultFont>();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
    }

    /// <summary>
    /// 初始化游戏数据
    /// </summary>
    public void InitGameData()
    {
        //显示倍数
        iTotalMultiple = 1;
        //设置动态倍数
        iSTaskMul = 1;

        // The turn count restarts at zero, so the compare button in HandleData (it needs
        // iTrunCount >= 1) stays off in the first turn of a new game.
        iTrunCount = 0;
        // Goes through the property setter, so the seat labels switch back to their not-in-game
        // form.
        IsGameBegin = false;
        bCloseCue = false;
    }

    /// <summary>
    /// 再来一局初始化UI
    /// </summary>
    public void ReStartGameInitUI()
    {
        // InitGameData sets IsGameBegin to false; callers that start a round, such as
        // s2c_begin_upgrade and GS_SEND_CARD, set it back to true after this call, and swapping
        // that order would leave the game marked as not started.
        InitGameData();

        //停止时钟与倒计时
        GameUIManager_10306600.Instance.StopClock();
        //隐藏结算界面
        GameUIManager_10306600.Instance.CloseResultDlg();
        //关闭叫庄按钮
        GameUIManager_10306600.Instance.UIBtn_QuickStart.gameObject.SetActive(false);
        //隐藏亮牌倍数UI
        GameUIManager_10306600.Instance.UIBtn_LK.gameObject.SetActive(false);

        UpdateMulDisplay();

        // Resets the ready state of every group, including inactive ones, so no old ready icon
        // carries into the next game.
        for (int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++)
        {
            GameUIManager_10306600.Instance.PlayerGroups[i].ResetReadyPlayerGroup();
        }
    }

    /// <summary>
    /// Called by name through Invoke two seconds after the local player's turn starts while
    /// following is on; renaming it breaks that delayed call silently.
    /// </summary>
    private void sendTYPE_FOLLOW()
    {
        // The flag is checked again when the timer fires, so clearing isFollow within the two
        // seconds cancels the automatic follow.
        if (isFollow)
        {
            Game_10306600.EZP_Game_ChectResult er = new Game_10306600.EZP_Game_ChectResult((byte)0);
            er.iFlag = (byte)(Game_10306600.GAME_ACTIVE.TYPE_FOLLOW);
            // Sends the result struct on main id 180, the same main id that SendGameData uses,
            // with the check-result assistant id; the only field set besides the constructor
            // argument is iFlag, the follow action.
            Instance.SendGameData(er, 180, (int)(Game_10306600.Game_SendToclient_Action.c2s_checkResult));
        }
    }

    #region 接收数据与消息的转换和相应处理

    /// <summary>
    /// Dispatches on the assistant id of the message head; each case parses mainMsg into the
    /// matching struct with DataParse.BytesToStruct. Some cases parse and then do nothing further,
    /// and ids not listed fall through with no effect.
    /// </summary>
    public override void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {
        switch (headStruct.dwAssistantID)
        {
            // 用户同意开始游戏
            case (int)Game_10306600.ASS_GAME_MSG_TYPE.ASS_GM_AGREE_GAME:
                MSG_GR_R_UserAgree r_UserAgree = DataParse.BytesToStruct<MSG_GR_R_UserAgree>(mainMsg);
                Action_UserAgree(r_UserAgree);
                break;
            // 开始游戏
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_begin_upgrade: //是否开始游戏
                // Round start: money fields come in server units and are converted with
                // GoldRateSToC before any of them reaches the UI or nDiZhu.
                Game_10306600.BeginUpgradeStruct beginUpgrade = DataParse.BytesToStruct<Game_10306600.BeginUpgradeStruct>(mainMsg);              
                beginUpgrade.iSkin = CommonManager.GoldRateSToC(beginUpgrade.iSkin);
                beginUpgrade.iMaxXiaZhu = CommonManager.GoldRateSToC(beginUpgrade.iMaxXiaZhu);

                // The converted ante is kept for the per-seat ante posting below.
                nDiZhu = beginUpgrade.iSkin;
                // Clears the previous round's result view and per-seat ready state before the new
                // round's flags are set.
                ReStartGameInitUI();
                isKanPai = false;
                // Set after ReStartGameInitUI, because that call sets it back to false.
                IsGameBegin = true;
                isFollow = false;
                isFirstXiaZhu = 0;
                m_iMaxXiazhu = 0;

                iTrunCount = 0;

                GameUIManager_10306600.Instance.PlayGameSound(Game_10306600.Game_Audio.MUSIC_START);
                GameUIManager_10306600.Instance.isGameBtn(false,false,false,false);
                GameUIManager_10306600.Instance.ResetGame();
                GameUIManager_10306600.Instance.startGame(beginUpgrade.iMaxTurnCount, beginUpgrade.iMaxXiaZhu);               
                // Every active seat posts the ante. With four active seats and an ante of 20, each
                // seat's bet display gains 20 and the shared total iCountXiaZhuNum rises by 80
                // before UpdataCountXiaZhuNum shows it.
                for ( int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++ )
                {
                    if ( GameUIManager_10306600.Instance.PlayerGroups[i].gameObject.activeSelf )
                    {          
                        GameUIManager_10306600.Instance.PlayerGroups[i].isCards(false);
                        GameUIManager_10306600.Instance.PlayerGroups[i].preIsVisible(false);

                        GameUIManager_10306600.Instance.PlayerGroups[i].addXiaZhuNum(nDiZhu);
                        GameUIManager_10306600.Instance.PlayXiaZhuAction(i, nDiZhu);
                        GameUIManager_10306600.Instance.iCountXiaZhuNum = GameUIManager_10306600.Instance.iCountXiaZhuNum + nDiZhu;
                    }
                    // The dealer marker is checked on all groups, active or not, by comparing each
                    // group's desk station with byZhuang.
                    if ( beginUpgrade.byZhuang == GameUIManager_10306600.Instance.PlayerGroups[i].UserInfo.iDeskStation )
                    {
                        GameUIManager_10306600.Instance.PlayerGroups[i].Zhuang.gameObject.SetActive(true);
                    }
                }
                GameUIManager_10306600.Instance.ShowOrHideJoinGameLoading( false );
                GameUIManager_10306600.Instance.UpdataCountXiaZhuNum();
                GameUIManager_10306600.Instance.PlayFaPaiAction();

                break;

            // Several of the following message ids are accepted but only parsed or ignored; they
            // change no state here.
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_game_start: //系统发牌
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_everyon_card: //发牌服务器通知
                Game_10306600.SendAllStructForRec eZP_Game_SendCard = DataParse.BytesToStruct<Game_10306600.SendAllStructForRec>(mainMsg);
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_xiazhu_request_more: //有人下注，开始第几轮

                Game_10306600.EZP_Game_NewTurn eZP_Game_NewTurn = DataParse.BytesToStruct<Game_10306600.EZP_Game_NewTurn>(mainMsg);
                // Counts betting rounds announced by the server; this count is also raised on the
                // local player's own turns in s2c_gameround_onemore.
                iTrunCount++;
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_check_result: //下注和比牌结果通知
                Game_10306600.EZP_Game_ChectResult eZP_Game_ChectResult = DataParse.BytesToStruct<Game_10306600.EZP_Game_ChectResult>(mainMsg);

                // All three amounts are converted before m_iCurMaxNotes and m_iCurMinNotes are
                // set, so the UI only ever gets client-unit limits.
                eZP_Game_ChectResult.iXiaZhuNum = CommonManager.GoldRateSToC(eZP_Game_ChectResult.iXiaZhuNum);
                eZP_Game_ChectResult.iMaxNotes = CommonManager.GoldRateSToC(eZP_Game_ChectResult.iMaxNotes);
                eZP_Game_ChectResult.iCanXiaZhu = CommonManager.GoldRateSToC(eZP_Game_ChectResult.iCanXiaZhu);

                // The new max and min notes become the limits the UI uses for the next bet.
                GameUIManager_10306600.Instance.m_iCurMaxNotes = eZP_Game_ChectResult.iMaxNotes;
                GameUIManager_10306600.Instance.m_iCurMinNotes = eZP_Game_ChectResult.iCanXiaZhu;
                //下注完隐藏比牌界面
                GameUIManager_10306600.Instance.hideBiPai();

                //刷新玩家信息
                Game_ChectResult_UpdataUI(eZP_Game_ChectResult);
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_gameround_onemore: //一轮下注完毕,请本轮下一个玩家下注
                // Next-turn notice. The three early breaks below also skip the turn clock started
                // at the end of this case.
                Game_10306600.EZP_Game_CheckResultRsp eZP_Game_CheckResultRsp = DataParse.BytesToStruct<Game_10306600.EZP_Game_CheckResultRsp>(mainMsg);

                //转化下注
                eZP_Game_CheckResultRsp.iMaxNotes = CommonManager.GoldRateSToC(eZP_Game_CheckResultRsp.iMaxNotes);
                eZP_Game_CheckResultRsp.iCanXiaZhu = CommonManager.GoldRateSToC(eZP_Game_CheckResultRsp.iCanXiaZhu);
                eZP_Game_CheckResultRsp.iMaxXiaZhu = CommonManager.GoldRateSToC(eZP_Game_CheckResultRsp.iMaxXiaZhu);


                //如班下一个下注的人等于现在下注的人，说明下一个下注的人是自己，但玩家没有下注，不能跳过
                if (eZP_Game_CheckResultRsp.byNextDesktion == eZP_Game_CheckResultRsp.byCurDesktion && MyUserInfo.iDeskStation == eZP_Game_CheckResultRsp.byCurDesktion)
                {
                    // Leaves when the next and current seats are both the local player's seat.
                    break;
                }
                //如果被爆牌或者弃牌，不需要下注，直接顺势跳过
                if (GameUIManager_10306600.Instance.PlayerGroups[GetPlayerDirectionView(eZP_Game_CheckResultRsp.byNextDesktion)].isQiPai)
                {
                    // Leaves when the next seat's group is marked folded (isQiPai); its index is
                    // the view position, not the server seat.
                    break;
                }
                //判断下个下注的人的比牌标记，未标记则直接跳过
                if (!GameUIManager_10306600.Instance.isPlayerBiPai[eZP_Game_CheckResultRsp.byNextDesktion])
                {
                    // isPlayerBiPai is indexed by server seat, unlike PlayerGroups, which is
                    // indexed by view position; a false entry ends handling here.
                    break;
                }
                // Past the three exits: the compare UI is reset, the limits and first-bet flag are
                // taken from the message, the previous seat's clock stops, and at the end of the
                // case the next seat's clock starts with nThinkTime.
                Debug.Log("下一个下注ID:" + eZP_Game_CheckResultRsp.byNextDesktion + "当前下注ID:" + eZP_Game_CheckResultRsp.byCurDesktion + "玩家ID:" + MyUserInfo.iDeskStation);

                //设置比牌按钮不启用
                GameUIManager_10306600.Instance.BiPaiBack.gameObject.SetActive(false);
                // The compare state is cleared so that a compare started in the previous turn
                // cannot carry into this one.
                GameUIManager_10306600.Instance.isBiPai = false;
                //当前下注的赋初值
                GameUIManager_10306600.Instance.m_iCurMaxNotes = eZP_Game_CheckResultRsp.iMaxNotes;
                GameUIManager_10306600.Instance.m_iCurMinNotes = eZP_Game_CheckResultRsp.iCanXiaZhu;
                isFirstXiaZhu = eZP_Game_CheckResultRsp.bIsFirstXiaZhu;
                //转圈视图到本轮下一个玩家,关闭转圈
                GameUIManager_10306600.Instance.ShowXiaZhu(false);
                // Stops the clock of the seat that just acted, found by mapping byCurDesktion to
                // its view.
                GameUIManager_10306600.Instance.PlayerGroups[GetPlayerDirectionView(eZP_Game_CheckResultRsp.byCurDesktion)].StopClock();
                GameUIManager_10306600.Instance.hideBiPai();
                //如果不是轮到自己下注
                if (eZP_Game_CheckResultRsp.byNextDesktion != MyUserInfo.iDeskStation)
                {
                    // Not the local player's turn: all four action flags are switched off.
                    GameUIManager_10306600.Instance.isGameBtn(false,false, false, false);
                }
                else
                {
                    // Counts only opponents: the loop starts at 1, skipping view 0. pqCount counts
                    // active opponents whose fold marker is hidden and whose isKanPai is set;
                    // playerCount counts all active opponents.
                    int pqCount = 0, playerCount = 0;
                    for ( int i = 1; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++ )
                    {
                        if (GameUIManager_10306600.Instance.PlayerGroups[i].gameObject.activeSelf)
                        {
                            if(GameUIManager_10306600.Instance.PlayerGroups[i].QiPai)
                            {
                                if(!GameUIManager_10306600.Instance.PlayerGroups[i].QiPai.gameObject.activeSelf &&
                                    GameUIManager_10306600.Instance.PlayerGroups[i].isKanPai)
                                    pqCount++;
                            }
                            playerCount++;
                        }
                    }
                    // The compare button is allowed when some opponent qualifies or exactly one
                    // opponent is active. For example, with two active opponents who have not
                    // looked, pqCount is 0 and playerCount is 2, so it stays off.
                    if ( pqCount > 0 || playerCount == 1 )
                    {
                        // No compare in the local player's first turn: iTrunCount is only raised
                        // at the end of this branch, starting from 0.
                        if(iTrunCount>=1)
                        {
                            GameUIManager_10306600.Instance.isBiPaiBtn = true;
                        }
                    }
                    // On a first bet only the first and third action flags are on, and the bet
                    // panel opens.
                    if (isFirstXiaZhu == 1)
                    {

                        GameUIManager_10306600.Instance.isGameBtn(true,false, true, false);
                        GameUIManager_10306600.Instance.ShowXiaZhu(true);
                    }
                    else
                    {
                        // Otherwise the third flag depends only on bit 1024 of iState. For
                        // example, an iState of 1025 turns it on and 1 turns it off.
                        GameUIManager_10306600.Instance.isGameBtn(true, true, (eZP_Game_CheckResultRsp.iState & 1024) != 0, true);
                    }
                    // The converted max bet is kept in m_iMaxXiazhu.
                    m_iMaxXiazhu = eZP_Game_CheckResultRsp.iMaxXiaZhu;
                    // When neither bit 1024 nor bit 1 of iState is set and this is not a first
                    // bet, all four flags are switched on, replacing the call just above.
                    if ((eZP_Game_CheckResultRsp.iState & 1024) == 0 && (eZP_Game_CheckResultRsp.iState & 1) == 0 && isFirstXiaZhu != 1)
                    {
                        GameUIManager_10306600.Instance.isGameBtn(true, true, true, true);
                        GameUIManager_10306600.Instance.ShowOrHideBtnAndMax(true);
                        // Auto-follow is only scheduled when isFollow is on and the next seat,
                        // which is the local player's own seat in this branch, is not folded.
                        if (isFollow && !GameUIManager_10306600.Instance.PlayerGroups[GetPlayerDirectionView(eZP_Game_CheckResultRsp.byNextDesktion)].isQiPai)
                        {
                            GameUIManager_10306600.Instance.isGameBtn(true, true, true, true);
                            // Invoke looks the method up by name; sendTYPE_FOLLOW checks isFollow
                            // again when it runs.
                            Invoke("sendTYPE_FOLLOW", 2.0f);
                        }
                    }

                    // Counts one more own turn; this is what enables the compare button from the
                    // second own turn onward.
                    iTrunCount++;
                }

               
                //打开时钟
                GameUIManager_10306600.Instance.PlayerGroups[GetPlayerDirectionView(eZP_Game_CheckResultRsp.byNextDesktion)].StartClock(nThinkTime, () =>
                {
                
                }, false);
             
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_gameround_oneson: //一轮下注完毕,请本轮下一个玩家下注未使用

                //初始化扑克牌
                Game_10306600.EZP_Game_SetPi eZP_Game_SetPi = DataParse.BytesToStruct<Game_10306600.EZP_Game_SetPi>(mainMsg);
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_compare_card: //比牌通知
                //是否显示比牌动画
                Game_10306600.EZP_Game_BiPai eZP_Game_BiPai = DataParse.BytesToStruct<Game_10306600.EZP_Game_BiPai>(mainMsg);

                // Stops the clocks of views 1 to 4; the loop starts at 1, so the group at view 0
                // is not touched here.
                for ( int i = 1; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++ )
                {
                    GameUIManager_10306600.Instance.PlayerGroups[i].StopClock();
                }
                // The compare animation runs only while the UI's isShowBiPai flag is on.
                if ( GameUIManager_10306600.Instance.isShowBiPai )
                {
                    GameUIManager_10306600.Instance.ShowBiPai(eZP_Game_BiPai);
                }
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_sendallstruct_desktop: //通知每张桌子的牌型
                Game_10306600.SendAllCardStruct sendAllCardStruct = DataParse.BytesToStruct<Game_10306600.SendAllCardStruct>(mainMsg);
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_begin_member: //广播开始下注按钮状态
                Game_10306600.BeginXiaZhuStruct beginXiaZhu = DataParse.BytesToStruct<Game_10306600.BeginXiaZhuStruct>(mainMsg);

                beginXiaZhu.iMaxNotes = CommonManager.GoldRateSToC(beginXiaZhu.iMaxNotes);

                // When betting opens the minimum is reset to 0 and only the maximum comes from the
                // server, converted to client units.
                GameUIManager_10306600.Instance.m_iCurMaxNotes = beginXiaZhu.iMaxNotes;
                GameUIManager_10306600.Instance.m_iCurMinNotes = 0;

                Debug.Log("开始下注");

                // The first bettor's clock runs for nThinkTime seconds with an empty timeout
                // action, so running out changes nothing on this side.
                GameUIManager_10306600.Instance.PlayerGroups[GetPlayerDirectionView(beginXiaZhu.iFirstXiaZhuStation)].StartClock(nThinkTime, () =>
                {

                }, false);
                // The first bettor gets the same button set as a first bet in
                // s2c_gameround_onemore: first and third flags on, bet panel open.
                if (MyUserInfo.iDeskStation == beginXiaZhu.iFirstXiaZhuStation)
                {
                    GameUIManager_10306600.Instance.isGameBtn(true, false, true, false);
                    GameUIManager_10306600.Instance.ShowXiaZhu(true);
                }
                else
                {
                    GameUIManager_10306600.Instance.isGameBtn(false, false,false,false);
                }
                //设置比牌按钮不启用
                GameUIManager_10306600.Instance.BiPaiBack.gameObject.SetActive(false);
                // The per-seat compare buttons are hidden on every active group that has one; the
                // null test skips groups without a BtnBP.
                for (int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++)
                {
                    if (GameUIManager_10306600.Instance.PlayerGroups[i].gameObject.activeSelf)
                    {
                        if (GameUIManager_10306600.Instance.PlayerGroups[i].BtnBP)
                        {
                            GameUIManager_10306600.Instance.PlayerGroups[i].BtnBP.gameObject.SetActive(false);
                        }
                    }
                }

                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_fullcard: //通知所有人客户端扎牌完毕
                Game_10306600.EZP_Game_ZhaPai zhaPai = DataParse.BytesToStruct<Game_10306600.EZP_Game_ZhaPai>(mainMsg);

                // Only a sound is played here; the parsed struct is not used.
                GameUIManager_10306600.Instance.PlayGameSound(Game_10306600.Game_Audio.MUSIC_ZHAPAI);
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_master_lostline: //庄家断线，重新荐举庄家
                break;

            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_autodesk_notaskbar:
                Game_10306600.AutoStruct auto = DataParse.BytesToStruct<Game_10306600.AutoStruct>(mainMsg);
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_compare_status:
                Game_10306600.EZP_Game_CompareCard eZP_Game_CompareCard = DataParse.BytesToStruct<Game_10306600.EZP_Game_CompareCard>(mainMsg);
                // Second compare path: same show-if-enabled rule as s2c_compare_card, but it also
                // switches every action button off.
                if ( GameUIManager_10306600.Instance.isShowBiPai )
                {
                    GameUIManager_10306600.Instance.ShowBiPai(eZP_Game_CompareCard);
                }
                GameUIManager_10306600.Instance.isGameBtn(false,false, false, false);
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_showcard:
                Game_10306600.EZP_Game_KaiPai eZP_Game_KaiPai = DataParse.BytesToStruct<Game_10306600.EZP_Game_KaiPai>(mainMsg);
                // The card type number is cast straight to the Game_Audio enum, so the sound
                // played is whichever member has that numeric value.
                GameUIManager_10306600.Instance.PlayGameSound((Game_10306600.Game_Audio)eZP_Game_KaiPai.iTypeCard);
                GameUIManager_10306600.Instance.isGameBtn(false, false, false, false);
                // The revealed cards go to the group found by mapping byPlayer to its view.
                GameUIManager_10306600.Instance.PlayerGroups[GetPlayerDirectionView(eZP_Game_KaiPai.byPlayer)].ShowCard(eZP_Game_KaiPai.byCard);
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_Change_Maxcardtype:
                Game_10306600.EZP_Game_UpdateMaxCardType eZP_Game_UpdateMaxCardType = DataParse.BytesToStruct<Game_10306600.EZP_Game_UpdateMaxCardType>(mainMsg);

                // Another sound-only handler; the parsed struct is not read.
                GameUIManager_10306600.Instance.PlayGameSound(Game_10306600.Game_Audio.MUSIC_MAXCARD);
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_EveryoneLookCard:
                Game_10306600.TeQuanLookCard teQuanLookCard = DataParse.BytesToStruct<Game_10306600.TeQuanLookCard>(mainMsg);
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2C_UpStruct:
                Game_10306600.GameCutStruct gameCutStruct = DataParse.BytesToStruct<Game_10306600.GameCutStruct>(mainMsg);

                // Both settlement arrays are passed for conversion to client units before showJS
                // reads the struct.
                CommonManager.GoldRateSToCArray(gameCutStruct.iTurePoint);
                CommonManager.GoldRateSToCArray(gameCutStruct.curMoney);

                // End of the game: every clock stops and IsGameBegin drops to false before the
                // result panel opens.
                for (int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++)
                {
                    GameUIManager_10306600.Instance.PlayerGroups[i].StopClock();
                }
                IsGameBegin = false;
                GameUIManager_10306600.Instance.showJS(gameCutStruct);
                GameUIManager_10306600.Instance.isGameBtn(false, false, false, false);

                // One three-byte buffer is refilled for each seat that has a hand in the flat card
                // list.
                byte[] cardlist = new byte[3];
                // bCard holds three bytes per seat in seat order, and a first byte of 0 means no
                // hand for that seat. For example, i = 6 reads bytes 6, 7 and 8 for seat 2.
                for ( int i = 0; i < gameCutStruct.bCard.Length; i += 3 )
                {
                    if ( gameCutStruct.bCard[i] > 0 )
                    {
                        for ( int j = 0; j < 3; j++ )
                        {
                            cardlist[j] = gameCutStruct.bCard[i + j];
                        }
                        // Integer division turns the byte offset back into the server seat: 9 / 3
                        // = 3.
                        int pID = i / 3;
                        // Checks the first five groups and reveals the hand on the one whose desk
                        // station equals the seat.
                        for ( int j = 0; j < 5; j++ )
                        {
                            if ( GameUIManager_10306600.Instance.PlayerGroups[j].UserInfo.iDeskStation ==
                                pID)
                            {
                                GameUIManager_10306600.Instance.PlayerGroups[j].ShowCard(cardlist);
                            }
                        }
                    }
                }
                // After two seconds continueEnd sends the player back to table selection and
                // restarts the ready countdown; Invoke finds that method by name.
                Invoke("continueEnd", 2.0f);
                break;
            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_send_all_lose:
                break;

            case (int)Game_10306600.SEND_STATE_TO_CLIENT.s2c_forcequit:
                Game_10306600.GameCutStruct gameCutStruct3 = DataParse.BytesToStruct<Game_10306600.GameCutStruct>(mainMsg);
                // Forced quit: the payload is parsed but only the in-game flag is cleared.
                IsGameBegin = false;
                break;

            // 接收游戏场景数据
            case (int)Game_10306600.ASS_GAME_MSG_TYPE.ASS_GM_GAME_STATION:
                Debug.Log("设置 游戏状态  mainMsg.Length:" + mainMsg.Length);
                GameBase_HideGameLoadingScene();
                // The loading scene is hidden before the snapshot is applied, so the restored
                // table becomes visible.
                SetGameStation(mainMsg);
                break;

            // 设置用户游戏币
            case (int)Game_10306600.ASS_GAME_MSG_TYPE.ASS_GM_GAME_OTHER_USER_COINS:
                Game_10306600.GameDeskUserMoney gameDeysStruct = DataParse.BytesToStruct<Game_10306600.GameDeskUserMoney>(mainMsg);

                // The coin array is converted to client units before it is shown.
                CommonManager.GoldRateSToCArray(gameDeysStruct.lUserCoins);

                // Server seats 0 to 4 are mapped to views, and only active groups get their money
                // refreshed. For example, with the local seat 2, seat 4 goes to view 3.
                for (int i = 0; i < 5; i++)
                {
                    int pDirection = GetPlayerDirectionView(i);
                    if (GameUIManager_10306600.Instance.PlayerGroups[pDirection].gameObject.activeSelf)
                    {
                        GameUIManager_10306600.Instance.PlayerGroups[pDirection].RefreshUserMoney(gameDeysStruct.lUserCoins[i]);
                    }
                }
                break;

            // 接收聊天数据
            case ((int)Game_10306600.ASS_GAME_MSG_TYPE.ASS_GM_NORMAL_TALK_NEW):

                Debug.Log(" NORMAL_TALK  mainMsg.Length:" + mainMsg.Length);

                // A chat body may be shorter than MSG_GR_RS_NormalTalk but never longer.
                int mainStructSize = DataParse.GetStructLength<MSG_GR_RS_NormalTalk>();
                // A message longer than the struct is logged and dropped; return leaves HandleData
                // entirely.
                if (mainStructSize < mainMsg.Length)
                {
                    Debug.LogError("  NORMAL_TALK length is to long !!!!!");
                    return;
                }
                // The buffer has the full struct size, so a short body is zero-padded at the end.
                // For example, a 60-byte body in a 100-byte struct leaves 40 zero bytes.
                byte[] mainMsg_new = new byte[mainStructSize];
                Array.Copy(mainMsg, mainMsg_new, mainMsg.Length);

                MSG_GR_RS_NormalTalk r_NormalTalk = DataParse.BytesToStruct<MSG_GR_RS_NormalTalk>(mainMsg_new);
                //单独处理，主协议对象，二进制消息
                Action_NormalChat(r_NormalTalk);
                break;
        }
    }

    /// <summary>
    /// 设置游戏状态
    /// </summary>
    /// <param name="iStation"></param>
    void SetGameStation(byte[] mainMsg)
    {
        // The first byte of the snapshot names the game state; each case then parses the whole
        // buffer again as its own GameStation struct.
        byte iStation = mainMsg[0];

        // The state byte is turned into the enum through its decimal text.
        m_CurrentGameStation = (Game_10306600.GAME_STATE)Enum.Parse(typeof(Game_10306600.GAME_STATE), iStation.ToString());

        UnityEngine.Debug.LogError("游戏状态： " + m_CurrentGameStation + "  DeskStation: " + MyUserInfo.iDeskStation);
        //等待开始
        switch (iStation)
        {
            // Waiting states: both ids share one handler that starts the ready countdown and
            // resets the table.
            case (int)Game_10306600.GAME_STATE.GS_WAIT_SETGAME:
            case (int)Game_10306600.GAME_STATE.GS_WAIT_ARGEE:
                {
                    IsGameBegin = false;
                    Game_10306600.GameStation_2 gameState2 = DataParse.BytesToStruct<Game_10306600.GameStation_2>(mainMsg); //等待东家设置游戏状态

                    gameState2.iSkin = CommonManager.GoldRateSToC(gameState2.iSkin);
                    gameState2.iMaxTurnCount = CommonManager.GoldRateSToC(gameState2.iMaxTurnCount);
                    gameState2.iShangXian = CommonManager.GoldRateSToC(gameState2.iShangXian);
                    //赋值
                    nThinkTime = gameState2.iThinkTime;
                    // The snapshot's begin time feeds nPrepareTime, which is used for the
                    // countdown started next on view 0; when it runs out Action_LeftWait quits the
                    // table.
                    nPrepareTime = gameState2.iBeginTime;
                    nDiZhu = gameState2.iSkin;

                    //广播桌子开始倒计时
                    GameUIManager_10306600.Instance.PlayerGroups[0].StartClock(nPrepareTime, () =>
                    {
                        Action_LeftWait();
                    }, true);

                    // The shared pot total is zeroed before ResetGame and startGame rebuild the
                    // table.
                    GameUIManager_10306600.Instance.iCountXiaZhuNum = 0;
                    //界面刷新之前取得场景的传入的数据
                    GameUIManager_10306600.Instance.m_iCurMaxNotes = gameState2.iMaxTurnCount;
                    GameUIManager_10306600.Instance.m_iCurMinNotes = 0;
                    //设置按钮不可用
                    GameUIManager_10306600.Instance.isGameBtn(false,false, false, false);
                    //关闭游戏，从新开始
                    GameUIManager_10306600.Instance.ResetGame();
                    GameUIManager_10306600.Instance.ShowOrHideAllChip(true, 0);
                    GameUIManager_10306600.Instance.PlayerGroups[0].isCards(false);
                    GameUIManager_10306600.Instance.startGame(gameState2.iMaxTurnCount, gameState2.iShangXian);

                    //设置头顶金币额度为0
                    GameUIManager_10306600.Instance.ZhongXiaZhu.SetActive(false);
                }
                break;
            // Game already running: only the timing values and ante are taken, clocks and clock
            // timeouts are cleared, and the deal animation is played.
            case (int)Game_10306600.GAME_STATE.GS_PLAY_GAME:
                Game_10306600.GameStation_4 gameState4 = DataParse.BytesToStruct<Game_10306600.GameStation_4>(mainMsg);

                gameState4.iSkin = CommonManager.GoldRateSToC(gameState4.iSkin);
                //赋值
                nThinkTime = gameState4.iThinkTime;
                nPrepareTime = gameState4.iBeginTime;
                nDiZhu = gameState4.iSkin;

                // The start button (UIBtn_KS) is hidden in each in-progress state.
                GameUIManager_10306600.Instance.UIBtn_KS.gameObject.SetActive(false);           

                //停止游戏时钟，倒计时
                GameUIManager_10306600.Instance.StopClock();
                // ResetClockTimeOutEvent follows StopClock so that no earlier timeout action can
                // fire after the clocks restart.
                GameUIManager_10306600.Instance.ResetClockTimeOutEvent();
                GameUIManager_10306600.Instance.PlayFaPaiAction();
                break;
            // Reconnect during betting: the table is rebuilt from the snapshot, including each
            // seat's bet, look and fold state, and the local hand.
            case (int)Game_10306600.GAME_STATE.GS_SEND_CARD:
                Game_10306600.GameStation_5 gameState5 = DataParse.BytesToStruct<Game_10306600.GameStation_5>(mainMsg);

                gameState5.iSkin = CommonManager.GoldRateSToC(gameState5.iSkin);
                gameState5.iMaxNotes = CommonManager.GoldRateSToC(gameState5.iMaxNotes);
                gameState5.iShangXian = CommonManager.GoldRateSToC(gameState5.iShangXian);
                CommonManager.GoldRateSToCArray(gameState5.iXiaZhuNum);
                //赋值
                nThinkTime = gameState5.iThinkTime;
                nPrepareTime = gameState5.iBeginTime;
                nDiZhu = gameState5.iSkin;

                GameUIManager_10306600.Instance.UIBtn_KS.gameObject.SetActive(false);

                //停止游戏时钟，倒计时
                GameUIManager_10306600.Instance.StopClock();
                GameUIManager_10306600.Instance.ResetClockTimeOutEvent();               

                //重置界面
                ReStartGameInitUI();
                // Set after ReStartGameInitUI, which turns it off.
                IsGameBegin = true;
                isFollow = false;
                isFirstXiaZhu = gameState5.bIsFirstXiaZhu;
                m_iMaxXiazhu = 0;
                //防止游戏开始前
                GameUIManager_10306600.Instance.iCountXiaZhuNum = 0;

                GameUIManager_10306600.Instance.m_iCurMaxNotes = gameState5.iMaxNotes;
                GameUIManager_10306600.Instance.m_iCurMinNotes = 0;

                GameUIManager_10306600.Instance.ShowOrHideJoinGameLoading(false);

                //启动发牌动画
                GameUIManager_10306600.Instance.PlayFaPaiAction();
                //设置开始按钮不可用
                GameUIManager_10306600.Instance.isGameBtn(false,false, false, false);
                GameUIManager_10306600.Instance.ResetGame();
                GameUIManager_10306600.Instance.startGame(gameState5.iMaxTurnCount, gameState5.iShangXian);

                // The current bettor's clock uses the snapshot's own iThinkTime, with no timeout
                // action.
                GameUIManager_10306600.Instance.PlayerGroups[GetPlayerDirectionView(gameState5.iCurXiaZhuPlayer)].StartClock(gameState5.iThinkTime, () =>
                {

                }, false);
                //开启最近玩家卡牌
                for (int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++)
                {
                    // Every active group shows its cards and hides its ready icon.
                    if (GameUIManager_10306600.Instance.PlayerGroups[i].gameObject.activeSelf)
                    {
                        GameUIManager_10306600.Instance.PlayerGroups[i].isCards(true);
                        GameUIManager_10306600.Instance.PlayerGroups[i].preIsVisible(false);
                    }
                    // The dealer marker is checked on all groups, active or not.
                    if (gameState5.byZhuang == GameUIManager_10306600.Instance.PlayerGroups[i].UserInfo.iDeskStation)
                    {
                        GameUIManager_10306600.Instance.PlayerGroups[i].Zhuang.gameObject.SetActive(true);
                    }
                    // This test does not depend on i, so it repeats on every pass; when it is the
                    // local player's turn the buttons end up as first, third and fourth on.
                    if (gameState5.iCurXiaZhuPlayer == MyUserInfo.iDeskStation)
                    {
                        GameUIManager_10306600.Instance.isGameBtn(true, false, true, true);
                    }

                }
                // iXiaZhuNum is indexed by server seat, and entries below 0 are skipped. Each
                // seat's bet adds to the pot total and is replayed through SetPlayerGameStation.
                for (int i = 0; i < gameState5.iXiaZhuNum.Length; i++)
                {
                    // A bet of 0 still counts as a seat and is replayed.
                    if (gameState5.iXiaZhuNum[i] >= 0)
                    {
                        GameUIManager_10306600.Instance.iCountXiaZhuNum = GameUIManager_10306600.Instance.iCountXiaZhuNum + gameState5.iXiaZhuNum[i];
                        SetPlayerGameStation(i,
                            gameState5.iXiaZhuNum[i],
                            gameState5.bIsLookCard[i],
                            gameState5.iUserCardList,
                            gameState5.bIsDiu[i]);
                        // On the local player's own turn, the later isGameBtn calls replace the
                        // earlier ones. Looked cards give first, second and fourth on; a first bet
                        // then replaces that with first and third on.
                        if (i == MyUserInfo.iDeskStation && gameState5.iCurXiaZhuPlayer == MyUserInfo.iDeskStation)
                        {
                            if (gameState5.bIsLookCard[i] > 0)
                            {
                                GameUIManager_10306600.Instance.isGameBtn(true, true, false, true);
                            }
                            if (gameState5.bIsFirstXiaZhu > 0)
                            {
                                GameUIManager_10306600.Instance.isGameBtn(true, false, true, false);
                            }
                        }
                    }
                }
                //过滤用户手牌3张扑克牌                 
                byte[] cardlist2 = new byte[3];
                // Own hand only: the same three-bytes-per-seat layout as the settlement, but only
                // view 0 is checked against each seat.
                for (int i = 0; i < gameState5.iUserCardList.Length; i += 3)
                {
                    if (gameState5.iUserCardList[i] > 0)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            cardlist2[j] = gameState5.iUserCardList[i + j];
                        }
                        // Offset 12 gives seat 4.
                        int pID = i / 3;
                        if (GameUIManager_10306600.Instance.PlayerGroups[0].UserInfo.iDeskStation ==
                            pID)
                        {
                            GameUIManager_10306600.Instance.PlayerGroups[0].ShowCard(cardlist2);
                        }
                    }
                }
                GameUIManager_10306600.Instance.ShowOrHideAllChip(true, 0);
                GameUIManager_10306600.Instance.UpdataCountXiaZhuNum();
                break;
            // Waiting for the next round: the table is rebuilt much like GS_SEND_CARD, but without
            // the local hand loop and without a first-bet button override.
            case (int)Game_10306600.GAME_STATE.GS_WAIT_NEXT:
                {
                    Game_10306600.GameStation_7 gameState7 = DataParse.BytesToStruct<Game_10306600.GameStation_7>(mainMsg);

                    gameState7.iSkin = CommonManager.GoldRateSToC(gameState7.iSkin);
                    gameState7.iShangXian = CommonManager.GoldRateSToC(gameState7.iShangXian);
                    CommonManager.GoldRateSToCArray(gameState7.iXiaZhuNum);
                    //赋值
                    nThinkTime = gameState7.iThinkTime;
                    nPrepareTime = gameState7.iBeginTime;
                    nDiZhu = gameState7.iSkin;

                    GameUIManager_10306600.Instance.UIBtn_KS.gameObject.SetActive(false);

                    //停止游戏时钟，倒计时
                    GameUIManager_10306600.Instance.StopClock();
                    GameUIManager_10306600.Instance.ResetClockTimeOutEvent();

                    //重置界面
                    ReStartGameInitUI();
                    // Set after ReStartGameInitUI, which clears it.
                    IsGameBegin = true;
                    isFollow = false;
                    isFirstXiaZhu = gameState7.bIsFirstXiaZhu;
                    m_iMaxXiazhu = 0;
                    GameUIManager_10306600.Instance.iCountXiaZhuNum = 0;
                    //启动发牌动画
                    GameUIManager_10306600.Instance.PlayFaPaiAction();
                    GameUIManager_10306600.Instance.isGameBtn(false,false, false, false);
                    GameUIManager_10306600.Instance.ResetGame();
                    GameUIManager_10306600.Instance.startGame(gameState7.iMaxTurnCount, gameState7.iShangXian);
                    GameUIManager_10306600.Instance.PlayerGroups[GetPlayerDirectionView(gameState7.iCurXiaZhuPlayer)].StartClock(gameState7.iThinkTime, () =>
                    {

                    }, false);
                    //开启最近玩家卡牌
                    for (int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++)
                    {
                        if (GameUIManager_10306600.Instance.PlayerGroups[i].gameObject.activeSelf)
                        {
                            GameUIManager_10306600.Instance.PlayerGroups[i].isCards(true);
                            GameUIManager_10306600.Instance.PlayerGroups[i].preIsVisible(false);
                        }
                        if (gameState7.byZhuang == GameUIManager_10306600.Instance.PlayerGroups[i].UserInfo.iDeskStation)
                        {
                            GameUIManager_10306600.Instance.PlayerGroups[i].Zhuang.gameObject.SetActive(true);
                        }
                        if (gameState7.iCurXiaZhuPlayer == MyUserInfo.iDeskStation)
                        {
                            GameUIManager_10306600.Instance.isGameBtn(true, true, true, true);
                        }
                    }
                    // Each seat with a bet of 0 or more adds to the pot total and is replayed.
                    for (int i = 0; i < gameState7.iXiaZhuNum.Length; i++)
                    {
                        if (gameState7.iXiaZhuNum[i] >= 0)
                        {
                            GameUIManager_10306600.Instance.iCountXiaZhuNum = GameUIManager_10306600.Instance.iCountXiaZhuNum + gameState7.iXiaZhuNum[i];
                            SetPlayerGameStation(i,
                                gameState7.iXiaZhuNum[i],
                                gameState7.bIsLookCard[i],
                                gameState7.iUserCardList,
                                gameState7.bIsDiu[i]);
                            // When the local player had already looked, the button set is switched
                            // to first, second and fourth on.
                            if (i == MyUserInfo.iDeskStation && gameState7.bIsLookCard[i] > 0)
                            {
                                GameUIManager_10306600.Instance.isGameBtn(true, true, false, true);
                            }
                        }
                    }
                    GameUIManager_10306600.Instance.ShowOrHideJoinGameLoading(false);
                    GameUIManager_10306600.Instance.ShowOrHideAllChip(true, 0);
                    GameUIManager_10306600.Instance.UpdataCountXiaZhuNum();
                    break;
                }
            // Only the timing values and ante are taken from this snapshot; clocks are cleared and
            // the chips are shown.
            case (int)Game_10306600.GAME_STATE.GS_WAIT_CHEATCARD:
                {
                    Game_10306600.GameStation_6 gameState6 = DataParse.BytesToStruct<Game_10306600.GameStation_6>(mainMsg);

                    gameState6.iSkin = CommonManager.GoldRateSToC(gameState6.iSkin);
                    //赋值
                    nThinkTime = gameState6.iThinkTime;
                    nPrepareTime = gameState6.iBeginTime;
                    nDiZhu = gameState6.iSkin;

                    GameUIManager_10306600.Instance.UIBtn_KS.gameObject.SetActive(false);

                    //停止游戏时钟，倒计时
                    GameUIManager_10306600.Instance.StopClock();
                    GameUIManager_10306600.Instance.ResetClockTimeOutEvent();

                    GameUIManager_10306600.Instance.ShowOrHideAllChip(true, 0);
                    break;
                }
            // Same snapshot struct as the waiting states: the timing values are taken, the ready
            // countdown starts on view 0, and the game is marked not started.
            case (int)Game_10306600.GAME_STATE.GS_WAIT_GET_START:
                {
                    Game_10306600.GameStation_2 gameState2 = DataParse.BytesToStruct<Game_10306600.GameStation_2>(mainMsg);

                    gameState2.iSkin = CommonManager.GoldRateSToC(gameState2.iSkin);
                    //赋值
                    nThinkTime = gameState2.iThinkTime;
                    nPrepareTime = gameState2.iBeginTime;
                    nDiZhu = gameState2.iSkin;
                    nThinkTime = gameState2.iThinkTime;

                    GameUIManager_10306600.Instance.PlayerGroups[0].StartClock(nPrepareTime, () =>
                    {
                        Action_LeftWait();
                    }, true);


                    IsGameBegin = false;
                    GameUIManager_10306600.Instance.isGameBtn(false,false, false, false);
                    break;
                }
        }
        // For any snapshot that left the game running, the loading screen is hidden and any
        // pending JoinDeskInterval invoke is cancelled.
        if (IsGameBegin)
        {
            GameUIManager_10306600.Instance.ShowOrHideJoinGameLoading(false);
            CancelInvoke("JoinDeskInterval");
        }
    }

    /// <summary>
    /// 设置玩家游戏状态
    /// </summary>
    /// <param name="iDeskStation"></param>
    /// <param name="XZNum"></param>
    /// <param name="isLookCard"></param>
    /// <param name="iUserCardList"></param>
    /// <param name="isDiu"></param>
    public void SetPlayerGameStation(int iDeskStation, int XZNum, byte isLookCard, byte[] iUserCardList, byte isDiu)
    {
        // iDeskStation is a server seat; pDirection is its view position and indexes PlayerGroups.
        int pDirection = GetPlayerDirectionView(iDeskStation);
        // The seat's snapshot bet is added to its group's running bet.
        GameUIManager_10306600.Instance.PlayerGroups[pDirection].addXiaZhuNum(XZNum);

        //过滤看的牌的是不是自己
        if (isLookCard != 0)
        {
            //过滤牌的数组
            if (iDeskStation == Instance.MyUserInfo.iDeskStation)
            {
                byte[] cardlist = new byte[3];
                // Same flat card list as elsewhere: three bytes per seat, skipped when the first
                // byte is 0.
                for (int i = 0; i < iUserCardList.Length; i += 3)
                {
                    if (iUserCardList[i] > 0)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            cardlist[j] = iUserCardList[i + j];
                        }
                        // For example, offset 3 gives seat 1.
                        int pID = i / 3;
                        for (int j = 0; j < 5; j++)
                        {
                            if (GameUIManager_10306600.Instance.PlayerGroups[j].UserInfo.iDeskStation ==
                                    pID &&
                                    iDeskStation==MyUserInfo.iDeskStation)
                            {
                                GameUIManager_10306600.Instance.PlayerGroups[j].ShowCard(cardlist);
                            }
                        }
                    }
                }
            }
            else
            {
                // Other seats that looked get the card-move effect and the tip icon; for a seat at
                // view 0 only the isKanPai flag is set.
                if (pDirection == 0)
                {
                    isKanPai = true;
                }
                else
                {
                    GameUIManager_10306600.Instance.PlayerGroups[pDirection].moveToCard(true);
                    GameUIManager_10306600.Instance.PlayerGroups[pDirection].ShowOrHideTipIcon(true);
                }
            }
        }
        // A folded seat is marked isQiPai, which s2c_gameround_onemore later uses to skip its
        // turns.
        if (isDiu > 0)
        {
            // The flag is set even when the group has no QiPai object.
            GameUIManager_10306600.Instance.PlayerGroups[pDirection].isQiPai = true;
            if (iDeskStation == Instance.MyUserInfo.iDeskStation)
            {
                GameUIManager_10306600.Instance.isGameBtn(false,false, false, false);
            }
            // The fold marker and card hiding need the QiPai object, so they are skipped when it
            // is absent.
            if (GameUIManager_10306600.Instance.PlayerGroups[pDirection].QiPai != null)
            {
                GameUIManager_10306600.Instance.PlayerGroups[pDirection].QiPai.gameObject.SetActive(true);
                GameUIManager_10306600.Instance.PlayerGroups[pDirection].HideAllCards();
            }
            GameUIManager_10306600.Instance.PlayerGroups[pDirection].ShowOrHideTipIcon(false);
        }
    }

    /// <summary>
    /// Runs two seconds after settlement through Invoke by name.
    /// </summary>
    void continueEnd()
    {
        GameUIManager_10306600.Instance.PlayerHandleCondition("select_table");
        // The countdown is two seconds short because two seconds already passed before this call.
        // With nPrepareTime 60, the player is removed 60 seconds after the settlement arrived.
        GameUIManager_10306600.Instance.PlayerGroups[0].StartClock(nPrepareTime - 2, () =>
        {
            Action_LeftWait();
        }, true);
    }


    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="strSound"></param>
    public void PlayCommenSound(string strSound)
    {
        GameUIManager_10306600.Instance.PlayGameSound(strSound);
    }


    /// <summary>
    /// 更新玩家牌列表
    /// </summary>
    public void UpdateUserCard()
    {
    }

    /// <summary>
    /// 发牌表现
    /// </summary>
    public void SendCard()
    {
    }

    private void JoinDeskInterval()
    {

    }

    /// <summary>
    /// The null test lets the volume reset run while no game UI is loaded.
    /// </summary>
    public override void Action_ResetBGVolume()
    {
        if (GameUIManager_10306600.Instance != null)
        {
            GameUIManager_10306600.Instance.Audio_GameBG.volume = GameSet.BGMusicVolume;
        }
    }

    #endregion



    # region 行为：玩家操作响应

    /// <summary>
    /// 更新倍数显示
    /// </summary>
    private void UpdateMulDisplay()
    {
    }

    /// <summary>
    /// 快速开始/准备
    /// </summary>
    public void OnQuickStart()
    {
    }

    /// <summary>
    /// 更新玩家信息
    /// </summary>
    /// <param name="userInfo"></param>
    public void UpdateUserInfo(Game_10306600.MSG_GP_USER_REFLASH userInfo)
    {
        // Every group gets the refreshed info, whether or not it is active.
        for (int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++)
        {
            GameUIManager_10306600.Instance.PlayerGroups[i].ReflashUserInfo(userInfo);
        }
    }

    /// <summary>
    /// Hides the continue buttons and own cards, then quits the table. It is the timeout action of
    /// each ready countdown.
    /// </summary>
    public void Action_LeftWait()
    {
        GameUIManager_10306600.Instance.ShowOrHideContinueBtns(false, false);
        GameUIManager_10306600.Instance.PlayerGroups[0].isCards(false);
        // Leaves the table after the view 0 cleanup above.
        GameBase_QuitGame();
    }

    /// <summary>
    /// 玩家同意开始游戏
    /// 由于有些游戏只要一个人开始就可以全体开始，所以请谨慎处理
    /// </summary>
    /// <param name="msg"></param>
    public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
    {
        UnityEngine.Debug.Log("游戏同意, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame);

        // While a game is running an agree message only stops the clock; seat icons are left
        // alone.
        if (IsGameBegin)
        {
            GameUIManager_10306600.Instance.StopClock();
            return;
        }

        // The agreeing seat is mapped to its view; view 0 means the local player agreed.
        int direction = GetPlayerDirectionView(msg.bDeskStation);
        // Only the local player's own agree clears the whole table UI for a fresh game.
        if (direction == 0)
        {
            ReStartGameInitUI();
        }

        UnityEngine.Debug.Log("游戏同意, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame + "direction:" + direction);
        //方向显示"准备"图标
        GameUIManager_10306600.Instance.PlayerGroups[direction].ResetReadyPlayerGroup();//重置准备状态
        // The ready icon shows only when bAgreeGame is 1; any other value hides it.
        GameUIManager_10306600.Instance.PlayerGroups[direction].preIsVisible(msg.bAgreeGame == 1);
        GameUIManager_10306600.Instance.PlayerGroups[direction].isCards(false);
    }

    /// <summary>
    /// Marks the shared user record as playing.
    /// </summary>
    public void Action_GameBegin()
    {
        CommonBase._MyUserInfo.iUserState = (int)USER_STATE.USER_PLAY_GAME;
    }

    /// <summary>
    /// Marks the shared user record as watching.
    /// </summary>
    public void Action_GameEnd()
    {
        CommonBase._MyUserInfo.iUserState = (int)USER_STATE.USER_WATCH_GAME;
    }

    /// <summary>
    /// 等待开始游戏队列（游戏期间）
    /// </summary>
    public override void Action_Join_Queue()
    {
      
    }

    /// <summary>
    /// A desk change starts only when the shared user state is USER_ARGEE; in any other state the
    /// continue button is disabled instead.
    /// </summary>
    public override void Action_Requeue()
    {

        // The state is read from CommonBase._MyUserInfo, which Action_GameBegin and Action_GameEnd
        // also write.
        if (CommonBase._MyUserInfo.iUserState == (int)USER_STATE.USER_ARGEE)
        {

            StartCoroutine(IDChangeDesk());
        }
        else
        {
            //提示游戏中
            GameUIManager_10306600.Instance.UIBtn_Continue.isEnabled = false;
        }
    }
    /// <summary>
    /// 换桌
    /// </summary>
    /// <returns></returns>
    IEnumerator IDChangeDesk()
    {
        // Waits one second before pressing the desk change through the UI manager.
        yield return new WaitForSeconds(1.0f);
        GameUIManager_10306600.Instance.OnChangeDeskPress();
    }

    /// <summary>
    /// Shows a not-enough-money notice whose callback quits the game, so the quit happens only
    /// after the player closes the notice.
    /// </summary>
    public void Action_NO_MONEY_NOTI_GAME()
    {
        TSingleton<UIManager>.Instance.ShowNotifyMessage("你身上的" + CommonManager.GetMoneyName() + "不足！", () =>
        {
            GameBase_QuitGame();
        }, true, false, false);
    }

    /// <summary>
    /// 退出游戏失败，通知金币不足
    /// </summary>
    public void Action_NoMoneyTickRoom()
    {
        GameBase_QuitGame();
    }

    /// <summary>
    /// 其他用户离开
    /// </summary>
    /// <param name="userInfo"></param>
    public override void Action_UserLeft(SUserBaseInfo userInfo)
    {
        // The view is computed before the base call runs.
        int direction = GetPlayerDirectionView(userInfo.iDeskStation);

        // The base handling runs before the local slot is cleared.
        base.Action_UserLeft(userInfo);

        //隐藏用户状态
        UserInfos[userInfo.iDeskStation] = null;
        // The leaving player's group is hidden unless it is the local player's own.
        if (userInfo.uiUserID != MyUserInfo.uiUserID)
        {
            GameUIManager_10306600.Instance.PlayerGroups[direction].gameObject.SetActive(false);
        }
    }

    public override void Action_LeftGame()
    {
        GameBase_QuitGame();
    }

    /// <summary>
    /// 聊天
    /// </summary>
    /// <param name="talkMsg"></param>
    public override void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
    {
        // The message bytes are turned into text before the sender is looked up.
        string talkMessage = CommonManager.ByteArrayToString(talkMsg.szMessage);
        Debug.Log("聊天       nDefaultIndex =====  " + talkMsg.nDefaultIndex);
        SUserBaseInfo user=new SUserBaseInfo();
        // The sender is found by matching dwSendID against each group's user id; the first match
        // wins.
        for (int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++)
        {
            if (GameUIManager_10306600.Instance.PlayerGroups[i].UserInfo.uiUserID==talkMsg.dwSendID)
            {
                user = GameUIManager_10306600.Instance.PlayerGroups[i].UserInfo;
                break;
            }
        }
        // No group matched, so user is still the freshly created object and the message is dropped
        // with an error log.
        if (user.uiUserID == 0)
        {
            Debug.LogError(" NormalChat user == null sendID:" + talkMsg.dwSendID);
            return;
        }
        // The speech bubble appears on the sender's view position.
        int direction = GetPlayerDirectionView(user.iDeskStation);
        GameUIManager_10306600.Instance.PlayerGroups[direction].ShowChat(talkMessage);

            // The same message is also added to the chat history with the sender's login, sex and
            // nickname.
            ChatMessage msg = new ChatMessage();
            msg.SendUserName = user.szLoginID;
            msg.SendUserSex = user.bBoy;
            msg.SendUserNickName = user.szNickName;
            msg.Message = talkMessage;

            Game_10306600.ChatDataManager_10306600.Instance.AddChatMessage(msg);

            // The history list refreshes only while the chat panel exists.
            if (UIChat_10306600.Instance != null)
            {
                UIChat_10306600.Instance.ShowChatRecord();//展示聊天记录
            }
    }

    /// <summary>
    /// 根据原始视图方向获得View方向
    /// </summary>
    /// <param name="deskIndex"></param>
    /// <returns></returns>
    public int GetPlayerDirectionView(int deskIndex)
    {
        // Turns a server seat into a view position with the local seat at 0. With local seat 2,
        // seat 4 gives 3, seat 0 gives 2, and seat 2 gives 0. For seats 0 to 4 the sum stays
        // between 1 and 9, so the result is always 0 to 4.
        return System.Math.Abs(5 - deskIndex + MyUserInfo.iDeskStation) % 5;
    }

    /// <summary>
    /// 其他玩家坐下
    /// </summary>
    /// <param name="userInfo"></param>
    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        // The view is computed for the seat being filled.
        int direction = GetPlayerDirectionView(userInfo.iDeskStation);

        UnityEngine.Debug.Log("玩家坐下！！！！ szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID + "  direction:" + direction+ "  userInfo.iDeskStation:" + userInfo.iDeskStation);
        // Before the new player is placed, any active group is hidden if it holds the same user id
        // or login id, or a player from another desk. This stops one player from showing twice.
        for (int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++)
        {
            if (GameUIManager_10306600.Instance.PlayerGroups[i].gameObject.activeSelf)
            {
                if (userInfo.uiUserID == GameUIManager_10306600.Instance.PlayerGroups[i].UserInfo.uiUserID
                    || GameUIManager_10306600.Instance.PlayerGroups[i].UserInfo.iDeskNO != MyUserInfo.iDeskNO
                    || userInfo.szLoginID == GameUIManager_10306600.Instance.PlayerGroups[i].UserInfo.szLoginID)
                {
                    GameUIManager_10306600.Instance.PlayerGroups[i].gameObject.SetActive(false);
                }
            }
        }
        // The group at the new seat's view is reloaded with the arriving player's info.
        GameUIManager_10306600.Instance.PlayerGroups[direction].ResetPlayerGroup(userInfo);

        // When the arriving player is the local player, the sit message is sent, the start button
        // shown, and the ready countdown started.
        if (userInfo.uiUserID == MyUserInfo.uiUserID)
        {
            // SendGameData2 takes the main id first and the assistant id second, so c2s_globalsit
            // goes in as the main id here.
            SendGameData2((int)(Game_10306600.Game_SendToclient_Action.c2s_globalsit), 1);
            GameUIManager_10306600.Instance.UIBtn_KS.gameObject.SetActive(true);
            // The countdown is two seconds shorter than nPrepareTime; when it runs out
            // Action_LeftWait quits the table.
            GameUIManager_10306600.Instance.PlayerGroups[0].StartClock(nPrepareTime-2, () =>
            {
                Action_LeftWait();
            }, true);
        }

        // The ready icon follows the user state stored in the group after ResetPlayerGroup.
        GameUIManager_10306600.Instance.PlayerGroups[direction].preIsVisible(GameUIManager_10306600.Instance.PlayerGroups[direction].UserInfo.iUserState == (int)USER_STATE.USER_ARGEE);
        GameUIManager_10306600.Instance.PlayerGroups[direction].gameObject.SetActive(true);
        //直接在有人加入的时候，代码设置下昵称，解决不显示昵称的问题
        GameUIManager_10306600.Instance.PlayerGroups[direction].HideAllCards();

        GameUIManager_10306600.Instance.PlayerGroups[direction].UpdataPlayer();
    }

    /// <summary>
    /// 进入房间游戏消息结果处理
    /// </summary>
    /// <param name="msgpaa"></param>
    /// <param name="DeskUsers"></param>
    public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
    {
        // A negative result or a user id of 0 or less stops entry, and the coroutine never starts.
        if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
        {
            UnityEngine.Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
            return;
        }

        // MyUserInfo is taken from the User singleton and then given the id, desk, seat and room
        // from the response.
        MyUserInfo = TSingleton<User>.Instance.UserInfo;
        MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
        MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
        MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
        MyUserInfo.iRoomID = msgpaa.m_usRoomID;

        //插入暂时等待执行
        StartCoroutine(DelayEnterGame(DeskUsers));
    }

    /// <summary>
    /// Coroutine that seats the local player and the other players listed in DeskUsers once the
    /// scene is ready.
    /// </summary>
    IEnumerator DelayEnterGame(SUserBaseInfo[] DeskUsers)
    {
        // Yielding a plain float waits a single frame in Unity, not half a second, so this loop
        // checks the flag once per frame until Start sets it.
        while (!_isCanStart)//确保开始场景已加载完毕
        {
            yield return 0.5f;
        }
       
        // Same sit message, start button and shortened ready countdown as in Action_UserSit for
        // the local player.
        SendGameData2((int)(Game_10306600.Game_SendToclient_Action.c2s_globalsit), 1);
        GameUIManager_10306600.Instance.UIBtn_KS.gameObject.SetActive(true);
        GameUIManager_10306600.Instance.PlayerGroups[0].StartClock(nPrepareTime - 2, () =>
        {
            Action_LeftWait();
        }, true);
        //清空所有坐位玩家
        for (int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++)
        {
            // All groups are hidden first, so seats from a previous desk cannot stay visible.
            GameUIManager_10306600.Instance.PlayerGroups[i].gameObject.SetActive(false);
        }

        // The local seat always maps to view 0, since 5 minus the seat plus the same seat is 5,
        // and 5 % 5 is 0.
        int direction = GetPlayerDirectionView(MyUserInfo.iDeskStation);
        GameUIManager_10306600.Instance.PlayerGroups[direction].ResetPlayerGroup(MyUserInfo);
        GameUIManager_10306600.Instance.PlayerGroups[direction].gameObject.SetActive(true);
        //直接在有人加入的时候，代码设置下昵称，解决不显示昵称的问题
        GameUIManager_10306600.Instance.PlayerGroups[direction].HideAllCards();

        GameUIManager_10306600.Instance.PlayerGroups[direction].UpdataPlayer();
        //插入显示当前桌子的其他玩家,如果正常切换桌子，服务器会给其他没退出的人发 s2c_userComrn 协议通知他们你进来了
        if(DeskUsers!=null)
        {
            // Null entries in DeskUsers are skipped.
            for(int i=0;i<DeskUsers.Length;i++)
            {
                if(DeskUsers[i]!=null)
                {
                    int ndirection = GetPlayerDirectionView(DeskUsers[i].iDeskStation);

                    // A new info object is filled with only seven fields (id, desk, seat, room,
                    // money, nickname, sex), so the group gets no other fields from DeskUsers.
                    SUserBaseInfo tmp=new SUserBaseInfo();
                    tmp.uiUserID=DeskUsers[i].uiUserID;
                    tmp.iDeskNO=DeskUsers[i].iDeskNO;
                    tmp.iDeskStation=DeskUsers[i].iDeskStation;
                    tmp.iRoomID=DeskUsers[i].iRoomID;
                    tmp.iMoney=DeskUsers[i].iMoney;
                    tmp.szNickName=DeskUsers[i].szNickName;
                    tmp.bBoy=DeskUsers[i].bBoy;

                    GameUIManager_10306600.Instance.PlayerGroups[ndirection].ResetPlayerGroup(tmp);
                    GameUIManager_10306600.Instance.PlayerGroups[ndirection].gameObject.SetActive(true);
                    //直接在有人加入的时候，代码设置下昵称，解决不显示昵称的问题
                    GameUIManager_10306600.Instance.PlayerGroups[ndirection].HideAllCards();

                    GameUIManager_10306600.Instance.PlayerGroups[ndirection].UpdataPlayer();
                }
            }
        }
    }

    /// <summary>
    /// 其他玩家坐下
    /// </summary>
    /// <param name="msgpaa"></param>
    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        // A negative flag is logged and the player is not shown.
        if (msgpaa.m_unFlag < 0)
        {
            UnityEngine.Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
            return;
        }
        // The info object is built from the room message, with money converted to client units.
        SUserBaseInfo userInfo = new SUserBaseInfo();
        userInfo.uiUserID = msgpaa.m_unUin;
        userInfo.iRoomID = msgpaa.m_usRoomID;
        userInfo.iDeskNO = msgpaa.m_usDeskIndex;
        userInfo.iDeskStation = msgpaa.m_usDeskStation;
        userInfo.iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
        userInfo.szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
        // Only a sex value of 1 counts as boy.
        userInfo.bBoy = (msgpaa.m_usSex == 1) ? true : false;

        int direction = GetPlayerDirectionView(userInfo.iDeskStation);

        // The group is activated before the duplicate check, so a repeat message for the same user
        // leaves it visible without reloading it.
        GameUIManager_10306600.Instance.PlayerGroups[direction].gameObject.SetActive(true);
        // The null test comes before the id comparison; if the group already holds this user id,
        // nothing more happens.
        if (GameUIManager_10306600.Instance.PlayerGroups[direction].UserInfo != null && GameUIManager_10306600.Instance.PlayerGroups[direction].UserInfo.uiUserID == userInfo.uiUserID)
        {
            return;
        }
        GameUIManager_10306600.Instance.PlayerGroups[direction].ResetPlayerGroup(userInfo);


        //直接在有人加入的时候，代码设置下昵称，解决不显示昵称的问题
        GameUIManager_10306600.Instance.PlayerGroups[direction].HideAllCards();

        GameUIManager_10306600.Instance.PlayerGroups[direction].UpdataPlayer();
    }

    /// <summary>
    /// 其他玩家离开
    /// </summary>
    /// <param name="msgpaa"></param>
    public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
    {
        // A negative flag is logged and the seat is left unchanged.
        if (msgpaa.m_unFlag < 0)
        {
            UnityEngine.Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
            return;
        }
        // The view comes from the leaving seat, not from a user id search.
        int direction = GetPlayerDirectionView(msgpaa.m_usDeskStation);
        GameUIManager_10306600.Instance.PlayerGroups[direction].gameObject.SetActive(false);
        // The group gets an empty info object, so id comparisons in PlayerEnterRoom no longer
        // match the player who left.
        GameUIManager_10306600.Instance.PlayerGroups[direction].UserInfo = new SUserBaseInfo();
    }

    public override void Action_UserCut(int deskStation)
    {
        UnityEngine.Debug.Log("玩家断线了！！");
    }

    /// <summary>
    /// 刷新房间内所有人的数据
    /// </summary>
    public void Action_RefleshMyMoney(Game_10306600.MSG_GR_R_UserPoint msg, bool isUpdata = false)
    {
        // Only active groups with a non-null UserInfo whose id equals dwUserID are touched.
        for (int i = 0; i < GameUIManager_10306600.Instance.PlayerGroups.Length; i++)
        {
            if (GameUIManager_10306600.Instance.PlayerGroups[i].gameObject.activeInHierarchy
                && (GameUIManager_10306600.Instance.PlayerGroups[i].UserInfo != null)
                && GameUIManager_10306600.Instance.PlayerGroups[i].UserInfo.uiUserID == msg.dwUserID)
            {
                // With isUpdata set, the matching group's running bet total is zeroed first.
                if (isUpdata)
                {
                    GameUIManager_10306600.Instance.PlayerGroups[i].pCountXiaZhuNum = 0;
                }
                GameUIManager_10306600.Instance.PlayerGroups[i].ShowNickNameOrMoney(false);
            }
        }
    }

    /// <summary>
    /// Passes a bet or compare result to the group of the seat that acted, found through its view
    /// position.
    /// </summary>
    public void Game_ChectResult_UpdataUI(Game_10306600.EZP_Game_ChectResult msg)
    {
        GameUIManager_10306600.Instance.
            PlayerGroups[GetPlayerDirectionView(msg.byCurDesktion)].
            updataLayerData(msg);
    }

    #endregion

    #region 公开方法

    /// <summary>
    /// 判断当前牌的的排列
    /// </summary>
    /// <param name="iCardList"></param>
    /// <returns></returns>
    public Game_10306600.Game_Pai_Type GetCardShape(byte[] iCardList)
    {
        // An empty array gives PTYPE_ERROR. Otherwise the checks run from strongest to weakest,
        // and the first match wins, so a hand that is both a flush and a straight is reported as
        // PTYPE_SAME_HUA_CONTINUE.
        if (iCardList.Length > 0)
        {
            // Three of a kind is tested before the straight checks, because isSingleContinue
            // reorders the array and the three-of-a-kind test does not depend on order.
            if (isThree(iCardList))
            {
                return Game_10306600.Game_Pai_Type.PTYPE_THREE;
            }
            // The straight checks sort the caller's array in place in descending rank, so after
            // this call the array passed in may have a new order.
            if (isSameHuaContinue(iCardList))
            {
                return Game_10306600.Game_Pai_Type.PTYPE_SAME_HUA_CONTINUE;

            }
            if (isSameHua(iCardList))
            {
                return Game_10306600.Game_Pai_Type.PTYPE_SAME_HUA;

            }
            if (isSingleContinue(iCardList))
            {
                return Game_10306600.Game_Pai_Type.PTYPE_CONTINUE;
            }
            if (isDouble(iCardList))
            {
                return Game_10306600.Game_Pai_Type.PTYPE_DOUBLE;
            }
            if (isSpecial(iCardList))
            {
                return Game_10306600.Game_Pai_Type.PTYPE_SPECIAL;
            }
            return Game_10306600.Game_Pai_Type.PTYPE_OTHER;
        }
        return Game_10306600.Game_Pai_Type.PTYPE_ERROR;
    }

    /// <summary>
    /// 得到牌面数值
    /// </summary>
    /// <param name="icard"></param>
    /// <returns></returns>
    public int GetCardNum(byte icard)
    {
        // Rank from the low four bits, then % 14 and + 1. For example, 0x1C gives 12, 12 % 14 =
        // 12, plus 1 = 13. The result is always between 1 and 14.
        return (icard & 0x0f) % 14 + 1;
    }

    /// <summary>
    /// 得到牌的花色
    /// </summary>
    /// <param name="icard"></param>
    /// <returns></returns>
    public int GetCardHuaKind(byte icard)
    {
        // Suit from the high four bits plus 1. For example, 0x2A gives 0x20 / 16 = 2, plus 1 = 3.
        return ((icard & 0xf0) / 16) + 1;
    }

    /// <summary>
    /// 排序算法，从大到小排序
    /// </summary>
    /// <param name="iCardList"></param>
    public void sortCard(byte[] iCardList)
    {
        {
            // Exchange sort in descending rank order, in place. Suits are ignored, so cards of
            // equal rank keep whatever order the swaps leave them in.
            byte nT;
            for (int i = 0; i < iCardList.Length; i++)
            {
                // j starts at i, so each card is also compared with itself, which never swaps
                // because a rank is never less than itself.
                for (int j = i; j < iCardList.Length; j++)
                {
                    // Worked example with ranks 3, 9, 5: at i = 0, 9 swaps into front to give 9,
                    // 3, 5; at i = 1, 5 swaps with 3 to give 9, 5, 3.
                    if (GetCardNum(iCardList[i]) < GetCardNum(iCardList[j]))
                    {
                        nT = iCardList[i];
                        iCardList[i] = iCardList[j];
                        iCardList[j] = nT;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 判断为豹子
    /// </summary>
    /// <param name="iCardList"></param>
    /// <returns></returns>
    private bool isThree(byte[] iCardList)
    {
        // Needs exactly three cards with a non-zero first byte; any other array is not three of a
        // kind.
        if (iCardList.Length == 3 && iCardList[0] > 0)
        {
            // Counts cards per rank. Ranks from GetCardNum are 1 to 14, so 17 buckets are enough.
            int[] cardSum = new int[17];
            int sum = 0;
            for (int i = 0; i < 3; i++)
            {
                int sNumber = GetCardNum(iCardList[i]);
                cardSum[sNumber]++;
            }
            // True only when exactly one rank holds all three cards.
            for (int i = 0; i < 17; i++)
            {
                if (cardSum[i] == 3)
                {
                    sum++;
                }
            }
            // With three cards only one rank can reach 3, so sum is either 0 or 1.
            if (sum == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断为同花顺
    /// </summary>
    /// <param name="iCardList"></param>
    /// <returns></returns>
    private bool isSameHuaContinue(byte[] iCardList)
    {
        // Needs both a single suit and a run. isSameHua runs first, so the array is only sorted
        // when the hand is a flush.
        if (iCardList.Length == 3 && iCardList[0] > 0 && isSameHua(iCardList) && isSingleContinue(iCardList))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断为同花
    /// </summary>
    /// <param name="iCardList"></param>
    /// <returns></returns>
    private bool isSameHua(byte[] iCardList)
    {
        if (iCardList.Length == 3 && iCardList[0] > 0)
        {
            // The first card's suit becomes the reference, and any later card with another suit
            // returns false.
            int sign = -1;
            for (int i = 0; i < 3; i++)
            {
                int s = GetCardHuaKind(iCardList[i]);
                // sign starts at -1 and suits start at 1, so the first card always sets the
                // reference.
                if (sign < 0)
                {
                    sign = s;
                }
                else
                {
                    if (sign != s)
                    {
                        return false;
                    }
                }
            }
        }
        else
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 判断为顺子
    /// </summary>
    /// <param name="iCardList"></param>
    /// <returns></returns>
    private bool isSingleContinue(byte[] iCardList)
    {
        // The rank run is checked only for three non-empty cards.
        if (iCardList.Length == 3 && iCardList[0] > 0)
        {
            // Sorting mutates the caller's array; numOne to numThree are read afterwards, so they
            // are the ranks in descending order.
            sortCard(iCardList);
            // These three ranks are only used for the special case with 14, 3 and 2.
            int numOne = GetCardNum(iCardList[0]);
            int numTwo = GetCardNum(iCardList[1]);
            int numThree = GetCardNum(iCardList[2]);
            for (int i = 0; i < iCardList.Length - 1; i++)
            {
                // Each rank must be one more than the next one, compared modulo 15. For example,
                // 9, 8, 7 passes; 5, 5, 4 fails at the first pair because 5 is not 6.
                if ((GetCardNum(iCardList[i]) % 15) != (GetCardNum(iCardList[i + 1]) + 1) % 15)
                {
                    //判断是否为A32 
                    if (numOne == 14 && numTwo == 3 && numThree == 2)
                    {
                        return true;
                    }
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 判断为对子
    /// </summary>
    /// <param name="iCardList"></param>
    /// <returns></returns>
    private bool isDouble(byte[] iCardList)
    {
        // Same rank counting as isThree, but it looks for a rank holding exactly two cards.
        if (iCardList.Length == 3 && iCardList[0] > 0)
        {
            int[] cardSum = new int[17];
            int sum = 0;
            for (int i = 0; i < 3; i++)
            {
                int sNumber = GetCardNum(iCardList[i]);
                cardSum[sNumber]++;
            }
            for (int i = 0; i < 17; i++)
            {
                if (cardSum[i] == 2)
                {
                    sum++;
                }
            }
            // For example, ranks 7, 7, 9 give one bucket with 2, so the hand is a pair. Three of a
            // kind has no bucket with 2 and returns false.
            if (sum == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    ///  判断为特殊牌型
    /// </summary>
    /// <param name="iCardList"></param>
    /// <returns></returns>
    private bool isSpecial(byte[] iCardList)  //特殊牌型判定 10分为235
    {
        // Adds up only the ranks 2, 3 and 5, and returns true as soon as the running sum reaches
        // 10.
        if (iCardList.Length == 3 && iCardList[0] > 0)
        {
            // For example, ranks 5, 2, 3 give 5, then 7, then 10, so the test passes on the third
            // card.
            int sum = 0;
            for (int i = 0; i < 3; i++)
            {
                // The ranks 2, 3 and 5 (GetCardNum), in any suits: only 2+3+5 reaches 10 without a
                // pair. (Raw bytes 0x02, 0x03, 0x05 were 3, 4 and 6 of one suit: a flush, never here.)
                int num = GetCardNum(iCardList[i]);
                if (num == 2 || num == 3 || num == 5)
                {
                    sum += num;
                }
                // The sum is tested after each card, so the hand can match before all three cards
                // are read.
                if (sum == 10)
                {
                    return true;
                }
            }
        }
        return false;
    }

    #endregion

    #region 网络数据

    /// <summary>
    /// 发送游戏数据
    /// </summary>
    public void SendGameData<T>(T t, int assitID) where T : struct
    {
        // Always uses main id 180; only the assistant id varies.
        NetController.Instance.SendData(t, 180, assitID);
    }

    /// <summary>
    /// 发送无数据体的消息
    /// </summary>
    public void SendGameData2(int mainID, int assitID)
    {
        // Sends only the two ids, with no message body.
        NetController.Instance.SendData(mainID, assitID);
    }

    #endregion

    #region 销毁及初始化

    /// <summary>
    /// Clears the cached instance so that the next Instance access searches the scene again, and
    /// empties the chat history.
    /// </summary>
    private void OnDestroy()
    {
        myInstance = null;
        Game_10306600.ChatDataManager_10306600.Instance.ClearChatMessage();
    }

    /// <summary>
    /// Lazy singleton: the first access, or the first after OnDestroy, finds the component in the
    /// scene and caches it.
    /// </summary>
    public static GameManager_10306600 Instance
    {
        get
        {
            // The scene search runs only while the cache is null.
            if (myInstance == null)
                myInstance = GameObject.FindObjectOfType(typeof(GameManager_10306600)) as GameManager_10306600;

            return myInstance;
        }
    }
    private static GameManager_10306600 myInstance = null;

    private static UIClock_10306600.TimeOutEvent ReadyTimeOut;
    private static UIClock_10306600.TimeOutEvent callScoreTimeOut;
    private static UIClock_10306600.TimeOutEvent bettingTimeOut;
    private static UIClock_10306600.TimeOutEvent OutCardTimeOut;

    #endregion
}
