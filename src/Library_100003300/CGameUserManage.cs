/*
 * Each method returns a fixed value and touches no state: CleanUserInfo and DeleteGameUser report
 * true for any input, and GetOnLineUserCount reports 0.
 */
using Library_100003300;

namespace Library_100003300
{
    /// <summary>
    /// 游戏用户管理类
    /// </summary>
    public class CGameUserManage
    {
        public CGameUserManage() : base()
        {
        }

        public bool CleanUserInfo()
        {
            return true;
        }

        public int GetOnLineUserCount()
        {
            return 0;
        }

        /// <summary>
        /// 根据玩家ID，删除一个玩家
        /// </summary>
        /// <param name="dwUserID"></param>
        /// <returns></returns>
        public bool DeleteGameUser(int dwUserID)
        {
            return true;
        }
    }
}
