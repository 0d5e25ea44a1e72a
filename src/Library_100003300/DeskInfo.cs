/*
 * Describes one table: its index, whether play has started, its owner and its seats. GetUserCount
 * counts filled seats, and CompareTo uses that count so that sorting puts fuller tables first.
 */
using System;

namespace Library_100003300
{
    /// <summary>
    /// 桌子信息
    /// </summary>
    public class DeskInfo : IComparable<DeskInfo>
    {
        /// <summary>
        /// 桌子ID
        /// </summary>
        public int DeskIndex;
        /// <summary>
        /// 游戏是否已经开始
        /// </summary>
        public bool IsBegin;
        /// <summary>
        /// 桌子上的用户
        /// </summary>
        public SUserBaseInfo[] DeskUsers;
        /// <summary>
        /// 桌子的拥有者ID（目前是加密玩家）
        /// </summary>
        public uint OwnerUserID;

        public DeskInfo()
        {

        }

        /// <summary>
        /// 获得当前桌面人数
        /// </summary>
        /// <returns></returns>
        public int GetUserCount()
        {
            // Null slots in DeskUsers are empty seats and are skipped. DeskUsers must be assigned
            // before this is called.
            int count = 0;
            for (int i = 0; i < DeskUsers.Length; ++i)
            {
                if (DeskUsers[i] != null)
                {
                    ++count;
                }
            }
            return count;
        }

        #region IComparable接口实现

        public int CompareTo(DeskInfo other)
        {
            // Sorts by occupied seats, highest first: a table with 3 players against one with 1
            // gives -1, so List.Sort puts it first. Equal counts give 0.
            if (this.GetUserCount() > other.GetUserCount())
            {
                return -1;
            }
            else if (this.GetUserCount() == other.GetUserCount())
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        #endregion
    }
}
