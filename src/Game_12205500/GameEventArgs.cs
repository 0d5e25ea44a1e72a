using System;
using UnityEngine;

namespace Game_12205500
{
    /// <summary>
    /// 定义自动的参数
    /// </summary>
    public class GameAutoParam : EventArgs
    {
        /// <summary>
        /// true开始
        /// </summary>
        public byte AutoStatus;
    }

    /// <summary>
    /// Carries the bet area that was chosen.
    /// </summary>
    public class GameBetParam : EventArgs
    {
        /// <summary>
        /// 区域
        /// </summary>
        public WXHH_WIN_TYPE type;
    }
}
