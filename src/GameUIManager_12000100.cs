/*
 * Runs the client screen of a gem-clearing game that has a bonus treasure round. It queues server
 * packets and replays each one as an animated board of falling and exploding gems, and it also
 * keeps the score and balance labels, the bet controls, the dialogs, the sounds and pooled effect
 * objects. Start calls Init, which wires the buttons, records the gem slot positions, fills the
 * gem table and preloads asset bundles in order before telling the game manager to start
 * listening. Packets land in listGameData through UpdateGameData, and Update hands the first one
 * to the PlayGame coroutine only while bGameStatus is clear and the treasure panel (Search_Team)
 * is hidden. Reward packets switch to that panel, and ReStartGame switches back. In auto mode,
 * Invoke timers and a ten-second timeout in Update request the next packet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 
/// 游戏逻辑处理
/// </summary>
public class GameUIManager_12000100 : MonoBehaviour
{

    /// <summary>
    /// GamebBackground audio
    /// 游戏背景音乐
    /// </summary>
    public AudioSource Audio_GameBG;


    /// <summary>
    /// Game audio
    /// 游戏音效
    /// </summary>
    public AudioSource[] Audio_Game;

    /// <summary>
    /// Busy flag. Update, the confirm button and most other buttons do nothing while it is true. It
    /// is set before a round is played and cleared when PlayGame or OnBtnGameConfirmPress2
    /// finishes, when a packet is rejected in Update, and in ResetData.
    /// </summary>
    private bool bGameStatus;
    /// <summary>
    /// 设置按钮
    /// </summary>
    public UIButton UIBtn_GameSet;

    /// <summary>
    /// 退出按钮
    /// </summary>
    public UIButton UIBtn_GameExit;

    /// <summary>
    /// 银行按钮
    /// </summary>
    public UIButton UIBtn_GamePay;

    /// <summary>
    /// Turns auto play on. Init places it at the same spot as UIBtn_CancelAuto, and
    /// OnBtnCancelAutoPress shows exactly one of the two depending on bAutoGame.
    /// </summary>
    public UIButton UIBtn_Auto;

    /// <summary>
    /// 取消
    /// </summary>
    public UIButton UIBtn_CancelAuto;

    /// <summary>
    /// 说明
    /// </summary>
    public UIButton UIBtn_GameRule;

    /// <summary>
    /// Found by path under this transform in Init rather than assigned in the inspector. It opens
    /// the same rule dialog as UIBtn_GameRule.
    /// </summary>
    private UIButton UIBtn_detailRule;

    public UIButton UIBtn_Describe;

    /// <summary>
    /// 确认
    /// </summary>
    public UIButton UIBtn_GameConfirm;

    /// <summary>
    /// 获取说明
    /// </summary>
    public UIButton UIBtn_GameExplain;

    /// <summary>
    /// 游戏得分
    /// </summary>
    public UIButton UIBtn_GameScore;

    /// <summary>
    /// 加底分
    /// </summary>
    public UIButton UIBtn_BetAdd;

    /// <summary>
    /// 减底分
    /// </summary>
    public UIButton UIBtn_BetSubtract;

    /// <summary>
    /// 加注数
    /// </summary>
    public UIButton UIBtn_BetNumAdd;

    /// <summary>
    /// 减注数
    /// </summary>
    public UIButton UIBtn_BetNumSubtract;

    /// <summary>
    /// Shows the player's total balance, taken from the nLabel_All property.
    /// </summary>
    public UILabel Label_All;
    /// <summary>
    /// Shows nLabel_New, the running win for the current session. UpdateUserMoney never lets it
    /// drop below zero.
    /// </summary>
    public UILabel Label_New;


    /// <summary>
    /// Bet per line. The bet buttons move it in steps of iRoomBase between iRoomBase and 20 ×
    /// iRoomBase, and the server may also overwrite it through GameStation or OnUpdateGameData.
    /// </summary>
    private int nBetDs;

    /// <summary>
    /// Number of lines bet, from 1 to 5 when set by the buttons. One round costs nBetDs × nBetZS,
    /// and each scoring group creates nBetZS score boxes.
    /// </summary>
    private int nBetZS;

    /// <summary>
    /// Bet step size from the server. GameStation replaces a non-positive value with 100. While it
    /// is zero, the bet, rule and settings buttons are ignored.
    /// </summary>
    private int iRoomBase;

    /// <summary>
    /// Current wall level, 1 to 3. It selects the board size, the score table block, the gem atlas
    /// and which well sprites are visible. ResetData sets it back to 1.
    /// </summary>
    private int iCurGameLevel;

    /// <summary>
    /// One label per bet line. UpdateBetDS shows nBetDs on the first nBetZS labels and "0" on the
    /// rest.
    /// </summary>
    public UILabel[] Label_Bet;

    /// <summary>
    /// One sprite per bet line, lit for indexes below nBetZS by UpdateBetZS.
    /// </summary>
    public UISprite[] UISprite_Bet;


    /// <summary>
    /// Shows the bet per line, nBetDs.
    /// </summary>
    public UILabel Label_DS;

    /// <summary>
    /// Shows the line count, nBetZS.
    /// </summary>
    public UILabel Label_ZS;

    /// <summary>
    /// Bet slider whose value is nBetDs / (iRoomBase × 20). OnSliderValueChange runs only when a
    /// drag finishes.
    /// </summary>
    public UISlider Slider_DS;

    /// <summary>
    /// 开始探宝按钮
    /// </summary>
    public UIButton UIBtn_StartTreasure;

    /// <summary>
    /// Round total shown by UpdateCurGameSore after all groups of a packet are scored. It is hidden
    /// again when the next round starts.
    /// </summary>
    public UILabel Label_Score;

    /// <summary>
    /// Wall sprite for level 2. ClearWell shrinks its height by 40 per cleared step.
    /// </summary>
    public UISprite UISprite_Well_Left;

    /// <summary>
    /// Wall sprite for level 1, shrunk in height in 40-unit steps by ClearWell.
    /// </summary>
    public UISprite UISprite_Well_Right;

    /// <summary>
    /// Wall sprite for level 3, shrunk in width in 26-unit steps by ClearWell.
    /// </summary>
    public UISprite UISprite_Well_Bottom;


    /// <summary>
    /// Level badge whose sprite name is "UI_Game_Mission_" followed by the level number.
    /// </summary>
    public UISprite UISprite_Mission;

    /// <summary>
    /// Shows the progressive prize pool set by UpdateProgressive.
    /// </summary>
    public UILabel Label_Cumulative;

    /// <summary>
    /// 总框
    /// </summary>
    public GameObject SecondPanel;

    /// <summary>
    /// 分数面板
    /// </summary>
    public GameObject Right_Scroll_View;

    /// <summary>
    /// 钻石父节点
    /// </summary>
    public GameObject Diamond_Team;

    /// <summary>
    /// Board panel, shown during normal play and hidden while the treasure panel is up. Well effect
    /// objects are parented here.
    /// </summary>
    public GameObject Game_Team;

    /// <summary>
    /// Treasure panel. While it is active, Update processes no packets and most buttons are
    /// ignored.
    /// </summary>
    public GameObject Search_Team;

    /// <summary>
    /// 系统消息系统
    /// </summary>
    public GameObject System_Table;

    /// <summary>
    /// 提示消息
    /// </summary>
    public GameObject Obj_Note;

    /// <summary>
    /// 开奖信息
    /// </summary>
    public GameObject Obj_Congratulate;

    /// <summary>
    /// 其它玩家寻宝结果
    /// </summary>
    public GameObject Obj_Another;


    /// <summary>
    /// 第一个界面
    /// </summary>
    private GameObject Start_Group;
    /// <summary>
    /// Settings dialog. ShowGemesetDlg clears it again right after each load, so every press loads
    /// a fresh copy.
    /// </summary>
    private GameObject Game_set;
    /// <summary>
    /// Rule dialog, loaded once asynchronously and then reused.
    /// </summary>
    private GameObject Game_rule;
    /// <summary>
    /// Result dialog for the treasure round, created by ShowTotalGroupDlg. AutoRestartGame presses
    /// its continue button.
    /// </summary>
    private GameObject Total_Group;
    /// <summary>
    /// Exit confirmation dialog. While it is active, auto play stops requesting data.
    /// </summary>
    private GameObject Exit_Group;

    /// <summary>
    /// Inspector reference that no code here reads.
    /// </summary>
    public UIGameSet12000100 Obj_GameSet;

    /// <summary>
    /// 整理说明
    /// </summary>
    public UILabel Lable_Instruction;

    /// <summary>
    /// 当前显示的界面
    /// </summary>
    private GameObject CurrentShowObj;

    #region 连环夺宝
    /// <summary>
    /// 机遇奖
    /// </summary>
    public UILabel[] Label_JBP;

    /// <summary>
    /// 探宝翻牌
    /// </summary>
    public GameObject[] Label_ZJ;

    /// <summary>
    /// 移动的开始位置
    /// </summary>
    public GameObject Obj_begin;
    /// <summary>
    /// / 移动的结束位置
    /// </summary>
    public GameObject Obj_end;
    /// <summary>
    /// 移动的结束位置
    /// </summary>
    public Vector3 Position_End = new Vector3();
    /// <summary>
    /// 分数框行间距
    /// </summary>
    public float Distance;
    /// <summary>
    /// 中奖分数记录
    /// </summary>
    private List<UIUserScore> List_User_Score = new List<UIUserScore>();

    /// <summary>
    /// 缓存中奖分数对象
    /// </summary>
	private List<UIUserScore> List_Score = new List<UIUserScore>();
    #endregion


    /// <summary>
    /// 宝石预设池（游戏中十六种宝石预设）
    /// </summary>
    public List<GameObject> listGem;

    /// <summary>
    /// Auto play flag, toggled by OnBtnCancelAutoPress. When set, rounds chain through GetGameData,
    /// Invoke timers and the timeout in Update without user input.
    /// </summary>
    private bool bAutoGame;

    /// <summary>
    /// 领奖信息
    /// </summary>
    private GameDefine_12000100.RewardInfo RewardConfig = new GameDefine_12000100.RewardInfo(0);

    #region 批量宝石生成修正参数
    /// <summary>
    /// 左井Y坐标
    /// </summary>
    public Vector3 Pos_Well_Left;
    /// <summary>
    /// 右井Y坐标
    /// </summary>
    public Vector3 Pos_Well_Right;
    /// <summary>
    /// 底井坐标
    /// </summary>
    public Vector3 Pos_Well_Bottom;

    /// <summary>
    /// Gem atlases. Indexes 0 to 2 serve gem types 1 to 15 on levels 1 to 3, and index 3 serves
    /// type 16.
    /// </summary>
    public UIAtlas[] Altas_Gem;
    #endregion

    /// <summary>
    /// 系统消息
    /// </summary>
    private List<GameObject> listSystemIterm = new List<GameObject>();

    /// <summary>
    /// 最新得分分数缓存记录
    /// </summary>
    private List<UIUserScore> listNewScore = new List<UIUserScore>();

    /// <summary>
    /// 井的高度
    /// </summary>
    private int mWellHigh = 19;
    /// <summary>
    /// 井的宽度
    /// </summary>
    private int mWellLen = 24;

    #region 游戏数据
    /// <summary>
    /// 获奖宝石对应参数
    /// </summary>
    private Dictionary<int, GameDefine_12000100.GemInfo> mapGemInfo = new Dictionary<int, GameDefine_12000100.GemInfo>();
    /// <summary>
    /// 分数表
    /// </summary>
    int[,] ScoreTabel = new int[33, 5];
    /// <summary>
    /// Gem objects on the board, indexed [row, column]. Rows 0 to 5 are the playing area, used as
    /// far as GetGemArrayRange allows, and row 6 holds the next gem waiting above each column. A
    /// null entry is an empty cell.
    /// </summary>
    public GameObject[,] Obj_GemArray = new GameObject[7, 6];

    /// <summary>
    /// Loading screen object. ShowOrHideJoinGameLoading(false) destroys it through the game manager
    /// and clears the field.
    /// </summary>
    public GameObject GameLoading;
    /// <summary>
    /// 逻辑区域位置
    /// </summary>
    private Vector3[,] Vec_Position = new Vector3[8, 6];

    /// <summary>
    /// 当前数据缓存
    /// </summary>
    private List<byte[]> listGameData = new List<byte[]>();

    /// <summary>
    /// 游戏数据
    /// </summary>
    [NonSerialized]
    public GameDefine_12000100.Game_PlayInfo PlayInfo = new GameDefine_12000100.Game_PlayInfo();

    /// <summary>
    /// 宝石消除数据
    /// </summary>
    private List<GameDefine_12000100.Game_StoneClearInfo> listPlayInfo = new List<GameDefine_12000100.Game_StoneClearInfo>();

    /// <summary>
    /// 当前宝石区域
    /// </summary>
    private GameDefine_12000100.GemArrayRange Range;

    /// <summary>
    /// 列索引缓存
    /// </summary>
    private List<int> ListIndex = new List<int>();

    /// <summary>
    /// 获取数据计时
    /// </summary>
    private float fGetDataTimeOut;

    /// <summary>
    /// 超时次数
    /// </summary>
    private int nTimeOut;

    /// <summary>
    /// 退出游戏状态
    /// </summary>
    private byte mExitGameState = 1;
    #endregion

    #region  资源文件
    /// <summary>
    /// Hidden by GameStation once the server state has arrived.
    /// </summary>
    public GameObject PoPo;
    /// <summary>
    /// Audio bundles keyed by their path from pathAudios. They are filled by _preLoadAudio, read by
    /// PlayGameSound and unloaded in OnDestroy.
    /// </summary>
    private Dictionary<string, AssetBundle> dicAudioSrc = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Sound keys used by index: 0 explosion, 1 gems spreading out, 2 own big prize, 3 treasure
    /// reveal. Index 4 is loaded but not played here.
    /// </summary>
    private string[] pathAudios = new string[] { "Audio/bomb", "Audio/GemSpreadOut", "Audio/Reward", "Audio/Treasure", "Audio/GemFall" };
    #endregion

    /// <summary>
    /// Total balance. Setting it through this property also copies the value into the game
    /// manager's MyUserInfo.iMoney. Code that writes _nLabel_All directly, as Init does, skips that
    /// copy.
    /// </summary>
    public long nLabel_All
    {
        get { return _nLabel_All; }
        set
        {
            _nLabel_All = value;
            GameManager_12000100.Instance.MyUserInfo.iMoney = _nLabel_All;        
        }
    }
    long _nLabel_All;
    /// <summary>
    /// Session win counter behind Label_New.
    /// </summary>
    private int nLabel_New;

    #region Start
    /// <summary>
    /// Removes the camera's AudioListener before Init loads and plays any sound.
    /// </summary>
    void Start()
    {
        DestroyAudioListener();
        Init();
    }

    /// <summary>
    /// Sets up the screen once. The order matters: positions and the gem table must exist before
    /// ReStartGame clears the board, and InitAssets must finish before data listening starts.
    /// </summary>
    public void Init()
    {
        #region 绑定点击事件
        // Uses a hard-coded child path. If the object is missing, GetComponent is called on null
        // and Init stops here.
        UIBtn_detailRule = transform.FindChild("UIStretch/Group/Game_Group/GameInstruction_Team/Label_XXSM").GetComponent<UIButton>();
        EventDelegate.Set(UIBtn_GameSet.onClick, OnBtnGameSetPress);
        EventDelegate.Set(UIBtn_GameExit.onClick, OnBtnGameExitPress);
        EventDelegate.Set(UIBtn_GamePay.onClick, OnBtnGamePayPress);
        if (!TSingleton<UIConfigMgr>.Instance.IsShowBank)
        {
            UIBtn_GamePay.gameObject.SetActive(false);
        }
        UIBtn_GamePay.gameObject.SetActive(false);
        UIBtn_GameRule.transform.localPosition = new Vector3(UIBtn_GameRule.transform.localPosition.x, 80);
        UIBtn_GameSet.transform.localPosition = new Vector3(UIBtn_GameSet.transform.localPosition.x, -40);
        UIBtn_Auto.transform.localPosition = new Vector3(UIBtn_Auto.transform.localPosition.x, -160);
        UIBtn_CancelAuto.transform.localPosition = new Vector3(UIBtn_CancelAuto.transform.localPosition.x, -160);
        EventDelegate.Set(UIBtn_Auto.onClick, OnBtnAutoPress);
        EventDelegate.Set(UIBtn_CancelAuto.onClick, OnBtnCancelAutoPress);
        EventDelegate.Set(UIBtn_GameRule.onClick, OnBtnGameRulePress);
        EventDelegate.Set(UIBtn_detailRule.onClick, OnBtnGameRulePress);
        EventDelegate.Set(UIBtn_GameConfirm.onClick, OnBtnGameConfirmPress);
        EventDelegate.Set(UIBtn_GameExplain.onClick, OnBtnGameExplainPress);
        EventDelegate.Set(UIBtn_GameScore.onClick, OnBtnGameScorePress);
        EventDelegate.Set(UIBtn_StartTreasure.onClick, OnBtnStartTreasure);
        EventDelegate.Set(UIBtn_BetAdd.onClick, OnBtnBetAddPress);
        EventDelegate.Set(UIBtn_BetSubtract.onClick, OnBtnBetSubtractPress);
        EventDelegate.Set(UIBtn_BetNumAdd.onClick, OnBtnBetNumAddPress);
        EventDelegate.Set(UIBtn_BetNumSubtract.onClick, OnBtnBetNumSubtractPress);
        Slider_DS.onDragFinished = OnSliderValueChange;
        #endregion

        // Shows the start dialog without resetting its input (bReSet false). This also creates
        // Start_Group for later calls.
        ShowGameStartDlg(false);

        #region 记录下宝石终点位置
        // listGem at this point holds the gems placed in the scene. Slot i maps to row i / 6 and
        // column i % 6, so gem 13 gives Vec_Position[2, 1]. Each gem then gets a GemManager with
        // its state reset.
        for (int i = 0; i < listGem.Count; i++)
        {
            int j = i % 6;
            int k = i / 6;
            Vec_Position[k, j] = listGem[i].transform.position;
            GemManager gem = listGem[i].GetComponent<GemManager>();
            if (null == gem)
            {
                gem = listGem[i].AddComponent<GemManager>();
            }
            gem.ResetStatus();
        }
        //计算起始位置
        float nYDistance = (Vec_Position[1, 0].y - Vec_Position[0, 0].y) - 0.11f;
        // Builds spawn row 7 just above row 6, one row spacing minus 0.11 higher. For example, if
        // rows 0 and 1 are 0.2 apart, row 7 sits 0.09 above row 6. New gems fall from there.
        for (int i = 0; i < 6; i++)
        {
            Vec_Position[7, i] = new Vector3(Vec_Position[6, i].x, Vec_Position[6, i].y + nYDistance, Vec_Position[6, i].z);
        }
        #endregion

        #region 初始化一些变量数值
        // Saves the full wall sizes so ResetData and GameStation can restore them after ClearWell
        // has shrunk them.
        Well_Left_height = UISprite_Well_Left.height;
        Well_Right_height = UISprite_Well_Right.height;
        Well_Bottom_width = UISprite_Well_Bottom.width;
        #region
        // Gem table keyed 1 to 16, matching GetGemType: keys 1–5 are level 1, 6–10 level 2, 11–15
        // level 3, and 16 is the special piece. Each entry holds a frame rate, a display name and
        // a sprite prefix.
        int nIndex = 0;
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(12, "白玉", "JadeWhite_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(18, "绿玉", "JadeGreen_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(18, "墨玉", "JadeBlack_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(18, "玛瑙", "JadeRed_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(18, "琥珀", "Amber_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(18, "祖母绿", "Emerald_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(12, "猫眼石", "Cateye_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(18, "紫水晶", "Amethyst_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(12, "翡翠", "Jadite_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(00, "珍珠", "Pearl_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(30, "红宝石", "Ruby_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(18, "绿宝石", "Emerald2_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(18, "黄宝石", "Topaz_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(16, "蓝宝石", "Sapphire_");
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(14, "钻石", "Diamond_");
        // Type 16 has no sprite prefix. GetNewGem gives it the fourth atlas.
        mapGemInfo[++nIndex] = new GameDefine_12000100.GemInfo(20, "钻头", string.Empty);
        #endregion

        // Totals are zeroed here without going through the nLabel_All property, so the game
        // manager's copy is not touched until the server sends real values.
        InitScoreTable();
        nLabel_New = 0;
        Label_New.text = "0";
        _nLabel_All = 0;
        Label_All.text = "0";
        bAutoGame = false;
        nBetZS = 1;

        // Resets the board and wall to level 1 and shows the start dialog without resetting it.
        ReStartGame(false);

        #endregion

        PlayBackgroundMusic();

        // Coroutine that loads the effect, score, message and sound bundles one after another.
        StartCoroutine(InitAssets());
    }

    /// <summary>
    /// Waits for each preload in turn, then hides the loading scene and starts listening for data.
    /// Packets therefore arrive only after ab_Boom, ab_ScoreItem, ab_Sysitem and the sound bundles
    /// exist, and those bundles are used without null checks.
    /// </summary>
    IEnumerator InitAssets()
    {
        yield return StartCoroutine(_preLoadBoom());
        yield return StartCoroutine(_preLoadScoreItem());
        yield return StartCoroutine(_preLoadSysitem());
        yield return StartCoroutine(_preLoadAudio());

        GameManager_12000100.Instance.GameBase_HideGameLoadingScene();
        GameManager_12000100.Instance.GameBase_StartListenData();
    }

    //刷新金币
    public void RefreshMoney()
    {

    }

    /// <summary>
    /// Looks up the direct child named "Camera" and destroys its AudioListener if it has one.
    /// </summary>
    private void DestroyAudioListener()
    {
        Transform CameraTran = this.transform.FindChild("Camera");
        if (CameraTran.GetComponent<AudioListener>() != null)
        {
            AudioListener AD = CameraTran.GetComponent<AudioListener>();
            Destroy(AD);
        }
    }
    #endregion

    #region 数据重置
    /// <summary>
    /// 资源清理计数射击所有
    /// </summary>
    private int Well_Clear_Time;

    /// <summary>
    /// Full wall heights and width captured in Init, used to undo ClearWell.
    /// </summary>
    private int Well_Left_height;

    private int Well_Right_height;

    private int Well_Bottom_width;

    /// <summary>
    /// 资源重置,
    /// </summary>
    public void ResetData()
    {
        // Restoring the wall sizes and Well_Clear_Time keeps the offsets in GetWellObj in step
        // with the wall sprites shrunk by ClearWell.
        Well_Clear_Time = 0;
        UISprite_Well_Left.height = Well_Left_height;
        UISprite_Well_Left.gameObject.SetActive(true);

        UISprite_Well_Right.height = Well_Right_height;
        UISprite_Well_Right.gameObject.SetActive(true);

        UISprite_Well_Bottom.width = Well_Bottom_width;
        UISprite_Well_Bottom.gameObject.SetActive(true);


        // Clears the busy flag, so a reset also unblocks Update and the buttons.
        bGameStatus = false;
        // Every reset goes back to level 1. ReStartGame then calls UpdateGameLevel, which shows
        // the level-1 walls.
        iCurGameLevel = 1;
        Label_All.text = nLabel_All.ToString();
        nLabel_New = 0;
        Label_New.text = nLabel_New.ToString();
        // Refreshes the bet labels and slider from the current nBetZS and nBetDs.
        UpdateBetZS();
        UpdateBetDS();
        fGetDataTimeOut = 0;
        nTimeOut = 0;
        // Hides the round total label.
        UpdateCurGameSore(0, false);
    }

    /// <summary>
    /// Score table with 33 rows and 5 columns. Columns are the gem types 1 to 5 of a level. Rows
    /// 0–10, 11–21 and 22–32 are levels 1, 2 and 3, each ordered by clear size from the level's
    /// minimum upward. GetClearGemSocre computes the row.
    /// </summary>
    public void InitScoreTable()
    {
        #region 宝石得分记分表
        ScoreTabel[0, 0] = 2; ScoreTabel[0, 1] = 4; ScoreTabel[0, 2] = 5; ScoreTabel[0, 3] = 10; ScoreTabel[0, 4] = 20;
        ScoreTabel[1, 0] = 4; ScoreTabel[1, 1] = 5; ScoreTabel[1, 2] = 10; ScoreTabel[1, 3] = 30; ScoreTabel[1, 4] = 50;
        ScoreTabel[2, 0] = 5; ScoreTabel[2, 1] = 10; ScoreTabel[2, 2] = 20; ScoreTabel[2, 3] = 50; ScoreTabel[2, 4] = 100;
        ScoreTabel[3, 0] = 8; ScoreTabel[3, 1] = 20; ScoreTabel[3, 2] = 40; ScoreTabel[3, 3] = 60; ScoreTabel[3, 4] = 500;
        ScoreTabel[4, 0] = 10; ScoreTabel[4, 1] = 30; ScoreTabel[4, 2] = 80; ScoreTabel[4, 3] = 100; ScoreTabel[4, 4] = 1000;
        ScoreTabel[5, 0] = 20; ScoreTabel[5, 1] = 50; ScoreTabel[5, 2] = 160; ScoreTabel[5, 3] = 750; ScoreTabel[5, 4] = 2000;
        ScoreTabel[6, 0] = 30; ScoreTabel[6, 1] = 100; ScoreTabel[6, 2] = 500; ScoreTabel[6, 3] = 1000; ScoreTabel[6, 4] = 5000;
        ScoreTabel[7, 0] = 50; ScoreTabel[7, 1] = 250; ScoreTabel[7, 2] = 1000; ScoreTabel[7, 3] = 10000; ScoreTabel[7, 4] = 20000;
        ScoreTabel[8, 0] = 100; ScoreTabel[8, 1] = 500; ScoreTabel[8, 2] = 2000; ScoreTabel[8, 3] = 20000; ScoreTabel[8, 4] = 50000;
        ScoreTabel[9, 0] = 200; ScoreTabel[9, 1] = 7500; ScoreTabel[9, 2] = 5000; ScoreTabel[9, 3] = 50000; ScoreTabel[9, 4] = 60000;
        ScoreTabel[10, 0] = 400; ScoreTabel[10, 1] = 800; ScoreTabel[10, 2] = 6000; ScoreTabel[10, 3] = 60000; ScoreTabel[10, 4] = 80000;

        // Level 2 block. Its first row is for 5 gems cleared, because the minimum clear is level +
        // 3.
        ScoreTabel[11, 0] = 2; ScoreTabel[11, 1] = 4; ScoreTabel[11, 2] = 5; ScoreTabel[11, 3] = 10; ScoreTabel[11, 4] = 20;
        ScoreTabel[12, 0] = 4; ScoreTabel[12, 1] = 5; ScoreTabel[12, 2] = 10; ScoreTabel[12, 3] = 30; ScoreTabel[12, 4] = 50;
        ScoreTabel[13, 0] = 5; ScoreTabel[13, 1] = 10; ScoreTabel[13, 2] = 20; ScoreTabel[13, 3] = 50; ScoreTabel[13, 4] = 100;
        ScoreTabel[14, 0] = 8; ScoreTabel[14, 1] = 20; ScoreTabel[14, 2] = 40; ScoreTabel[14, 3] = 60; ScoreTabel[14, 4] = 500;
        ScoreTabel[15, 0] = 10; ScoreTabel[15, 1] = 30; ScoreTabel[15, 2] = 80; ScoreTabel[15, 3] = 100; ScoreTabel[15, 4] = 1000;
        ScoreTabel[16, 0] = 20; ScoreTabel[16, 1] = 50; ScoreTabel[16, 2] = 160; ScoreTabel[16, 3] = 750; ScoreTabel[16, 4] = 2000;
        ScoreTabel[17, 0] = 30; ScoreTabel[17, 1] = 100; ScoreTabel[17, 2] = 500; ScoreTabel[17, 3] = 1000; ScoreTabel[17, 4] = 5000;
        ScoreTabel[18, 0] = 50; ScoreTabel[18, 1] = 250; ScoreTabel[18, 2] = 1000; ScoreTabel[18, 3] = 10000; ScoreTabel[18, 4] = 20000;
        ScoreTabel[19, 0] = 100; ScoreTabel[19, 1] = 500; ScoreTabel[19, 2] = 2000; ScoreTabel[19, 3] = 20000; ScoreTabel[19, 4] = 50000;
        ScoreTabel[20, 0] = 200; ScoreTabel[20, 1] = 7500; ScoreTabel[20, 2] = 5000; ScoreTabel[20, 3] = 50000; ScoreTabel[20, 4] = 80000;
        ScoreTabel[21, 0] = 450; ScoreTabel[21, 1] = 1000; ScoreTabel[21, 2] = 7000; ScoreTabel[21, 3] = 70000; ScoreTabel[21, 4] = 100000;

        // Level 3 block, starting at 6 gems cleared.
        ScoreTabel[22, 0] = 2; ScoreTabel[22, 1] = 4; ScoreTabel[22, 2] = 5; ScoreTabel[22, 3] = 10; ScoreTabel[22, 4] = 20;
        ScoreTabel[23, 0] = 4; ScoreTabel[23, 1] = 5; ScoreTabel[23, 2] = 10; ScoreTabel[23, 3] = 30; ScoreTabel[23, 4] = 50;
        ScoreTabel[24, 0] = 5; ScoreTabel[24, 1] = 10; ScoreTabel[24, 2] = 20; ScoreTabel[24, 3] = 50; ScoreTabel[24, 4] = 100;
        ScoreTabel[25, 0] = 8; ScoreTabel[25, 1] = 20; ScoreTabel[25, 2] = 40; ScoreTabel[25, 3] = 60; ScoreTabel[25, 4] = 500;
        ScoreTabel[26, 0] = 10; ScoreTabel[26, 1] = 30; ScoreTabel[26, 2] = 80; ScoreTabel[26, 3] = 100; ScoreTabel[26, 4] = 1000;
        ScoreTabel[27, 0] = 20; ScoreTabel[27, 1] = 50; ScoreTabel[27, 2] = 160; ScoreTabel[27, 3] = 750; ScoreTabel[27, 4] = 2000;
        ScoreTabel[28, 0] = 30; ScoreTabel[28, 1] = 100; ScoreTabel[28, 2] = 500; ScoreTabel[28, 3] = 1000; ScoreTabel[28, 4] = 5000;
        ScoreTabel[29, 0] = 50; ScoreTabel[29, 1] = 250; ScoreTabel[29, 2] = 1000; ScoreTabel[29, 3] = 10000; ScoreTabel[29, 4] = 20000;
        ScoreTabel[30, 0] = 100; ScoreTabel[30, 1] = 500; ScoreTabel[30, 2] = 2000; ScoreTabel[30, 3] = 20000; ScoreTabel[30, 4] = 50000;
        ScoreTabel[31, 0] = 200; ScoreTabel[31, 1] = 750; ScoreTabel[31, 2] = 5000; ScoreTabel[31, 3] = 50000; ScoreTabel[31, 4] = 100000;
        ScoreTabel[32, 0] = 500; ScoreTabel[32, 1] = 1200; ScoreTabel[32, 2] = 8000; ScoreTabel[32, 3] = 80000; ScoreTabel[32, 4] = 100000;
        #endregion
    }
    #endregion

    #region 过程处理
    public void ShowOrHideJoinGameLoading(bool isShow)
    {

        if (isShow)
        {
            if (null == GameLoading)
            {

            }
        }
        else
        {
            // Hiding destroys the object through the game manager and clears the field, so later
            // calls do nothing.
            if (null != GameLoading)
            {
                GameManager_12000100.Instance.DestroyGameObject(GameLoading);
                GameLoading = null;
            }
        }
    }

    /// <summary>
    /// 开关背景音
    /// </summary>
    /// <param name="isClose"></param>
    public void ResetBgMusicVolume(bool isClose)
    {
        // Mutes the background music or puts it back at half volume. It does not read GameSet.
        if (isClose)
        {
            Audio_GameBG.volume = 0f;
        }
        else
        {
            Audio_GameBG.volume = 0.5f;
        }

    }

    /// <summary>
    /// 开关播放总音量
    /// </summary>
    /// <param name="isClose"></param>
    public void ResetMusicVolume(bool isClose)
    {
        // Changes only sources that are playing now. Idle sources get their volume from GameSet
        // when PlayGameSound starts them.
        for (int i = 0; i < Audio_Game.Length; i++)
        {
            if (Audio_Game[i].isPlaying)
            {
                if (isClose)
                {
                    Audio_Game[i].volume = 0f;
                }
                else
                {
                    Audio_Game[i].volume = 0.5f;
                }
            }
        }

    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayBackgroundMusic()
    {
        // Loads the background clip from the common bundle and, inside the callback, applies the
        // GameSet mute choice and plays it looping.
        CommonManager.CreateAudioFromAssetsBundleImmediate(true, "/Audio/BG.u3d", delegate(AudioClip audioClip)
        {
            Audio_GameBG.clip = audioClip;
            if (!GameSet.IsBGMusicOff)
            {
                Audio_GameBG.volume = 1f;
            }
            else
            {
                Audio_GameBG.volume = 0f;
            }
            Audio_GameBG.loop = true;
            Audio_GameBG.Play();
        });
    }
    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="audioPath"></param>
    public void PlayGameSound(string audioPath)
    {
        // Plays a preloaded sound on the first idle source in Audio_Game. If every source is busy,
        // the sound is dropped. Unknown keys and bundles whose main asset is not an AudioClip are
        // logged and skipped.
        AudioClip audioClip = null;
        if (dicAudioSrc.ContainsKey(audioPath))
        {
            audioClip = dicAudioSrc[audioPath].mainAsset as AudioClip;
            if (null == audioClip)
            {
                Debug.LogError(audioPath + " error!");
                return;
            }
            for (int i = 0; i < Audio_Game.Length; i++)
            {
                // Taking the first idle source lets overlapping sounds play in parallel, up to the
                // number of sources.
                if (!Audio_Game[i].isPlaying)
                {
                    Audio_Game[i].clip = audioClip;
                    if (!GameSet.IsGameMusicOff)
                    {
                        Audio_Game[i].volume = 1f;
                    }
                    else
                    {
                        Audio_Game[i].volume = 0f;
                    }
                    Audio_Game[i].loop = false;
                    Audio_Game[i].Play();
                    break;
                }
            }
        }
        else
        {
            Debug.LogError("play music effect error url:" + audioPath);
        }
    }
    #endregion

    #region 游戏数据
    /// <summary>
    /// 获取当前读取区域，获取第一层数据区域更新时使用
    /// </summary>
    /// <param name="Range"></param>
    /// <param name="GameLevel"></param>
    public void GetGemArrayRange(ref GameDefine_12000100.GemArrayRange Range, int GameLevel)
    {
        // Sets the usable board area by level. Level 1 uses rows 0–3 and columns 1–4 (4×4), level
        // 2 rows 0–4 and columns 1–5 (5×5), level 3 rows 0–5 and columns 0–5 (6×6). Other levels
        // leave Range unchanged.
        if (GameLevel == 1)
        {
            Range.nRowBegin = 0;
            Range.nRowEnd = 3;
            Range.nColBegin = 1;
            Range.nColEnd = 4;
        }
        else if (GameLevel == 2)
        {
            Range.nRowBegin = 0;
            Range.nRowEnd = 4;
            Range.nColBegin = 1;
            Range.nColEnd = 5;
        }
        else if (GameLevel == 3)
        {
            Range.nRowBegin = 0;
            Range.nRowEnd = 5;
            Range.nColBegin = 0;
            Range.nColEnd = 5;
        }
    }

    /// <summary>
    /// 获取数据索引位置
    /// </summary>
    /// <param name="nIndex"></param>
    /// <param name="Position"></param>
    /// <param name="GameLevel"></param>
    public void GetArrayPosition(int nIndex, ref Vector2 Position, int GameLevel)
    {
        // Turns a server cell index into a board cell, with a row width of level + 3. Level 1,
        // index 5: x = 5 % 4 = 1, y = 1, then shifted to column 2 because levels 1 and 2 start at
        // column 1. Level 3, index 7: x = 1, y = 1, with no shift.
        Position.x = nIndex % (3 + GameLevel);
        Position.y = nIndex / (3 + GameLevel);
        if (GameLevel <= 2)
        {
            ++Position.x;
        }
    }

    /// <summary>
    /// 生成宝石
    /// </summary>
    /// <param name="bStone"></param>
    /// <returns></returns>
    public GameObject GetNewGem(ref byte[] bStone, int nCloNum, int GameLevel)
    {
        // bStone holds per-column queues of upcoming gem types, laid out in rows of width level +
        // 3. This takes the head of column nCloNum and moves the rest of that column up one slot.
        int nGemType = bStone[nCloNum];
        // A zero type is logged and treated as type 1.
        if (nGemType == 0)
        {
            Debug.LogError("类型错误！");
            nGemType = 1;
        }
        // Worked case with width 4 and column 0 holding 3, 5, 2 at indexes 0, 4, 8: the method
        // returns type 3, the swaps leave 5, 2, 0, and the next call for column 0 returns 5.
        bStone[nCloNum] = 0;
        int len = GameLevel + 3;
        int index = nCloNum + len;
        while (index < bStone.Length)
        {
            int value = bStone[index - len];
            bStone[index - len] = bStone[index];
            bStone[index] = (byte)value;
            index += len;
        }

        // Turns the raw type into a key of the gem table, 1 to 16. Anything outside that range is
        // logged and replaced by 1.
        nGemType = GetGemType(nGemType, GameLevel);
        if (nGemType < 1 || nGemType > 16)
        {
            Debug.LogError("nGemType: " + nGemType + " GameLevel:" + GameLevel + " bStone[nCloNum]: " + bStone[nCloNum]);
            nGemType = 1;
        }
        #region 获取资源
        GameObject Obj = null;
        // Reuses the last pooled gem and sets up its animation for the type. Types below 16 use
        // the atlas of the current level, and type 16 uses the fourth atlas.
        if (listGem.Count > 0)
        {
            Obj = listGem[listGem.Count - 1];
            listGem.RemoveAt(listGem.Count - 1);

            GameDefine_12000100.GemInfo info = mapGemInfo[nGemType];
            GemManager gemManger = Obj.GetComponent<GemManager>();
            if (null == gemManger)
            {
                gemManger = Obj.AddComponent<GemManager>();
            }
            UIAtlas atlaslevel = (nGemType < 16) ? Altas_Gem[GameLevel - 1] : Altas_Gem[3];
            gemManger.Init(info.nFrameRate, info.strGemPrefix, atlaslevel);
            return Obj;
        }
        // With the pool empty, it loads a prefab from the bundle: Bit.u3d for type 16, otherwise
        // Diamond_ with the type padded to two digits, so type 7 gives Diamond_07.u3d. Obj is set
        // only inside the callback, so the returned object depends on the callback having run
        // before the load call returns.
        Debug.LogError("没有宝石了！");
        string path = nGemType == 16 ? "/Prefab/Bit.u3d" : "/Prefab/Diamond_" + nGemType.ToString().PadLeft((2), '0') + ".u3d";
        CommonManager.CreateAssetsFromAssetsBundleImmediate(true, path, delegate(GameObject go)
        {
            Obj = go;
            Obj.transform.parent = Diamond_Team.transform;
            Obj.transform.localScale = Vector3.one;
        });
        return Obj;
        #endregion
    }
    #endregion

    #region 游戏场景资源释放
    /// <summary>
    /// Clears the static Instance (the setter ignores the value), then unloads every preloaded
    /// bundle together with the objects created from it and frees unused assets.
    /// </summary>
    void OnDestroy()
    {
        Instance = null;
        #region 释放资源包
        if (ab_Boom)
        {
            ab_Boom.Unload(true);
        }
        if (ab_ScoreItem)
        {
            ab_ScoreItem.Unload(true);
        }
        if (ab_Sysitem)
        {
            ab_Sysitem.Unload(true);
        }
        foreach (AssetBundle v in dicAudioSrc.Values)
        {
            v.Unload(true);
        }
        #endregion
        dicAudioSrc.Clear();
        Resources.UnloadUnusedAssets();
    }

    AssetBundle ab_Boom;
    /// <summary>
    /// Unpacks Boom.u3d from package 12000100 and loads it synchronously. It yields once so it can
    /// run in the InitAssets chain.
    /// </summary>
    IEnumerator _preLoadBoom()
    {
        AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(12000100u, true, "/Prefab/Game/Boom.u3d"));
        ab_Boom = assetBundle;
        yield return null;
    }
    #endregion

    #region 特效
    private List<GameObject> List_Boom = new List<GameObject>();
    /// <summary>
    /// Explosion pool. An explosion whose sprite animation has stopped is moved to vPos and reused.
    /// If none has stopped, a new one is made from ab_Boom under Diamond_Team. The chosen one is
    /// then restarted as a one-shot animation.
    /// </summary>
    public GameObject GetBoomObj(Vector3 vPos)
    {
        GameObject obj_boom = null;
        for (int i = 0; i < List_Boom.Count; i++)
        {
            if (!List_Boom[i].GetComponent<UISpriteAnimation>().isPlaying)
            {
                obj_boom = List_Boom[i];
                obj_boom.transform.position = vPos;
                break;
            }
        }
        if (null == obj_boom)
        {
            obj_boom = GameObject.Instantiate(ab_Boom.mainAsset) as GameObject;
            obj_boom.transform.parent = Diamond_Team.transform;
            obj_boom.transform.position = vPos;
            obj_boom.transform.localScale = Vector3.one;
            List_Boom.Add(obj_boom);
        }
        obj_boom.SetActive(true);

        UISpriteAnimation spriteAnimation = obj_boom.GetComponent<UISpriteAnimation>();
        if (null != spriteAnimation)
        {
            spriteAnimation.loop = false;
            spriteAnimation.ResetToBeginning();
            spriteAnimation.Play();
        }

        return obj_boom;
    }
    private Dictionary<string, GameObject> mapWell = new Dictionary<string, GameObject>();
    /// <summary>
    /// Plays the wall-breaking effect for a level and advances Well_Clear_Time. Levels 1 and 2
    /// place their effect 40 units lower for each earlier clear. Level 3 moves it 26 units left and
    /// cycles through four prefab names. For example, with Well_Clear_Time 5 it picks Well_Bottom_2
    /// at x − 130.
    /// </summary>
    public GameObject GetWellObj(int GameLevel)
    {
        GameObject Obj_well = null;
        Vector3 vPos = Vector3.zero;

        string name = String.Empty;
        if (GameLevel == 1)
        {
            name = "Well_Right";
            vPos = new Vector3(Pos_Well_Right.x, Pos_Well_Right.y - 40 * Well_Clear_Time, Pos_Well_Right.z);
        }
        else if (GameLevel == 2)
        {
            name = "Well_Left";
            vPos = new Vector3(Pos_Well_Left.x, Pos_Well_Left.y - 40 * Well_Clear_Time, Pos_Well_Left.z);
        }
        else
        {
            name = "Well_Bottom_" + ((Well_Clear_Time % 4) + 1).ToString();
            vPos = new Vector3(Pos_Well_Bottom.x - 26 * Well_Clear_Time, Pos_Well_Bottom.y, Pos_Well_Bottom.z);
        }

        // Effect objects are cached by name, so each prefab is loaded once and then moved and
        // replayed.
        mapWell.TryGetValue(name, out Obj_well);
        if (null == Obj_well)
        {
            CommonManager.CreateAssetsFromAssetsBundleImmediate(true, "/Prefab/Game/" + name + ".u3d", delegate(GameObject go)
            {
                Obj_well = go;
                Obj_well.transform.parent = Game_Team.transform;
            });
            // Stores the result of the callback. Obj_well is used right after this, so the load is
            // expected to have called back by now.
            mapWell[name] = Obj_well;
        }

        Obj_well.transform.localPosition = vPos;
        Obj_well.transform.localScale = Vector3.one;
        Obj_well.SetActive(true);
        UISpriteAnimation spriteAnimation = Obj_well.GetComponentInChildren<UISpriteAnimation>();
        if (null != spriteAnimation)
        {
            spriteAnimation.loop = false;
            spriteAnimation.ResetToBeginning();
        }
        TweenPosition tweenPos = Obj_well.GetComponentInChildren<TweenPosition>();
        if (null != tweenPos)
        {
            tweenPos.ResetToBeginning();
            tweenPos.PlayForward();
        }
        // Counts clears for the position offsets above. ResetData, UpdateGameLevel and GameStation
        // set it back.
        Well_Clear_Time++;
        return Obj_well;
    }


    #endregion

    #region 系统消息
    AssetBundle ab_Sysitem;
    IEnumerator _preLoadSysitem()
    {
        AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(12000100u, true, "/Prefab/Game/SystemItem.u3d"));
        ab_Sysitem = assetBundle;
        yield return null;
    }
    private UnityEngine.Object systemPrefab;
    /// <summary>
    /// Adds a line to the message list, newest first. Up to 20 rows are instantiated. After that,
    /// rows are reused and the method returns null.
    /// </summary>
    public GameObject CreateSystemObj(string strMsg)
    {
        GameObject sysitemObj = null;
        if (listSystemIterm.Count < 20)
        {
            sysitemObj = GameObject.Instantiate(ab_Sysitem.mainAsset) as GameObject;
            sysitemObj.AddComponent<AssignDefaultFont>();
            sysitemObj.transform.parent = System_Table.transform;
            sysitemObj.transform.position = Vector3.zero;
            sysitemObj.transform.localScale = Vector3.one;
            listSystemIterm.Add(sysitemObj);
            System_Table.GetComponent<UIGrid>().repositionNow = true;
            System_Table.GetComponent<UIGrid>().Reposition();
        }
        string strText = string.Empty;
        // Copies each row's text into the row below, starting from the bottom, so the oldest text
        // falls off. Row 0 then gets strMsg.
        int End = listSystemIterm.Count - 1;
        for (int i = 0; i < listSystemIterm.Count - 1; i++)
        {
            listSystemIterm[End - i].transform.FindChild("Label_System").GetComponent<UILabel>().text =
                listSystemIterm[End - i - 1].transform.FindChild("Label_System").GetComponent<UILabel>().text;
        }
        listSystemIterm[0].transform.FindChild("Label_System").GetComponent<UILabel>().text = strMsg;
        return sysitemObj;
    }
    /// <summary>
    /// 获得钻石后清算墙体
    /// </summary>
    /// <param name="GameLevel"></param>
    public void ClearWell(int GameLevel, int nClearNum = 1)
    {
        // Shrinks the current level's wall by nClearNum steps and hides it once 7 units or less
        // remain. For example, a 200-high wall with 5 clears reaches 0 and is hidden.
        if (GameLevel == 1)
        {
            UISprite_Well_Right.height -= nClearNum * 40;
            if (UISprite_Well_Right.height <= 7)
            {
                UISprite_Well_Right.height = 0;
                UISprite_Well_Right.gameObject.SetActive(false);
            }

        }
        else if (GameLevel == 2)
        {
            UISprite_Well_Left.height -= nClearNum * 40;
            if (UISprite_Well_Left.height <= 7)
            {
                UISprite_Well_Left.height = 0;
                UISprite_Well_Left.gameObject.SetActive(false);
            }
        }
        else
        {
            UISprite_Well_Bottom.width -= nClearNum * 26;
            if (UISprite_Well_Bottom.width <= 7)
            {
                UISprite_Well_Bottom.width = 0;
                UISprite_Well_Bottom.gameObject.SetActive(false);
            }
        }
    }
    #endregion

    #region 中奖分数排行
    /// <summary>
    /// 中奖分数框预设资源文件
    /// </summary>
    AssetBundle ab_ScoreItem;
    /// <summary>
    /// Loads the score box bundle that GetUserScoreObj instantiates from.
    /// </summary>
    IEnumerator _preLoadScoreItem()
    {
        AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(12000100u, true, "/Prefab/Game/ScoreGet_Item.u3d"));
        ab_ScoreItem = assetBundle;
        yield return null;
    }
    /// <summary>
    /// Takes a score box from the List_Score cache if one is there, otherwise creates one under
    /// Right_Scroll_View. Either way, Init fills in the sprite, count text and score.
    /// </summary>
    public UIUserScore GetUserScoreObj(string strSpriteName, string strNum, string strScore)
    {
        UIUserScore uis = null;
        if (List_Score.Count > 0)
        {
            uis = List_Score[0];
            List_Score.RemoveAt(0);
        }
        if (null == uis)
        {
            GameObject goScore = null;
            goScore = GameObject.Instantiate(ab_ScoreItem.mainAsset) as GameObject;
            goScore.transform.parent = Right_Scroll_View.transform;
            goScore.transform.localScale = Vector3.one;
            goScore.SetActive(true);
            uis = goScore.GetComponent<UIUserScore>();
        }

        uis.Init(strSpriteName, strNum, strScore);

        return uis;
    }
    /// <summary>
    /// Removes a box from the visible list. It is kept for reuse while the cache holds 15 or fewer
    /// boxes, otherwise it is destroyed. A box that is not in the list is ignored.
    /// </summary>
    public void DeleteUserScore(UIUserScore sore)
    {
        for (int i = 0; i < List_User_Score.Count; i++)
        {
            if (sore == List_User_Score[i])
            {
                if (List_Score.Count > 15)//缓存15个得分框资源
                {
                    DestroyObject(sore.gameObject);
                }
                else
                {
                    sore.SetCanDelete(false);
                    List_Score.Add(sore);
                }
                List_User_Score.RemoveAt(i);
                break;
            }
        }
    }
    /// <summary>
    /// Appends the new boxes and animates the list so that at most five stay in view. Row i sits i
    /// × Distance below Position_End. New boxes start five rows further down and slide into place.
    /// </summary>
    public void UpdateUserScorePos(List<UIUserScore> listNewScore)
    {
        Vector3 vBegin = Vector3.zero;
        Vector3 vEnd = Vector3.zero;
        Vector3 vOther = Vector3.zero;
        int nOldCount = List_User_Score.Count;
        List_User_Score.AddRange(listNewScore);
        int nCount = List_User_Score.Count;
        //重围后面位置进入队列
        if (nCount <= 5)
        {
            // Everything still fits: only the new boxes move, each rising from five rows below its
            // target.
            for (int i = nOldCount; i < nCount; ++i)
            {
                vBegin = Right_Scroll_View.transform.TransformPoint(Position_End.x, Position_End.y - ((5 + (i - nOldCount)) * Distance), Position_End.z);
                vEnd = Right_Scroll_View.transform.TransformPoint(Position_End.x, Position_End.y - i * Distance, Position_End.z);
                List_User_Score[i].UpdateObjPos(vBegin, vEnd);
            }
        }
        else if (nOldCount < 5)//当已有个数小于5，与当前总数大于5，重置所有位置
        {
            // The list passes five for the first time. Existing boxes stay put at first, new ones
            // slide in, and vOther is the final slot. For example, with 3 old and 4 new (7 in
            // total), boxes 0 and 1 go one row above the top and are marked deletable, and boxes 2
            // to 6 end in rows 0 to 4.
            for (int i = 0; i < nCount; ++i)
            {
                if (i < nOldCount)
                {
                    vBegin = List_User_Score[i].transform.position;
                    vEnd = List_User_Score[i].transform.position;
                }
                else
                {
                    vBegin = Right_Scroll_View.transform.TransformPoint(Position_End.x, Position_End.y - ((5 + i - nOldCount) * Distance), Position_End.z);
                    vEnd = Right_Scroll_View.transform.TransformPoint(Position_End.x, Position_End.y - i * Distance, Position_End.z);
                }
                if (i < (nCount - 5))//大于5个则将移动出去的分数框置空
                {
                    vOther = Right_Scroll_View.transform.TransformPoint(Position_End.x, Position_End.y + Distance, Position_End.z);
                    List_User_Score[i].SetCanDelete(true);
                }
                else
                {
                    vOther = Right_Scroll_View.transform.TransformPoint(Position_End.x, Position_End.y - ((i - (nCount - 5)) * Distance), Position_End.z);
                }
                List_User_Score[i].UpdateObjPos(vBegin, vEnd, vOther);
            }
        }
        else//当已有个数与总数都大于5，添加位置
        {
            // Already over five: new boxes start at their list row. The overflow, boxes with i <
            // count − 5, moves one row above the top and is marked deletable, and the others shift
            // up to rows 0 to 4.
            for (int i = 0; i < nCount; ++i)
            {
                if (i < nOldCount)
                {
                    vBegin = List_User_Score[i].transform.position;
                }
                else
                {
                    vBegin = Right_Scroll_View.transform.TransformPoint(Position_End.x, Position_End.y - (i * Distance), Position_End.z);
                }
                if (i < (nCount - 5))//大于5个则将移动出去的分数框置空
                {
                    vEnd = Right_Scroll_View.transform.TransformPoint(Position_End.x, Position_End.y + Distance, Position_End.z);
                    List_User_Score[i].SetCanDelete(true);
                }
                else
                {
                    vEnd = Right_Scroll_View.transform.TransformPoint(Position_End.x, Position_End.y - ((i - (nCount - 5)) * Distance), Position_End.z);
                }
                List_User_Score[i].UpdateObjPos(vBegin, vEnd);
            }
        }
    }
    /// <summary>
    /// Sends every visible box one row above the top and marks it deletable. DeleteUserScore later
    /// takes them out of the list.
    /// </summary>
    public void ClearUserScore()
    {
        Vector3 vBegin = Vector3.zero;
        Vector3 vEnd = Vector3.zero;
        for (int i = 0; i < List_User_Score.Count; ++i)
        {
            vBegin = List_User_Score[i].transform.position;
            vEnd = Right_Scroll_View.transform.TransformPoint(Position_End.x, Position_End.y + Distance, Position_End.z);
            List_User_Score[i].SetCanDelete(true);
            List_User_Score[i].UpdateObjPos(vBegin, vEnd);
        }
    }
    #endregion

    #region 井口删除
    /// <summary>
    /// Returns every board gem to the pool and shows the walls left at this level. Level 1 shows
    /// all three walls, level 2 hides the right one, level 3 keeps only the bottom one.
    /// </summary>
    public void ClearGemObj(int GameLevel)
    {
        ClearAllGem();
        if (GameLevel == 1)
        {
            UISprite_Well_Left.gameObject.SetActive(true);
            UISprite_Well_Right.gameObject.SetActive(true);
            UISprite_Well_Bottom.gameObject.SetActive(true);

        }
        else if (GameLevel == 2)
        {
            UISprite_Well_Right.gameObject.SetActive(false);
            UISprite_Well_Left.gameObject.SetActive(true);
            UISprite_Well_Bottom.gameObject.SetActive(true);
        }
        else if (GameLevel == 3)
        {
            UISprite_Well_Right.gameObject.SetActive(false);
            UISprite_Well_Left.gameObject.SetActive(false);
            UISprite_Well_Bottom.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Escape opens the exit dialog. Packets are handled only while the game is idle and the
    /// treasure panel is hidden.
    /// </summary>
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBtnGameExitPress();
        }
        if (bGameStatus || Search_Team.activeInHierarchy == true)
        {
            return;
        }

        // Takes the oldest packet. It starts with a Game_PlayInfo struct, followed by uClearNum
        // Game_StoneClearInfo records.
        if (listGameData.Count > 0)
        {
            // Marks the game busy before the coroutine starts, so the next frame does not start a
            // second round.
            bGameStatus = true;
            byte[] data = listGameData[0];
            int PlayInfoLength = DataParse.GetStructLength<GameDefine_12000100.Game_PlayInfo>();
            byte[] PlayInfoBytes = new byte[PlayInfoLength];
            System.Array.Copy(data, PlayInfoBytes, PlayInfoLength);
            PlayInfo = DataParse.BytesToStruct<GameDefine_12000100.Game_PlayInfo>(PlayInfoBytes);
            // Converts the pool amount with GoldRateSToC before showing it.
            PlayInfo.nPond = CommonManager.GoldRateSToC(PlayInfo.nPond);
            UpdateProgressive(PlayInfo.nPond);
            int StoneuItemLenth = DataParse.GetStructLength<GameDefine_12000100.Game_StoneClearInfo>();
            byte[] StoneBytes = new byte[StoneuItemLenth];
            // Counts how many whole records fit after the header. If uClearNum asks for more, the
            // packet is dropped, 180/56 is sent, and auto play requests another packet.
            int nCount = (data.Length - PlayInfoLength) / StoneuItemLenth;
            if (PlayInfo.uClearNum > nCount)
            {
                Debug.LogError("@数据包错误！");
                listGameData.RemoveAt(0);
                GameManager_12000100.Instance.SendGameData(180, 56);
                if (bAutoGame)
                {
                    GetGameData();
                }
                bGameStatus = false;
                return;
            }
            // listPlayInfo is reused, so it is cleared before this packet's records are filled in.
            // PlayGame gets this list object.
            listPlayInfo.Clear();
            for (int i = 0; i < PlayInfo.uClearNum; ++i)
            {
                System.Array.Copy(data, PlayInfoLength + i * StoneuItemLenth, StoneBytes, 0, StoneuItemLenth);
                GameDefine_12000100.Game_StoneClearInfo StoneClearInfo = DataParse.BytesToStruct<GameDefine_12000100.Game_StoneClearInfo>(StoneBytes);
                listPlayInfo.Add(StoneClearInfo);
            }
            listGameData.RemoveAt(0);
            StartCoroutine(PlayGame(PlayInfo, listPlayInfo));
        }
        else if (bAutoGame)
        {
            // In auto mode with nothing queued, waiting stops while the exit dialog is open.
            if (IsExistEixtDlg())
            {
                return;
            }
            fGetDataTimeOut += Time.deltaTime;
            // After 10 s with no packet, it requests again and shows a slow-network note. Every
            // third timeout first sends 180/56. GetGameData resets the 10 s timer, but nTimeOut
            // keeps counting until a packet arrives.
            if (fGetDataTimeOut > 10.0f)//十秒内没收到数据，重新请求
            {
                if (++nTimeOut > 2) //如果超时从重请求，则告诉服务器处理，服务器该数据包无法解决，会重新发个数据包
                {
                    nTimeOut = 0;
                    GameManager_12000100.Instance.SendGameData(180, 56);
                }
                GetGameData();
                ShowNoteMsg(true, "温馨提示，您的网络有点慢哟!");
                Debug.LogError("get data time out!");
            }
        }
    }
    #endregion

    #region 数据更新
    /// <summary>
    /// 数据缓存
    /// </summary>
    /// <param name="GameData"></param>
    public void UpdateGameData(byte[] GameData)
    {
        // Queues the packet for Update and resets both timeout counters.
        listGameData.Add(GameData);
        fGetDataTimeOut = 0;
        nTimeOut = 0;
    }

    /// <summary>
    /// 领奖信息
    /// </summary>
    /// <param name="mainData"></param>
    public void UpdateRewardInfo(byte[] mainData)
    {
        // Returns board gems to the pool and drops queued packets before leaving the board, so no
        // stale round is played after the reward screen.
        ClearAllGem();//切换界面之前，将墙壁上宝石放入对象池

        if (listGameData.Count > 0)
        {
            Debug.LogError("游戏数据不为零： " + listGameData.Count);
            listGameData.Clear();
        }
        //先接受到数据包在做切换
        RewardConfig = DataParse.BytesToStruct<GameDefine_12000100.RewardInfo>(mainData);

        // Converts the reward values in place with GoldRateSToCArray. A negative reward index is
        // logged and the game restarts without a treasure round.
        CommonManager.GoldRateSToCArray(RewardConfig.iRewardVal);
        if (RewardConfig.iRewardIndex < 0)
        {
            Debug.LogError("###########收到的游戏获奖索引有问题，直接重新开始游戏,iRewardIndex：" + RewardConfig.iRewardIndex);
            RewardConfig.iRewardIndex = 0;
            ReStartGame(!bAutoGame);
            return;
        }

        int nCount = RewardConfig.iRewardVal.Length;
        // With bCanSend 1, it fills the prize labels (missing values show "0"), hides the cards
        // and shows the treasure panel. Auto play starts the reveal right away. Otherwise the
        // start button waits for a press.
        if (RewardConfig.bCanSend == 1)//中奖，进入探宝
        {
            for (int i = 0; i < Label_JBP.Length; i++)//初始化领奖信息
            {
                if (i < nCount)
                {
                    Label_JBP[i].text = RewardConfig.iRewardVal[i].ToString();
                }
                else
                {
                    Label_JBP[i].text = "0";
                }
            }
            for (int i = 0; i < Label_ZJ.Length; i++)//初始化翻牌数字
            {
                Label_ZJ[i].transform.FindChild("Label_ZJ").GetComponent<UILabel>().text = string.Empty;
                Label_ZJ[i].SetActive(false);
            }
            Game_Team.SetActive(false);
            Search_Team.SetActive(true);

            if (bAutoGame)
            {
                UIBtn_StartTreasure.gameObject.SetActive(false);
                StartCoroutine(OnStartTreasure());
            }
            else
            {
                UIBtn_StartTreasure.gameObject.SetActive(true);
                Search_Team.animation.Stop();
            }
        }
        else//No win; Start a general
        {
            // No treasure round: back to the board. The start dialog is reset only when auto play
            // is off.
            ReStartGame(!bAutoGame);
        }

    }
    #endregion

    #region 界面按钮点击回调
    /// <summary>
    /// 离开确认
    /// </summary>
    /// <returns></returns>
    bool IsExistEixtDlg()
    {
        // True only if the exit dialog exists and is active.
        return null == Exit_Group ? false : Exit_Group.activeInHierarchy;
    }
    /// <summary>
    /// 提示余额不足
    /// </summary>
    public void NoteUserMomeyNotEnough()
    {
        // Turns off auto play through the toggle before showing the not-enough-money note.
        if (bAutoGame)
        {
            OnBtnCancelAutoPress();
        }

        ShowNoteMsg(true, TextManager.GetTextByKey("E_ERROR_USER_NOT_ENOUGH_MONEY_2_PLAY"));//余额不足
    }
    /// <summary>
    /// 广播用户中奖信息
    /// </summary>
    /// <param name="bShow"></param>
    /// <param name="str"></param>
    public void ShowOtherUserReward(bool bShow, string str)
    {
        // Shows a fading banner about another player's prize. The fade's finish callback hides it
        // again by calling this method with false.
        Obj_Another.SetActive(bShow);
        if (!bShow)
        {
            return;
        }
        UILabel lab = Obj_Another.GetComponentInChildren<UILabel>();
        if (null != lab)
        {
            lab.text = str;
        }
        TweenAlpha Alpha = Obj_Another.GetComponent<TweenAlpha>();
        Alpha.SetOnFinished(HideOtherUserReward);
        Alpha.ResetToBeginning();
        Alpha.PlayForward();
    }
    /// <summary>
    /// 其它用户寻宝界面
    /// </summary>
    public void HideOtherUserReward()
    {
        ShowOtherUserReward(false, string.Empty);
    }
    /// <summary>
    /// 消息提示
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowNoteMsg(bool bShow, string str)
    {
        // Shows a note that fades and then hides itself through HideNodeMsg.
        Obj_Note.SetActive(bShow);
        if (!bShow)
        {
            return;
        }
        UILabel lab = Obj_Note.GetComponentInChildren<UILabel>();
        if (null != lab)
        {
            lab.text = str;
        }
        TweenAlpha Alpha = Obj_Note.GetComponent<TweenAlpha>();
        Alpha.SetOnFinished(HideNodeMsg);
        Alpha.ResetToBeginning();
        Alpha.PlayForward();
    }
    /// <summary>
    /// 隐藏消息提示
    /// </summary>
    public void HideNodeMsg()
    {
        ShowNoteMsg(false, string.Empty);
    }
    /// <summary>
    /// 开奖信息
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowCongratulate(bool bShow, string str)
    {
        // Shows the own-prize banner with a position tween and the object's animation. The tween's
        // finish hides it. While it is visible, auto play waits 5 s before asking for the next
        // round.
        Obj_Congratulate.SetActive(bShow);
        if (!bShow)
        {
            return;
        }
        TweenPosition Position = Obj_Congratulate.GetComponent<TweenPosition>();
        Position.SetOnFinished(HideCongratulate);
        UILabel lab = Obj_Congratulate.GetComponentInChildren<UILabel>();
        if (null != lab)
        {
            lab.text = str;
        }
        Position.ResetToBeginning();
        Position.PlayForward();
        Obj_Congratulate.animation.Play();
    }
    /// <summary>
    /// 隐藏开奖信息
    /// </summary>
    public void HideCongratulate()
    {
        ShowCongratulate(false, string.Empty);
    }

    /// <summary>
    /// 游戏更新返回数据回调
    /// </summary>
    public void OnUpdateGameData(GameDefine_12000100.GameUpdateInfo GameInfo)
    {
        // Sets bets and balance from the server. Bet labels are redrawn only when a value changed.
        // Assigning nLabel_All also updates the game manager's copy.
        if (nBetDs != GameInfo.uCurSelBeiLv || nBetZS != GameInfo.uCurSelNum)
        {
            nBetDs = (int)GameInfo.uCurSelBeiLv;
            nBetZS = (int)GameInfo.uCurSelNum;
            UpdateBetZS();
            UpdateBetDS();
        }
        nLabel_All = (long)GameInfo.uUserMoney;
        nLabel_New = (int)GameInfo.uGameCurWinPoint;
        Label_All.text = nLabel_All.ToString();
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    public void OnGameEnd()
    {
        // Cancels any pending Invoke of this method, such as the 12 s one from ReStartGame, so one
        // end of game is not handled twice.
        CancelInvoke("OnGameEnd");//确保游戏清理完后，将不会再清理

        // Still on the treasure panel: restart the board first, and the start dialog is then shown
        // below.
        if (Search_Team.activeInHierarchy)
        {
            ReStartGame(!bAutoGame);
        }

        #region 处理是否显示开始界面
        ShowGameStartDlg();//is Show GameStart
        #endregion

        if (bAutoGame)
        {
            // Auto play moves to the next round after 2 s.
            Invoke("OnStartGroupConfirmPress", 2.0f);//2秒后进行下一组
        }

    }
    /// <summary>
    /// 探宝按钮占位，当处于自动游戏时，先点击探宝按钮
    /// </summary>
    public void OnStartGroupConfirmPress()
    {
        // Confirms the start dialog if it is open, then requests data. GetGameData sends only when
        // nothing is queued.
        if (null != Start_Group && Start_Group.activeInHierarchy == true)
        {
            Start_Group.GetComponentInParent<UIGameStart>().OnBtnGameConfirmPress();
        }
        GetGameData();
    }

    /// <summary>
    /// 获取是否为自动游戏
    /// </summary>
    /// <returns></returns>
    public bool IsAutoGame
    {
        get { return bAutoGame; }
    }
    /// <summary>
    /// 重新开始游戏
    /// </summary>
    public void ReStartGame(bool bSet)
    {
        // Order matters: ResetData sets level 1 and clears the busy flag, then UpdateGameLevel
        // redraws the walls for it, and only then are the panels switched and the start dialog
        // shown.
        ResetData();
        #region 更新墙壁等级
        UpdateGameLevel();
        #endregion
        #region  探宝界面设置
        Search_Team.animation.Stop();
        Search_Team.SetActive(false);
        Game_Team.SetActive(true);
        #endregion

        #region 召唤开始界面
        ShowGameStartDlg(bSet);//是否重置
        #endregion
        // In auto mode, OnGameEnd is forced after 12 s so the round is closed even if the server's
        // end signal never comes.
        if (bAutoGame)
        {
            //清理本地游戏：当游戏关闭后，本地不再接收数据,12秒后，强制回收本局游戏
            Invoke("OnGameEnd", 12.0f);//本来服务器收到游戏结束时更新公共金额，但偶尔不准，因此将播放时间再次缩短
        }
    }

    /// <summary>
    /// 根据当前闯关数据更新更新墙体数据
    /// </summary>
    public void UpdateGameLevel()
    {
        // Resets the wall effect offsets, empties the board, sets the wall visibility for
        // iCurGameLevel and changes the level badge.
        Well_Clear_Time = 0;
        ClearGemObj(iCurGameLevel);
        string SpriteName = "UI_Game_Mission_" + iCurGameLevel.ToString();
        UISprite_Mission.spriteName = SpriteName;
    }

    /// <summary>
    /// 转换获取宝石类型
    /// </summary>
    /// <param name="nServerType"></param>
    /// <param name="nGameLevel"></param>
    /// <returns></returns>
    public int GetGemType(int nServerType, int nGameLevel)
    {
        // Raw types 6 and up map to 16. Lower types add 5 per level, so level 2 type 3 gives 8 and
        // level 3 type 5 gives 15.
        if (nServerType >= 6)
        {
            return 16;
        }
        return nServerType + (nGameLevel - 1) * 5;
    }

    public void GetGameData()
    {
        // Sends the data request 180/54 only when nothing is queued, and resets the 10 s timeout
        // in that case.
        if (listGameData.Count <= 0)
        {
            fGetDataTimeOut = 0;
            GameManager_12000100.Instance.SendGameData(180, 54);
        }
    }
    /// <summary>
    /// 退出确认窗口关闭
    /// </summary>
    public void OnExit_GroupClose()
    {
        // Closing the exit dialog resumes auto play, which stopped requesting while the dialog was
        // open.
        if (bAutoGame)
        {
            GetGameData();
        }
    }
    /// <summary>
    /// 更新当前分数
    /// </summary>
    /// <param name="nMoney"></param>
    public void UpdateUserMoney(int nMoney)
    {
        // Used with a negative value for the bet and a positive one for winnings. The total can go
        // negative, but the session win is floored at zero.
        nLabel_All += nMoney;
        Label_All.text = nLabel_All.ToString();

        nLabel_New += nMoney;
        nLabel_New = nLabel_New < 0 ? 0 : nLabel_New;
        Label_New.text = nLabel_New.ToString();

    }
    /// <summary>
    /// 更新单局总和分数
    /// </summary>
    /// <param name="nCurAddScore"></param>
    public void UpdateCurGameSore(int nCurAddScore, bool bShow)
    {
        // Shows or hides the round total label with the given value.
        Label_Score.text = nCurAddScore.ToString();
        Label_Score.gameObject.SetActive(bShow);
    }
    /// <summary>
    /// 清理所有
    /// </summary>
    public void ClearAllGem()
    {
        // Returns every non-null board cell, staging row 6 included, to the pool after resetting
        // its GemManager, and clears the cell.
        for (int i = 0; i < Obj_GemArray.GetLength(0); i++)
        {
            for (int j = 0; j < Obj_GemArray.GetLength(1); j++)
            {
                if (null != Obj_GemArray[i, j])
                {
                    Obj_GemArray[i, j].GetComponent<GemManager>().ResetStatus();
                    listGem.Add(Obj_GemArray[i, j]);
                    Obj_GemArray[i, j] = null;
                }
            }
        }
    }
    /// <summary>
    /// 判断区域是否有宝石
    /// </summary>
    /// <returns></returns>
    public bool IsExistGem()
    {
        // True if any cell, staging row included, holds a gem.
        bool IsExist = false;
        for (int i = 0; i < Obj_GemArray.GetLength(0); i++)
        {
            for (int j = 0; j < Obj_GemArray.GetLength(1); j++)
            {
                if (null != Obj_GemArray[i, j])
                {
                    IsExist = true;
                    break;
                }
            }
        }
        return IsExist;
    }


    /// <summary>
    /// 给宝石添加作用力，添加物理效果
    /// </summary>
    public void GemAddForce()
    {
        // Puts each gem's depth above the bottom wall so it draws in front, then calls
        // UpdateForceEx on its GemManager. PlayGame waits 1.2 s after this before pooling the
        // gems.
        for (int i = 0; i < Obj_GemArray.GetLength(0); i++)
        {
            for (int j = 0; j < Obj_GemArray.GetLength(1); j++)
            {
                if (null != Obj_GemArray[i, j])
                {
                    if (Obj_GemArray[i, j].GetComponent<UISprite>().depth < UISprite_Well_Bottom.depth)
                    {
                        Obj_GemArray[i, j].GetComponent<UISprite>().depth = UISprite_Well_Bottom.depth + 100;
                    }
                    Obj_GemArray[i, j].GetComponent<GemManager>().UpdateForceEx();
                }
            }
        }
    }

    /// <summary>
    /// 当前连消宝石分数
    /// </summary>
    /// <param name="nClearNum"></param>
    /// <param name="nGemType"></param>
    /// <param name="nGameLevel"></param>
    /// <returns></returns>
    public int GetClearGemSocre(int nClearNum, int nGemType, int nGameLevel)
    {
        // Score row: the clear size is capped at 13 + level, and the row is (level − 1) × 11 +
        // size − (level + 3). Level 1 clearing 4 gives row 0, and 20 capped to 14 gives row 10.
        // Level 3 clearing 6 gives row 22. The column is the raw gem type minus one.
        int nCusorNum = nClearNum > (13 + nGameLevel) ? (13 + nGameLevel) : nClearNum;
        int nIndex = (nGameLevel - 1) * 11 + nCusorNum - (nGameLevel + 3);
        int nTableint = nGemType - 1;
        return ScoreTabel[nIndex, nTableint];
    }
    #endregion

    #region 游戏
    #region 核心游戏玩法
    /// <summary>
    /// Replays one server packet. It takes the bet, sets the level, fills the board from
    /// PlayInfo.bStone, then for each clear record removes the gems, scores them, shows messages
    /// and boxes, and refills the board. At the end it pays the total, sends 180/56 and, in auto
    /// mode, clears the board and requests the next packet.
    /// </summary>
    public IEnumerator PlayGame(GameDefine_12000100.Game_PlayInfo PlayInfo, List<GameDefine_12000100.Game_StoneClearInfo> listClear)
    {
        // The full bet is taken at the start of the round. Winnings are added only at the end.
        UpdateUserMoney(-nBetDs * nBetZS);
        int nCurAddScore = 0;
        #region 切换墙面
        // Level codes of 20 and up map to 1–3 (20 → 1, 22 → 3). Values above 3 or below 0 keep the
        // current level, and a change redraws the walls.
        int nGameLevel = PlayInfo.iGameGuan;
        if (nGameLevel >= 20)
        {
            nGameLevel -= 19;
        }
        if (nGameLevel < 0 || nGameLevel > 3)
        {
            nGameLevel = iCurGameLevel;
        }
        if (iCurGameLevel != nGameLevel)
        {
            iCurGameLevel = nGameLevel;
            UpdateGameLevel();
        }
        #endregion
        // Returns last round's gems to the pool before filling.
        ClearAllGem();
        #region 宝石生成
        GetGemArrayRange(ref Range, nGameLevel);
        // Number of columns minus one, so nColBegin + i covers the whole range.
        int nGemIndex = Range.nColEnd - Range.nColBegin;
        // Fills rows from nRowBegin to nRowEnd and then, as the extra pass, staging row 6. Columns
        // are taken in random order so the gems drop in a shuffled pattern.
        for (int k = Range.nRowBegin; k <= Range.nRowEnd + 1; k++)
        {
            for (int i = 0; i <= nGemIndex; i++)
            {
                // ListIndex is empty here because the loop below drains it on every pass.
                ListIndex.Insert(i, Range.nColBegin + i);
            }
            while (ListIndex.Count > 0)
            {
                int nIndex = UnityEngine.Random.Range(0, ListIndex.Count);
                int nClearIndex = ListIndex[nIndex];

                #region Add New Object
                // The extra pass fills row 6 without a delay. Every gem falls from spawn row 7.
                if (k == (Range.nRowEnd + 1))//6
                {
                    Obj_GemArray[6, nClearIndex] = GetNewGem(ref PlayInfo.bStone, nClearIndex - Range.nColBegin, nGameLevel);
                    Obj_GemArray[6, nClearIndex].GetComponent<GemManager>().UpdateObjPos(Vec_Position[7, nClearIndex], Vec_Position[6, nClearIndex]);
                }
                else
                {
                    Obj_GemArray[k, nClearIndex] = GetNewGem(ref PlayInfo.bStone, nClearIndex - Range.nColBegin, nGameLevel);
                    Obj_GemArray[k, nClearIndex].GetComponent<GemManager>().UpdateObjPos(Vec_Position[7, nClearIndex], Vec_Position[k, nClearIndex]);
                    // A 0.05 s pause between playing-area gems makes them drop one at a time.
                    yield return new WaitForSeconds(0.05f);
                }
                #endregion
                ListIndex.RemoveAt(nIndex);
            }
        }
        // Lets the last gems land before clearing starts.
        yield return new WaitForSeconds(0.4f);
        #endregion

        for (int i = 0; i < listClear.Count; i++)
        {
            #region 清理区域对象
            // A record with one gem of raw type 6 is the special piece: it removes just that cell,
            // plays an explosion and breaks one step of the wall.
            bool bBoom = false;
            if (listClear[i].bClearNum == 1)
            {
                if (listClear[i].bStoneType == 6)//當消7個宝石時使用炸彈
                {
                    bBoom = true;
                    Vector2 vPosition = Vector2.zero;
                    // Turns the server index into [row, column]. A cell that is already empty is
                    // skipped, but the explosion still plays at its position.
                    GetArrayPosition(listClear[i].bClearIndex[0], ref vPosition, nGameLevel);
                    if (null != Obj_GemArray[(int)vPosition.y, (int)vPosition.x])
                    {
                        Obj_GemArray[(int)vPosition.y, (int)vPosition.x].GetComponent<GemManager>().ResetStatus();
                        listGem.Add(Obj_GemArray[(int)vPosition.y, (int)vPosition.x]);
                        Obj_GemArray[(int)vPosition.y, (int)vPosition.x] = null;
                    }
                    GetBoomObj(Vec_Position[(int)vPosition.y, (int)vPosition.x]);
                    PlayGameSound(pathAudios[0]);
                    #region 墙面效果
                    // The wall effect is placed using the current Well_Clear_Time, and ClearWell
                    // then shrinks the wall sprite by one step.
                    GetWellObj(nGameLevel);
                    ClearWell(nGameLevel, 1);
                    #endregion
                }
            }
            // Normal groups remove every listed cell with an explosion and sound each, then score.
            if (!bBoom)
            {
                for (int j = 0; j < listClear[i].bClearNum; j++)
                {
                    Vector2 vPosition = Vector2.zero;
                    GetArrayPosition(listClear[i].bClearIndex[j], ref vPosition, nGameLevel);
                    if (null != Obj_GemArray[(int)vPosition.y, (int)vPosition.x])
                    {
                        Obj_GemArray[(int)vPosition.y, (int)vPosition.x].GetComponent<GemManager>().ResetStatus();
                        listGem.Add(Obj_GemArray[(int)vPosition.y, (int)vPosition.x]);
                        Obj_GemArray[(int)vPosition.y, (int)vPosition.x] = null;
                    }
                    #region 爆炸效果
                    GetBoomObj(Vec_Position[(int)vPosition.y, (int)vPosition.x]);
                    PlayGameSound(pathAudios[0]);
                    #endregion
                }
                #endregion
                #region 填充宝石
                int nType = GetGemType(listClear[i].bStoneType, nGameLevel);

                if (nType < 0 && nType > 15)
                {
                    Debug.LogError("nType: " + nType + " StoneType: " + listClear[i].bStoneType + " GameLevel: " + nGameLevel);
                    nType = 1;
                }
                #region 分数计算
                // The table uses the raw type 1–5. Worked example: table value 10, bet 100 per
                // line, 3 lines gives a box text of 10 × 100 / 10 = 100 and a group score of 300.
                int nCurScore = GetClearGemSocre(listClear[i].bClearNum, listClear[i].bStoneType, nGameLevel);
                string strScore = (nCurScore * nBetDs / 10).ToString();
                int nScore = nCurScore * nBetDs * nBetZS / 10;
                nCurAddScore += nScore;
                #endregion

                #region 获取中奖宝石信息
                // Looks up the mapped type to get the gem name for the message and the prefix for
                // the box sprite.
                GameDefine_12000100.GemInfo GemData = mapGemInfo[nType];
                #region 发送系统消息
                string strSystem = "恭喜您连续获得" + listClear[i].bClearNum + "颗" + GemData.strGemName
                    + "，中了[b][ff00ff]" + nScore + "[/b][-]点数。";
                CreateSystemObj(strSystem);
                #endregion
                #region 制作中奖分数框
                string SpriteName = GemData.strGemPrefix + "01";
                string strNum = "*" + listClear[i].bClearNum + "获得";
                #region 若是多押
                // One score box per bet line, all with the same per-line score.
                for (int k = 0; k < nBetZS; k++)
                {
                    UIUserScore Score = GetUserScoreObj(SpriteName, strNum, strScore);
                    listNewScore.Add(Score);
                }
                #endregion
                #endregion
                #region 更新所有中奖分数位置
                // Adds this group's boxes to the list and then clears the temporary list for the
                // next group.
                UpdateUserScorePos(listNewScore);
                #endregion
                listNewScore.Clear();
                #endregion
                #endregion
            }
            // Lets the explosions finish before refilling.
            yield return new WaitForSeconds(1.1f);
            #region 当下一组数据和当前数据一样，则跳过刷新下一步，避免一次性消除两组宝石产生效果不一致
            if ((i + 1) < listClear.Count)
            {
                // Two records with the same bIndex are cleared one after the other, with no refill
                // between them.
                if (listClear[i].bIndex == listClear[i + 1].bIndex)
                {
                    continue;
                }
            }
            #endregion
            // Refills rows from the bottom of the range up. An empty cell takes the nearest gem
            // from a higher row in the range. If there is none, it takes the staging gem above
            // that column, and a new staging gem is made.
            for (int k = Range.nRowBegin; k <= Range.nRowEnd + 1; k++)
            {
                #region 第一行直接更新数据，其它宝石上移（如果当前空缺宝石上空空缺，交换两位置），上移后同步更新第一行
                // The last pass refills staging cells left empty. Those gems are placed directly,
                // without a fall.
                if (k == (Range.nRowEnd + 1))//6
                {
                    for (int j = Range.nColBegin; j <= Range.nColEnd; j++)
                    {
                        if (null == Obj_GemArray[6, j])
                        {
                            Obj_GemArray[6, j] = GetNewGem(ref PlayInfo.bStone, j - Range.nColBegin, nGameLevel);
                            Obj_GemArray[6, j].GetComponent<GemManager>().UpdateObjPos(Vec_Position[6, j], Vec_Position[6, j], false);
                        }
                    }
                }
                else
                {
                    // Shuffles the columns again for this row.
                    ListIndex.Clear();
                    nGemIndex = Range.nColEnd - Range.nColBegin;
                    for (int j = 0; j <= nGemIndex; j++)
                    {
                        ListIndex.Insert(j, Range.nColBegin + j);
                    }
                    while (ListIndex.Count > 0)
                    {
                        int nIndex = UnityEngine.Random.Range(0, ListIndex.Count);
                        int nUpdate = ListIndex[nIndex];
                        if (null == Obj_GemArray[k, nUpdate])
                        {
                            // Scans the higher rows of the range for the first gem in this column
                            // and moves it down into the empty cell.
                            for (int n = k + 1; n <= Range.nRowEnd; n++)
                            {
                                if (null != Obj_GemArray[n, nUpdate])
                                {
                                    Obj_GemArray[k, nUpdate] = Obj_GemArray[n, nUpdate];
                                    Obj_GemArray[n, nUpdate] = null;
                                    Obj_GemArray[k, nUpdate].GetComponent<GemManager>().UpdateObjPos(Vec_Position[n, nUpdate], Vec_Position[k, nUpdate]);
                                    yield return new WaitForSeconds(0.02f);
                                    break;
                                }
                            }
                            // No gem above: the staging gem (created first if missing) falls from
                            // spawn row 7, then a fresh staging gem from bStone takes its place.
                            if (null == Obj_GemArray[k, nUpdate])
                            {

                                if (null == Obj_GemArray[6, nUpdate])
                                {
                                    Obj_GemArray[6, nUpdate] = GetNewGem(ref PlayInfo.bStone, nUpdate - Range.nColBegin, nGameLevel);
                                    Obj_GemArray[6, nUpdate].GetComponent<GemManager>().UpdateObjPos(Vec_Position[7, nUpdate], Vec_Position[7, nUpdate], false);
                                }
                                Obj_GemArray[k, nUpdate] = Obj_GemArray[6, nUpdate];
                                Obj_GemArray[k, nUpdate].GetComponent<GemManager>().UpdateObjPos(Vec_Position[7, nUpdate], Vec_Position[k, nUpdate]);
                                Obj_GemArray[6, nUpdate] = null;
                                yield return new WaitForSeconds(0.02f);
                                //生成新宝石位置


                                Obj_GemArray[6, nUpdate] = GetNewGem(ref PlayInfo.bStone, nUpdate - Range.nColBegin, nGameLevel);
                                Obj_GemArray[6, nUpdate].GetComponent<GemManager>().UpdateObjPos(Vec_Position[6, nUpdate], Vec_Position[6, nUpdate], false);
                            }
                        }
                        ListIndex.RemoveAt(nIndex);
                    }
                }
                #endregion
            }
            // Pause before the next clear record.
            yield return new WaitForSeconds(0.5f);
        }

        // Shows the round total and adds it to the balance.
        UpdateCurGameSore(nCurAddScore, true);
        UpdateUserMoney(nCurAddScore);
        //退出对话框更新分数
        if (IsExistEixtDlg())
        {
            #region 更新退出对话框
            // Keeps an open exit dialog's figures in step with the new totals.
            Exit_Group.GetComponent<UIExit_Group>().Init(nLabel_All, nLabel_New);
            #endregion
        }

        //通知服务端游戏结束
        GameManager_12000100.Instance.SendGameData(180, 56);
        // Auto play clears the board itself: the gems are pushed, the boxes leave, and after 1.2 s
        // the gems go back to the pool. The next request waits while the prize banner or the exit
        // dialog is showing.
        if (bAutoGame)
        {
            #region 刷新墙面一次性将墙面砸下
            yield return new WaitForSeconds(0.8f);
            GemAddForce();
            ClearUserScore();
            #endregion
            UpdateCurGameSore(0, false);
            bool bEixst = IsExistGem();
            if (bEixst)
            {
                PlayGameSound(pathAudios[1]);
                yield return new WaitForSeconds(1.2f);
                ClearAllGem();
            }
            if (Obj_Congratulate.activeInHierarchy)
            {
                yield return new WaitForSeconds(5.0f);
            }
            if (!IsExistEixtDlg())
            {
                GetGameData();
            }
        }
        // Clears the busy flag last, so Update cannot start the next packet until the whole
        // coroutine has finished.
        bGameStatus = false;
    }


    /// <summary>
    /// Manual and first auto step for a new round: clears the board with the same push, boxes and
    /// sound as auto play, requests data after 1.2 s and clears the busy flag. Callers set
    /// bGameStatus before starting it.
    /// </summary>
    public IEnumerator OnBtnGameConfirmPress2()
    {
        // Read before GemAddForce so the sound and the pooling happen only if there were gems.
        bool bEixst = IsExistGem();
        GemAddForce();
        UpdateCurGameSore(0, false);
        ClearUserScore();

        if (bEixst)
        {
            PlayGameSound(pathAudios[1]);
        }

        yield return new WaitForSeconds(1.2f);
        if (bEixst)
        {
            ClearAllGem();
        }
        GetGameData();
        bGameStatus = false;
    }
    #endregion

    #region 声音
    IEnumerator _preLoadAudio()
    {
        // Loads all five sound bundles from pathAudios and yields one frame after each.
        for (int i = 0; i <= 4; i++)
        {
            AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(12000100u, true, "/" + pathAudios[i] + ".u3d"));
            dicAudioSrc[pathAudios[i]] = assetBundle;
            yield return null;
        }
    }
    #endregion
    #endregion

    #region 网络数据
    /// <summary>
    /// 游戏场景数据
    /// </summary>
    public void GameStation(GameDefine_12000100.GameStation_2 GameStart)
    {
        // Applies the full game state from the server: bets, level, wall damage, prize pool,
        // balances and the instruction text, then shows the start dialog.
        iRoomBase = GameStart.iRoomBase;
        if (iRoomBase <= 0)
        {
            iRoomBase = 100;
        }

        nBetDs = (int)GameStart.uCurSelBeiLv;
        nBetZS = (int)GameStart.uCurSelNum;
        UpdateBetZS();
        UpdateBetDS();
        iCurGameLevel = (int)GameStart.uGameGuan;
        // Same level mapping as PlayGame: codes 20 and up have 19 subtracted.
        if (iCurGameLevel >= 20)
        {
            iCurGameLevel -= 19;
        }
        if (iCurGameLevel == 1)
        {
            UISprite_Well_Left.gameObject.SetActive(true);
            UISprite_Well_Right.gameObject.SetActive(true);
            UISprite_Well_Bottom.gameObject.SetActive(true);
        }
        else if (iCurGameLevel == 2)
        {
            UISprite_Well_Right.gameObject.SetActive(false);
            UISprite_Well_Left.gameObject.SetActive(true);
            UISprite_Well_Bottom.gameObject.SetActive(true);
        }
        else if (iCurGameLevel == 3)
        {
            UISprite_Well_Right.gameObject.SetActive(false);
            UISprite_Well_Left.gameObject.SetActive(false);
            UISprite_Well_Bottom.gameObject.SetActive(true);
        }
        #region 墙面外观建设
        // Rebuilds the wall damage: Well_Clear_Time takes the server count, and the full wall size
        // is restored before ClearWell cuts it by that many steps. For example, 3 steps take 120
        // off a level-1 wall.
        Well_Clear_Time = (int)GameStart.uCurZuanCount;
        string SpriteName = "UI_Game_Mission_" + iCurGameLevel.ToString();
        UISprite_Mission.spriteName = SpriteName;

        UISprite_Well_Left.height = Well_Left_height;
        UISprite_Well_Right.height = Well_Right_height;
        UISprite_Well_Bottom.width = Well_Bottom_width;
        ClearWell(iCurGameLevel, (int)GameStart.uCurZuanCount);
        #endregion
        UpdateProgressive((long)GameStart.uGameRewardCount);//更新机遇奖
        nLabel_All = GameStart.iUserMoney;
        Label_All.text = nLabel_All.ToString();
        nLabel_New = (int)GameStart.uGameCurWinPoint;
        Label_New.text = nLabel_New.ToString();
        #region 设置说明值
        if (null != Lable_Instruction)
        {
            string strText = Lable_Instruction.text;
            // Puts the room base and the minimum money from the server into the instruction text
            // by replacing the fixed values written in it.
            strText = strText.Replace("10点", iRoomBase.ToString() + "点");
            Lable_Instruction.text = strText.Replace(">=10000", ">=" + GameStart.uDuoBaoMinMony.ToString());
        }
        #endregion
        PoPo.SetActive(false);
        #region 游戏开始界面
        ShowGameStartDlg();//is Show GameStart
        #endregion        
    }
    /// <summary>
    /// 广播消息，有人获大奖了
    /// </summary>
    public void NoteUserRewardInfo(GameDefine_12000100.MSG_LHDB_NoteUserReward stReward, string strNickName, int iUserID)
    {
        // The name arrives as a fixed char array, so trailing NUL padding and spaces are trimmed.
        string  strUserName =new string(stReward.szName);
        strUserName = strUserName.Trim('\0').Trim();
        string strText = "恭喜[FF00FF]" + strUserName + "[-],获得[b][FF00FF]" + stReward.uRewardPoint + "[/b][-]点数大奖！";
        CreateSystemObj(strText);
        Debug.LogError(strText);
        // If the winner is this user, the prize is added to the balance and the banner and sound
        // play. Otherwise a plain-text banner shows. The prize pool is updated in both cases.
        if (iUserID == stReward.uUserID)//恭喜自己
        {
            nLabel_All += ((long)stReward.uRewardPoint);
            Label_All.text = nLabel_All.ToString();
            ShowCongratulate(true, stReward.uRewardPoint.ToString());
            PlayGameSound(pathAudios[2]);
        }
        else
        {
            strText = "恭喜" + strUserName + "获得" + stReward.uRewardPoint + "点数大奖！";
            ShowOtherUserReward(true, strText);
        }
        //更新机遇奖
        UpdateProgressive((long)stReward.uLuckRewardCount);
    }
    /// <summary>
    /// 更新机遇奖
    /// </summary>
    /// <param name="iProgressive"></param>
    public void UpdateProgressive(long iProgressive)
    {
        // Shows the pool value as a plain number.
        Label_Cumulative.text = iProgressive.ToString();
    }
    /// <summary>
    /// 更新当前投注数
    /// </summary>
    public void UpdateBetZS()
    {
        for (int i = 0; i < UISprite_Bet.Length; i++)
        {
            // Lights the first nBetZS line sprites.
            UISprite_Bet[i].spriteName = i < nBetZS ? "UI_Game_Bit_1" : "UI_Game_Bit_0";
        }
        Label_ZS.text = nBetZS.ToString();     
    }

    /// <summary>
    /// 更新当前底分
    /// </summary>
    public void UpdateBetDS()
    {

        // Lines beyond nBetZS show "0". The slider is set to nBetDs / (20 × room base), so a base
        // of 100 and a bet of 500 give 0.25.
        for (int i = 0; i < Label_Bet.Length; i++)
        {
            Label_Bet[i].text = i < nBetZS ? nBetDs.ToString() : "0";
        }

        Label_DS.text = nBetDs.ToString();
        Slider_DS.value = (float)nBetDs / (float)((iRoomBase * 20));

    }
    /// <summary>
    /// 播放探宝随机音效
    /// </summary>
    public IEnumerator PlayUserWinReward(int RewardType)
    {
        #region 播放翻牌特效
        // Builds the reveal clip name: type 3 adds a random "a" or "b", and types 2 and 4 add "a",
        // "b" or "c". So type 2 with random 1 gives "Zhongjiang_02b".
        string animationName = "Zhongjiang_0" + RewardType.ToString();
        if (RewardType == 3)
        {
            char data = 'a';
            int nRandom = UnityEngine.Random.Range(0, 2);
            data += (char)nRandom;
            animationName += data.ToString();
        }
        else if (RewardType == 2 || RewardType == 4)
        {
            char data = 'a';
            int nRandom = (ushort)UnityEngine.Random.Range(0, 3);
            data += (char)nRandom;
            animationName += data.ToString();
        }
        Search_Team.animation.Play(animationName);
        // Plays the reveal sound one second before the length of animation.clip runs out, or at
        // its end if it is shorter than a second.
        if (Search_Team.animation.clip.length > 1.0f)
        {
            yield return new WaitForSeconds(Search_Team.animation.clip.length - 1.0f);
            PlayGameSound(pathAudios[3]);
            yield return new WaitForSeconds(1.0f);
        }
        else
        {
            yield return new WaitForSeconds(Search_Team.animation.clip.length);
            PlayGameSound(pathAudios[3]);
        }
        #endregion
    }
    /// <summary>
    /// 无奖时，自动游戏状态下自动重新开始
    /// </summary>
    public void AutoRestartGame()
    {
        // Sends 180/58 and, if the treasure panel and result dialog exist, presses continue on the
        // dialog.
        GameManager_12000100.Instance.SendGameData(180, 58);
        if (Search_Team.activeInHierarchy && null != Total_Group)
        {
            Total_Group.GetComponent<UITotal_Group>().OnBtnContinuePress();
        }
    }

    /// <summary>
    /// 开始探宝过程
    /// </summary>
    private IEnumerator OnStartTreasure()
    {
        // Hides the start button, so a second press cannot start another reveal while this one
        // runs.
        UIBtn_StartTreasure.gameObject.SetActive(false);
        #region 中奖和显示翻牌
        int iRewardIndex = RewardConfig.iRewardIndex;
        // An out-of-range prize index is logged and replaced by 0. The reveal type is the index
        // plus one.
        if (iRewardIndex < 0 || iRewardIndex >= Label_ZJ.Length)
        {
            Debug.LogError("#####iRewardIndex: " + iRewardIndex);
            iRewardIndex = 0;
        }
        yield return StartCoroutine(PlayUserWinReward(iRewardIndex + 1));
        GameObject Obj_reward = Label_ZJ[iRewardIndex];
        Obj_reward.gameObject.SetActive(true);
        // Reads the prize for that index from RewardConfig, already converted in UpdateRewardInfo.
        int iRewardVal = RewardConfig.iRewardVal[iRewardIndex];
        #region 向系统消息发送消息
        string strSystem = "恭喜您在探宝中，获得[b][ff00ff]" + iRewardVal + "[/b][-]点数。";
        CreateSystemObj(strSystem);
        #endregion
        GameObject reward = Obj_reward.transform.FindChild("Label_ZJ").gameObject;
        reward.GetComponent<UILabel>().text = "中奖" + iRewardVal;
        TweenAlpha Obj_reward_Alpha = reward.GetComponent<TweenAlpha>();
        Obj_reward_Alpha.enabled = true;
        Obj_reward_Alpha.ResetToBeginning();
        Obj_reward_Alpha.PlayForward();
        TweenPosition Obj_reward_Position = reward.GetComponent<TweenPosition>();
        Obj_reward_Position.enabled = true;
        Obj_reward_Position.ResetToBeginning();
        Obj_reward_Position.PlayForward();

        GameObject Light1 = Obj_reward.transform.FindChild("Light1").gameObject;
        TweenAlpha Obj_Light1_Alpha = Light1.GetComponent<TweenAlpha>();
        Obj_Light1_Alpha.enabled = true;
        Obj_Light1_Alpha.ResetToBeginning();
        Obj_Light1_Alpha.PlayForward();

        GameObject Light2 = Obj_reward.transform.FindChild("Light2").gameObject;
        TweenAlpha Obj_Light2_Alpha = Light1.GetComponent<TweenAlpha>();
        Obj_Light2_Alpha.enabled = true;
        Obj_Light2_Alpha.ResetToBeginning();
        Obj_Light2_Alpha.PlayForward();

        // Adds the prize to the balance directly, then opens the result dialog with the new total.
        nLabel_All += iRewardVal;
        Label_All.text = nLabel_All.ToString();

        #region 数据结算界面
        ShowTotalGroupDlg(nLabel_All, iRewardVal);
        #endregion
        #endregion

        // Auto play continues after 2 s through AutoRestartGame. Otherwise 180/58 is sent now and
        // the dialog waits for the player.
        if (bAutoGame)
        {
            Invoke("AutoRestartGame", 2.0f);
        }
        else
        {
            GameManager_12000100.Instance.SendGameData(180, 58);
        }
    }
    /// <summary>
    /// 设置游戏信息
    /// </summary>
    private void SendSetGameDataInfo()
    {
        // Sends the bet as 180/52, converting the per-line bet back to the server unit with
        // GoldRateCToS.
        GameDefine_12000100.SetGameDataInfo  SetGameDataInfo= new GameDefine_12000100.SetGameDataInfo ();
        SetGameDataInfo.GamePoint=CommonManager.GoldRateCToS(nBetDs);
        SetGameDataInfo.GameNum=nBetZS;
        GameManager_12000100.Instance.SendGameData(SetGameDataInfo, 180, 52);
    }

    /// <summary>
    /// 退出游戏有两种动作，返回大厅或结束游戏
    /// </summary>
    /// <param name="chGameState"></param>
    public void SendExitGameMsg(byte chGameState)
    {
        // Sends the exit state as 180/59, keeps it in mExitGameState and calls QuitGame after 5 s.
        GameDefine_12000100.KeepStateExit  KeepStateExit= new GameDefine_12000100.KeepStateExit ();
        KeepStateExit.bState=chGameState;
        mExitGameState=chGameState;
        GameManager_12000100.Instance.SendGameData(KeepStateExit, 180, 59);
        Invoke("QuitGame", 5f);
    }
    /// <summary>
    /// Sends the stored exit state again, then lets the game manager quit.
    /// </summary>
    public void QuitGame()
    {
        GameDefine_12000100.KeepStateExit KeepStateExit = new GameDefine_12000100.KeepStateExit();
        KeepStateExit.bState = mExitGameState;
        GameManager_12000100.Instance.SendGameData(KeepStateExit, 180, 59);
        m_GameManager.QuitGame();
    }
    #endregion

    #region 游戏界面与功能
    #region 界面显示

    /// <summary>
    /// 游戏开始压分对话界面
    /// </summary>
    public void ShowGameStartDlg(bool bReSet = true)
    {
        #region 销毁其它在显示的界面
        // Only one dialog is kept: any other current dialog is destroyed first.
        if (Start_Group != CurrentShowObj && null != CurrentShowObj)
        {

            DestroyObject(CurrentShowObj);
        }
        #endregion
        #region 加载对应界面
        // Creates the start dialog once. It depends on the load callback having run, because the
        // lines after it use Start_Group at once.
        if (null == Start_Group)
        {
            CommonManager.CreateAssetsFromAssetsBundleImmediate(true, "/Prefab/Game/Start_Group.u3d", delegate(GameObject go)
            {
                go.transform.parent = SecondPanel.transform;
                go.transform.position = Vector3.zero;
                go.transform.localScale = Vector3.one;
                Start_Group = go;
                CurrentShowObj = Start_Group;
            });
            
        }
        #endregion
        #region 显示界面
        // Passes the balance, room base and reset choice to the dialog before showing it.
        Start_Group.GetComponent<UIGameStart>().Init(nLabel_All, iRoomBase, bReSet);
        Start_Group.SetActive(true);
        #endregion
    }

    /// <summary>
    /// 游戏退出提示窗口
    /// </summary>
    public void ShowExitGameDlg()
    {
        #region 销毁其它在显示的界面
        if (Exit_Group != CurrentShowObj && null != CurrentShowObj)
        {

            DestroyObject(CurrentShowObj);
        }
        #endregion
        #region 加载对应界面
        // Loads the exit dialog only if none exists. Input raycasts are blocked until the callback
        // has set it up and shown it.
        if (null == Exit_Group)
        {
            UICamera.ignoreRaycast = true;
            CreateAssetBundleAsync(true, "/Prefab/Game/Exit_Group.u3d", (AssetBundle ab) =>
            {
                Exit_Group = GameObject.Instantiate(ab.mainAsset) as GameObject;
                Exit_Group.transform.parent = SecondPanel.transform;
                Exit_Group.transform.position = Vector3.zero;
                Exit_Group.transform.localScale = Vector3.one;
                // Unloads the bundle but keeps the instantiated objects.
                ab.Unload(false);
                Exit_Group.GetComponent<UIExit_Group>().Init(nLabel_All, nLabel_New);
                Exit_Group.SetActive(true);
                CurrentShowObj = Exit_Group;
                UICamera.ignoreRaycast = false;
            });
            #endregion
        }
    }
    /// <summary>
    /// Unpacks a bundle from the current room's package and loads it in a coroutine, then passes it
    /// to ac. Raycasts are blocked during the load. If unpacking gives no bytes, the block is
    /// lifted and nothing is loaded.
    /// </summary>
    public void CreateAssetBundleAsync(bool isCommon, string relativePath, Action<AssetBundle> ac = null)
    {
        byte[] st = CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, isCommon, relativePath);
        UICamera.ignoreRaycast = true;
        if (st.Length <= 0)
        {
            Debug.LogError("UnPackFileEx is error===========");
            UICamera.ignoreRaycast = false;
            return;
        }
        BodySend send = new BodySend(st, ac);
        StartCoroutine("CreateAbAsync", send);
    }
    /// <summary>
    /// Waits for the in-memory bundle load and then calls the callback, if one was given.
    /// </summary>
    IEnumerator CreateAbAsync(BodySend send)
    {
        AssetBundleCreateRequest ab = AssetBundle.CreateFromMemory(send.byts);
        yield return ab;
        if (send.ac != null)
            send.ac(ab.assetBundle);
    }

    /// <summary>
    /// Bundles the bytes and callback into one object, because StartCoroutine by name takes a
    /// single argument.
    /// </summary>
    public class BodySend
    {
        public byte[] byts;
        public Action<AssetBundle> ac;
        public BodySend(byte[] bs, Action<AssetBundle> a)
        {
            byts = bs;
            ac = a;
        }
    }
    /// <summary>
    /// 数据结算对话结算界面
    /// </summary>
    public void ShowTotalGroupDlg(long nAll, int nReward)
    {
        #region 销毁其它在显示的界面
        // Destroys any other current dialog before showing the result dialog.
        if (Total_Group != CurrentShowObj && null != CurrentShowObj)
        {

            DestroyObject(CurrentShowObj);
        }
        #endregion
        #region 加载对应界面
        // Loads the result dialog once. The code after this uses Total_Group at once, so it relies
        // on the callback having run.
        if (null == Total_Group)
        {
            CommonManager.CreateAssetsFromAssetsBundleImmediate(true, "/Prefab/Game/Total_Group.u3d", delegate(GameObject go)
            {
                Total_Group = go;
                Total_Group.transform.parent = SecondPanel.transform;
                Total_Group.transform.position = Vector3.zero;
                Total_Group.transform.localScale = Vector3.one;
            });
        }
        #endregion
        #region 显示界面
        Total_Group.GetComponent<UITotal_Group>().Init(nAll, nReward);
        Total_Group.SetActive(true);
        Debug.LogError("ShowTotalGroupDlg");
        Debug.LogError(Total_Group);
        CurrentShowObj = Total_Group;
        #endregion
    }

    /// <summary>
    /// 游戏规则
    /// </summary>
    public void ShowGameruleGroupDlg()
    {
        #region 销毁其它在显示的界面
        // Destroys any other current dialog before opening the rules.
        if (Game_rule != CurrentShowObj && null != CurrentShowObj)
        {
            DestroyObject(CurrentShowObj);
        }
        #endregion

        #region 加载对应界面
        // Loads the rule dialog once. It is filled with the bet range from room base to 20 × room
        // base, and only then made current.
        if (null == Game_rule)
        {
            UICamera.ignoreRaycast = true;
            Debug.LogError("来了几次了？================");
            CreateAssetBundleAsync(true, "/Prefab/Game/Rule_Group.u3d", (AssetBundle ab) =>
            {
                Game_rule = GameObject.Instantiate(ab.mainAsset) as GameObject;
                Game_rule.transform.parent = SecondPanel.transform;
                Game_rule.transform.position = Vector3.zero;
                Game_rule.transform.localScale = Vector3.one;
                Game_rule.SetActive(false);
                ab.Unload(false);
                Game_rule.GetComponent<UIGameRule>().Reset();

                Game_rule.GetComponent<UIGameRule>().UpdateRule(iRoomBase, iRoomBase * 20);
                Game_rule.SetActive(!Game_rule.activeInHierarchy);
                CurrentShowObj = Game_rule;
                UICamera.ignoreRaycast = false;
            });
        }
        #endregion
    }

    /// <summary>
    /// Opens a newly loaded bank dialog each time. It is not stored and not made the current
    /// dialog.
    /// </summary>
    public void ShowBankUI()
    {
        #region 销毁其它在显示的界面
        if (Game_set != CurrentShowObj && null != CurrentShowObj)
        {
            DestroyObject(CurrentShowObj);
        }
        #endregion

        #region 加载对应界面
        UICamera.ignoreRaycast = true;
        CreateAssetBundleAsync(true, "/Prefab/Game/Bank_group.u3d", (AssetBundle ab) =>
        {
            GameObject Bank_Group = GameObject.Instantiate(ab.mainAsset) as GameObject;
            Bank_Group.transform.parent = SecondPanel.transform;
            Bank_Group.transform.position = Vector3.zero;
            Bank_Group.transform.localScale = Vector3.one;
            Bank_Group.SetActive(false);
            ab.Unload(false);
            Bank_Group.SetActive(!Bank_Group.activeInHierarchy);
            UICamera.ignoreRaycast = false;
        });
        #endregion
    }




    /// <summary>
    /// 游戏设置
    /// </summary>
    public void ShowGemesetDlg()
    {
        #region 销毁其它在显示的界面
        // Destroys any other current dialog before opening the settings.
        if (Game_set != CurrentShowObj && null != CurrentShowObj)
        {
            DestroyObject(CurrentShowObj);
        }
        #endregion

        #region 加载对应界面
        if (null == Game_set)
        {
            UICamera.ignoreRaycast = true;
            CreateAssetBundleAsync(true, "/Prefab/Game/Set_group.u3d", (AssetBundle ab) =>
            {
                Game_set = GameObject.Instantiate(ab.mainAsset) as GameObject;
                Game_set.transform.parent = SecondPanel.transform;
                Game_set.transform.position = Vector3.zero;
                Game_set.transform.localScale = Vector3.one;
                Game_set.SetActive(false);
                ab.Unload(false);
                Game_set.SetActive(!Game_set.activeInHierarchy);
                // The field is cleared once the dialog is shown, so the next press loads another
                // copy.
                Game_set = null;
                UICamera.ignoreRaycast = false;
            });

        }
        #endregion
    }

    #endregion

    #region 按钮回调
    /// <summary>
    /// 游戏设置
    /// </summary>
    private void OnBtnGameSetPress()
    {

        Debug.Log("设置按钮点击响应了===============================");
        // Settings open only with a known room base, no round running, auto play off and the
        // treasure panel hidden.
        if (iRoomBase <= 0 || bGameStatus || bAutoGame || Search_Team.gameObject.activeInHierarchy)
        {
            Debug.Log("连环夺宝设置按钮被return了：bGameStatus：" + bGameStatus + " iRoomBase" + iRoomBase);
            return;
        }
        ShowGemesetDlg();
    }
    /// <summary>
    /// 游戏离开提示框
    /// </summary>
    private void OnBtnGameExitPress()
    {
        // Opening the exit dialog also turns auto play off and switches the auto buttons to match.
        ShowExitGameDlg();
        bAutoGame = false;
        UIBtn_Auto.gameObject.SetActive(!bAutoGame);
        UIBtn_CancelAuto.gameObject.SetActive(bAutoGame);
    }
    /// <summary>
    /// 游戏支付事件
    /// </summary>
    private void OnBtnGamePayPress()
    {
        // Same idle check as settings before calling the game manager's GameShowRank.
        if (iRoomBase <= 0 || bGameStatus || bAutoGame || Search_Team.gameObject.activeInHierarchy)
        {
            Debug.Log("银行功能，游戏或托管中返回");
            return;
        }
        GameManager.Instance.GameShowRank();
    }
    /// <summary>
    /// 开始托管
    /// </summary>
    private void OnBtnAutoPress()
    {
        // Resets the timeouts, then turns auto play on through the toggle. If no round is running,
        // it starts a round right away.
        fGetDataTimeOut = 0;
        nTimeOut = 0;
        OnBtnCancelAutoPress();
        if (bAutoGame && !bGameStatus)
        {
            bGameStatus = true;
            StartCoroutine(OnBtnGameConfirmPress2());
        }
    }
    private void OnBtnCancelAutoPress()
    {
        // Toggles auto play and shows the button that matches the new state.
        bAutoGame = !bAutoGame;
        UIBtn_Auto.gameObject.SetActive(!bAutoGame);
        UIBtn_CancelAuto.gameObject.SetActive(bAutoGame);
    }
    /// <summary>
    /// 游戏规则
    /// </summary>
    private void OnBtnGameRulePress()
    {
        // Rules open only while idle, with auto play off and the treasure panel hidden.
        if (iRoomBase <= 0 || bGameStatus || bAutoGame || Search_Team.gameObject.activeInHierarchy)
        {
            return;
        }
        ShowGameruleGroupDlg();
    }
    /// <summary>
    /// 游戏确认
    /// </summary>
    private void OnBtnGameConfirmPress()
    {
        // Starts a manual round if nothing is running, auto play is off and the treasure panel is
        // hidden.
        if (bAutoGame || bGameStatus || Search_Team.gameObject.activeInHierarchy)
        {
            return;
        }
        bGameStatus = true;
        StartCoroutine(OnBtnGameConfirmPress2());
    }
    /// <summary>
    /// 游戏说明
    /// </summary>
    private void OnBtnGameExplainPress()
    {
        if (iRoomBase <= 0 || bGameStatus || bAutoGame || Search_Team.gameObject.activeInHierarchy)
        {
            return;
        }
    }
    /// <summary>
    /// 游戏得分
    /// </summary>
    private void OnBtnGameScorePress()
    {
        // Makes the message list grid lay itself out again now.
        System_Table.GetComponent<UIGrid>().repositionNow = true;
        System_Table.GetComponent<UIGrid>().Reposition();
    }
    /// <summary>
    /// 开始探宝
    /// </summary>
    private void OnBtnStartTreasure()
    {
        // Starts the treasure reveal, which hides this button at once.
        StartCoroutine(OnStartTreasure());
    }

    #region 加注
    /// <summary>
    /// 加注
    /// </summary>
    private void OnBtnBetAddPress()
    {
        if (iRoomBase <= 0 || bGameStatus || bAutoGame || Search_Team.gameObject.activeInHierarchy)
        {
            return;
        }
        // Raises the per-line bet by one room base, and wraps to one base once it reaches 20
        // bases. With base 100: 1900 becomes 2000, and 2000 becomes 100. Each change is sent to
        // the server.
        if (nBetDs < (iRoomBase * 20))
        {
            nBetDs += iRoomBase;
            UpdateBetDS();
            SendSetGameDataInfo();

        }
        else
        {
            nBetDs = iRoomBase;
            UpdateBetDS();
            SendSetGameDataInfo();
        }
    }
    /// <summary>
    /// 减注
    /// </summary>
    private void OnBtnBetSubtractPress()
    {
        if (iRoomBase <= 0 || bGameStatus || bAutoGame || Search_Team.gameObject.activeInHierarchy)
        {
            return;
        }
        // Lowers the bet by one base, and wraps from one base to 20 bases.
        if (nBetDs > iRoomBase)
        {
            nBetDs -= iRoomBase;
            UpdateBetDS();
            SendSetGameDataInfo();
        }
        else
        {
            nBetDs = (iRoomBase * 20);
            UpdateBetDS();
            SendSetGameDataInfo();
        }
    }
    /// <summary>
    /// 加注数
    /// </summary>
    private void OnBtnBetNumAddPress()
    {
        if (iRoomBase <= 0 || bGameStatus || bAutoGame || Search_Team.gameObject.activeInHierarchy)
        {
            return;
        }
        // Cycles the line count 1 to 5 and back to 1, then refreshes both displays, since the bet
        // labels depend on the count.
        if (++nBetZS > 5)
        {
            nBetZS = 1;
        }
        UpdateBetZS();
        UpdateBetDS();
        SendSetGameDataInfo();
    }
    /// <summary>
    /// 减注数
    /// </summary>
    private void OnBtnBetNumSubtractPress()
    {
        if (iRoomBase <= 0 || bGameStatus || bAutoGame || Search_Team.gameObject.activeInHierarchy)
        {
            return;
        }

        // Cycles the line count down 5 to 1 and back to 5.
        if (--nBetZS <= 0)
        {
            nBetZS = 5;
        }
        UpdateBetZS();
        UpdateBetDS();
        SendSetGameDataInfo();
    }

    /// <summary>
    /// 拖动滑动条改变投注注数
    /// </summary>
    public void OnSliderValueChange()
    {
        // When bets are locked, puts the slider back to the current bet.
        if (iRoomBase <= 0 || bGameStatus || bAutoGame || Search_Team.gameObject.activeInHierarchy)
        {
            Slider_DS.value = (float)nBetDs / (float)((iRoomBase * 20)); ;
            return;
        }
        // Snaps the slider to whole steps of the base: 0.33 × 20 = 6.6, cut to 6, so 600 with base
        // 100. A value of zero becomes one base.
        nBetDs = (int)(Slider_DS.value * 20) * iRoomBase;
        if (nBetDs <= 0)
        {
            nBetDs = iRoomBase;
        }
        for (int i = 0; i < Label_Bet.Length; i++)
        {
            Label_Bet[i].text = i < nBetZS ? nBetDs.ToString() : "0";
        }
        Label_DS.text = nBetDs.ToString();
        Slider_DS.value = (float)nBetDs / (float)((iRoomBase * 20));
        SendSetGameDataInfo();

    }

    #endregion
    #endregion
    #endregion

    #region 全局变量
    /// <summary>
    /// Shortcut to the game manager's static Instance.
    /// </summary>
    private GameManager_12000100 m_GameManager
    {
        get { return GameManager_12000100.Instance; }
    }
    private static GameUIManager_12000100 myInstance;
    /// <summary>
    /// Finds the object in the scene the first time it is read and caches it. The setter ignores
    /// its value and only clears the cache, so the next read searches again.
    /// </summary>
    public static GameUIManager_12000100 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameUIManager_12000100)) as GameUIManager_12000100;
            }
            return myInstance;
        }
        set
        {
            myInstance = null;
        }
    }
    #endregion

}
