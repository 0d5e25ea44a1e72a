/*
 * Maps UI identifiers to prefab resource paths and defines the constants and enums for panel
 * layers, panel kinds, hide behaviour and scenes. Three static dictionaries hold the paths, keyed
 * by PanelID, GridID and PanelID_Game. Three lookup methods read those dictionaries and return
 * string.Empty for any key without an entry, so callers must test for an empty result rather than
 * catch an exception. Everything is static and filled the first time the type is used, so no setup
 * call is needed.
 */
using System.Collections.Generic;

/// <summary>
/// UI Panel 定义类
/// </summary>
public class UIPanelDefine
{
    //面板层级 Layer 类型
    public const int NormalPanelStart       = 1;      //普通页面层基准
    /// <summary>
    /// The layer bases step by 500 in the order Normal, Notify, SecondLevel, Prompt, so Prompt
    /// starts highest. This order differs from the PanelType numbering, where Prompt is 2 and
    /// Notify is 3.
    /// </summary>
    public const int NotifyPanelStart       = 500;    //通知页面层基准
    public const int SecondLevelPanelStart  = 1000;   //二级页面层基准
    public const int PromptPanelStart       = 1500;   //提示页面层基准

    //面板类型
    public enum PanelType
    {
        /// <summary>
        /// These values are not layer bases: only Normal's value equals its matching start
        /// constant. Any mapping from a PanelType to a base needs explicit code.
        /// </summary>
        Normal = 1,         //普通页面
        Prompt = 2,         //提示页面
        Notify = 3,         //通知界面
        SecondLevel = 4,    //二级页面
    }

    //面板隐藏类型
    public enum PanelHideType
    {
        Normal = 1,    //默认，只是隐藏
        Destroy = 2,    //销毁该页面
    }

    //场景类型
    public enum SceneType
    {
        Login = 1,  //登入场景
        Hall = 2,   //大厅场景
        Game = 3,   //游戏场景
    }

    //面板ID
    public enum PanelID
    {
        /// <summary>
        /// Numbers 2 and 5 are skipped. Values must stay distinct, because two names sharing a
        /// value would become a duplicate key in mPanelPrefabPath.
        /// </summary>
        PlayerInfo = 1,     //玩家信息面板
        Setting = 3,        //设置
        Rank = 4,           //排行榜
        Bank = 6,           //银行
        Hall_Bg = 7,        //大厅背景
        Hall_New = 8,       //大厅
        Hall_Game = 9,      //大厅的 游戏
        Hall_Room = 10,     //大厅的 游戏房间
        Hall_Desk = 11,     //大厅的 游戏桌子
        Hall_LoadAni = 12,  //大厅的 Loading

        Login = 13,


        NetWorkMsg = 14,        //网络消息拦截
        NoteMsg = 15,           //跑马灯注释
        LoginLoad = 16,         //登陆界面Loading
        MessageBox = 17,        //消息框
        ReCharge = 18,          //充值界面
        Friend = 19,            //好友界面
        Mail = 20,              //邮件界面
        Notify = 21,            //通知界面
        /// <summary>
        /// HallLoading is the only PanelID with no entry in mPanelPrefabPath, so looking it up
        /// yields string.Empty.
        /// </summary>
        HallLoading = 22,       //大厅Loading界面
        BankPassword = 23,      //银行密码设置
        BankSetPassword = 24,   //银行密码弹出框
        GameLoading = 25,       //游戏内部LoadingPanel
        Share = 26,             //分享界面
        LoginBG = 27,           //登陆背景界面
        Hall_CJ = 28,           //抽奖界面
        BindAccount    = 29,    //绑定账号
        ModifyUserPassword = 30,//修改用户密码界面
        SetRecommendCode = 31,  //设置推荐码
    }

    //静态Itme 定义
    public enum GridID
    {
        /// <summary>
        /// Every GridID from 1 to 15 has a path in mGridPrefabPath. A new member needs a matching
        /// entry, or GetGridPrefabPath returns string.Empty for it.
        /// </summary>
        RankGrid = 1,               //排行榜单元
        HeadPortait = 2,            //头像定义
        FriendChatGrid = 3,         //好友聊天记录
        MailGrid = 4,               //邮件单元
        FriendInfoGrid = 5,         //好友信息单元
        FriendRequestGrid = 6,      //好友请求单元
        GameGrid = 7,               //游戏单元
        Desk1Grid = 8,              //一桌游戏
        Desk6Grid = 9,              //六桌游戏
        Desk8Grid = 10,             //八桌游戏
        RedPoint = 11,              //红点
        ButtonGrid = 12,            //配置了按钮
        RequestLoad = 13,           //通知界面
        FriendSearchGrid = 14,      //好友搜索
        SkinGrid = 15,              //皮肤
        
    }

	//单独游戏
    public enum PanelID_Game
    {
        /// <summary>
        /// Starts at 0, unlike the other enums here. Both members have entries in
        /// mPanelPrefabPath_Game.
        /// </summary>
        ReCharge_Game = 0,
        Friend_Game = 1,
    }

    //相对路径
    public static string GetPanelPrefabPath(PanelID panelID)
    {
        // A mapped ID returns its stored path. An unmapped one, such as PanelID.HallLoading, falls
        // through to string.Empty instead of throwing KeyNotFoundException.
        if (mPanelPrefabPath.ContainsKey(panelID))
        {
            return mPanelPrefabPath[panelID];
        }
        return string.Empty;
    }

    /// <summary>
    /// Same contract as GetPanelPrefabPath, applied to the grid item table.
    /// </summary>
    public static string GetGridPrefabPath(GridID gridID)
    {
        if (mGridPrefabPath.ContainsKey(gridID))
        {
            return mGridPrefabPath[gridID];
        }
        return string.Empty;
    }

    /// <summary>
    /// Same contract for the in-game panel table, whose paths sit directly under /Prefabs rather
    /// than /Prefabs/Panel.
    /// </summary>
    public static string GetPanelPrefabPath_Game(PanelID_Game panelID)
    {
        if (mPanelPrefabPath_Game.ContainsKey(panelID))
        {
            return mPanelPrefabPath_Game[panelID];
        }
        return string.Empty;
    }

    //根据面板ID 获取相对资源路径
    public static Dictionary<PanelID, string> mPanelPrefabPath = new Dictionary<PanelID, string>()
    {
        {PanelID.LoginLoad,"/Prefabs/Panel/Hall_LoginLoad.u3d"},
        {PanelID.MessageBox,"/Prefabs/Panel/Hall_ShowMsgBox.u3d"},
        {PanelID.NoteMsg,"/Prefabs/Panel/Hall_NoteMsg.u3d"},
        {PanelID.NetWorkMsg,"/Prefabs/Panel/Hall_NetWorkMsg.u3d"},
        {PanelID.LoginBG,"/Prefabs/Panel/Hall_LoginBgPanel.u3d"},
        {PanelID.PlayerInfo,"/Prefabs/Panel/Hall_PlayerInfoPanel.u3d"},
        {PanelID.Setting,"/Prefabs/Panel/Hall_SettingPanel.u3d"},
        {PanelID.Rank,"/Prefabs/Panel/Hall_RankPanel.u3d"},
        {PanelID.Bank,"/Prefabs/Panel/Hall_BankPanel.u3d"},
        {PanelID.Hall_New,"/Prefabs/Panel/Hall_GroupPanel.u3d"},
        {PanelID.Hall_Game,"/Prefabs/Panel/Hall_GamePanel.u3d" },
        {PanelID.Hall_Room,"/Prefabs/Panel/Hall_RoomPanel.u3d"},
        {PanelID.Hall_Desk,"/Prefabs/Panel/Hall_TablePanel.u3d"},
        {PanelID.Hall_LoadAni,"/Prefabs/Panel/LoadingAni.u3d"},
        {PanelID.Hall_Bg,"/Prefabs/Panel/Hall_BGPanel.u3d"},
        {PanelID.Login,"/Prefabs/Panel/LoginPanel.u3d"},
        {PanelID.ReCharge,"/Prefabs/Panel/ReChargePanel.u3d"},
        {PanelID.Friend,"/Prefabs/Panel/Hall_FriendPanel.u3d"},
        {PanelID.Mail,"/Prefabs/Panel/Hall_MailPanel.u3d"},
        {PanelID.Notify,"/Prefabs/Panel/Hall_NotifyPanel.u3d"},
        {PanelID.BankPassword,"/Prefabs/Panel/Hall_BankPassWordPanel.u3d"},
        {PanelID.BankSetPassword,"/Prefabs/Panel/Hall_BanlSetPasswordPanel.u3d"},
        {PanelID.Share,"/Prefabs/Panel/Hall_SharePanel.u3d"},
        {PanelID.GameLoading,"/Prefabs/Panel/Hall_GameLoading.u3d"},
        {PanelID.Hall_CJ, "/Prefabs/Panel/Hall_CJPanel.u3d"},
        {PanelID.BindAccount, "/Prefabs/Panel/Hall_BindAccountPanel.u3d"},
        {PanelID.ModifyUserPassword, "/Prefabs/Panel/Hall_ModifyUserPasswordPanel.u3d"},
        {PanelID.SetRecommendCode, "/Prefabs/Panel/Hall_RecommendCode.u3d"},
    };

    /// <summary>
    /// The collection initializer calls Add for each pair, so a repeated key throws while the type
    /// initializes and every lookup then fails. Keys in all three tables must therefore stay
    /// unique. The fields are public and mutable, so entries changed at run time change what the
    /// lookups return.
    /// </summary>
    public static Dictionary<PanelID_Game, string> mPanelPrefabPath_Game = new Dictionary<PanelID_Game, string>()
    {
        {PanelID_Game.ReCharge_Game,"/Prefabs/ReChargePanel_Game.u3d"},
		{PanelID_Game.Friend_Game, "/Prefabs/Hall_FriendPanel_Game.u3d"},
    };


    //静态Item
    public static Dictionary<GridID, string> mGridPrefabPath = new Dictionary<GridID, string>()
    {
        {GridID.RankGrid,"/Prefabs/Grid/UI_RankGrid.u3d"},
        {GridID.HeadPortait,"/Prefabs/Grid/UI_HeadPortaitGrid.u3d"},
        {GridID.FriendChatGrid,"/Prefabs/Grid/UI_FriendGrid.u3d"},
        {GridID.MailGrid,"/Prefabs/Grid/UI_MailGrid.u3d"},
        {GridID.FriendInfoGrid,"/Prefabs/Grid/UI_FriendInfoGrid.u3d"},
        {GridID.FriendRequestGrid,"/Prefabs/Grid/UI_FriendRequestGrid.u3d" },
        {GridID.GameGrid,"/Prefabs/Grid/UI_GameGrid.u3d"},
        {GridID.Desk1Grid,"/Prefabs/Grid/DeskItem_1_Phone.u3d"},
        {GridID.Desk6Grid,"/Prefabs/Grid/DeskItem_6_Phone.u3d" },
        {GridID.Desk8Grid,"/Prefabs/Grid/DeskItem_8_Phone.u3d"},
        {GridID.RedPoint,"/Prefabs/Grid/UI_RedPointGrid.u3d"},
        {GridID.ButtonGrid,"/Prefabs/Grid/UI_ButtonGrid.u3d"},
        {GridID.RequestLoad,"/Prefabs/Grid/UI_RequestLoadGrid.u3d"},
        {GridID.FriendSearchGrid,"/Prefabs/Grid/UI_FriendSearchGrid.u3d"},
        {GridID.SkinGrid,"/Prefabs/Grid/UI_SkinGrid.u3d"},
    };

}
