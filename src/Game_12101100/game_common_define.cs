/***********game_common_define.cs*******
*公用结构体
* 
* 
***************************************/

namespace Game_12101100{
    public struct MSG_GR_S_UserSit{
        public byte bDeskIndex;							//桌子号码
        public byte bDeskStation;						//椅子位置
        [MyType(61)]
        public byte[] szPassword;						// 坐下密码
        /// <summary>
        /// The argument is ignored; this allocates the 61-byte password buffer that matches
        /// MyType(61), whereas default(MSG_GR_S_UserSit) leaves szPassword null.
        /// </summary>
        public MSG_GR_S_UserSit(int a){
            this.bDeskIndex = 0;
            this.bDeskStation = 0;
            this.szPassword = new byte[61];
        }
    }
    //房间登陆
    public struct MSG_GR_S_RoomLogon
    {
        public uint uNameID;//ID号
        public int dwUserID;
        public uint uRoomVer;
        public uint uGameVer;
        [MyType(50)]
        public byte[] szMD5Pass;//游戏登录(PassWord)校验
        /// <summary>
        /// Zeroes the IDs and versions and allocates the 50-byte szMD5Pass that matches MyType(50).
        /// </summary>
        public MSG_GR_S_RoomLogon (int a){
            this.uNameID = 0;
            this.dwUserID = 0;
            this.uRoomVer = 0;
            this.uGameVer = 0;
            this.szMD5Pass = new byte[50];
        }
    };
}
