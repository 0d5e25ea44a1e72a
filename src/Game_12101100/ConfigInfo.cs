using System;
using System.Runtime.InteropServices;

namespace Game_12101100
{
    /// <summary>
    /// Both cannon lists hold 5 + 5 = 10 slots. nCannonLevelValSize gives how many are in use and
    /// must be at most 10.
    /// </summary>
    public struct CMD_S_CONFIG_INFO
    {
        public Int16 nCannonLevelValSize;//可能炮弹级别数量
        [MyTypeAttribute(5 + 5)]
        public Int32[] nCannonLevelValList;  //炮弹级别对应炮弹级别对应子弹金额

        /// <summary>
        /// 在系统里一个炮弹级别对应的炮弹数
        /// </summary>
        [MyTypeAttribute(5 + 5)]
        public Int16[] nCannonShowNumList; //炮弹级别对应炮弹图形数量

        /// <summary>
        /// 一个玩家同屏幕 炮弹的限制数 
        /// </summary>
        public int nBulletCountInSereen;

        /// <summary>
        /// 玩家 检查多少次 修正子弹差  服务器每发10个子弹 进行一次子弹差检查
        /// </summary>
        public Byte btFixTimes; 


        /// <summary>
        /// 50秒没操作提示时间
        /// </summary>
        public Int16 iClientNotOperateTipTimes;


        /// <summary>
        /// 70秒没操作退出房间 关闭游戏
        /// </summary>
        public Int16 iClientExitTimes;


        /// <summary>
        /// 按发射按钮 玩家钱不够给与提示
        /// </summary>
        public int iClientLessMoneyTip;
    }

    /// <summary>
    /// Pack = 1 removes padding, so this struct is exactly 5 bytes (1 + 4), not 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CMD_S_MONEY_NOTIFY
    {
        public Byte wChairID;  //玩家椅子  服务器->客户端
        public Int32 iMoney;

    }
}
