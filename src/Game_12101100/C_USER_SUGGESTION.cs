/*
 * Holds one player feedback or game-suggestion submission as fixed-size byte buffers. The number
 * on each MyType attribute matches the length the constructor allocates for that array.
 */
namespace Game_12101100
{
    /// <summary>
    /// 提交客户意见.
    /// </summary> 
    public	struct	C_USER_SUGGESTION
    {
        [MyType(50)]
        public	byte[]	szTitle;
        [MyType(201)]
        public	byte[]	szUserSuggestion;
        public	byte	bReportType;							//发来意见 ==1 还是推荐新游戏 == 2
        [MyType(60)]
        public	byte[]	szContactQQ;
        [MyType(60)]
        public	byte[]	szContactPhone;
        [MyType(100)]
        public	byte[]	szPictureFileName;//玩家上传文件名
        /// <summary>
        /// Allocates every buffer at its declared size; default(C_USER_SUGGESTION) would leave all
        /// five arrays null. bReportType starts at 0, which is neither of the two values listed on
        /// its field.
        /// </summary>
        public C_USER_SUGGESTION(int a){
            this.szTitle = new byte[50];
            this.szUserSuggestion = new byte[201];
            this.bReportType = 0;
            this.szContactQQ = new byte[60];
            // The argument is ignored; the constructor sets all four fields to zero, the same
            // values default(GameInfo_1) would hold.
            this.szContactPhone = new byte[60];
            this.szPictureFileName = new byte[100];
        }
    };
}
