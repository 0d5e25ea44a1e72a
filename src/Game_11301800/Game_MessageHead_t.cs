using System;

namespace Game_11301800
{
    /// <summary>
    /// Message header of five Int32 fields, 20 bytes in declared order. Reordering them changes how
    /// every message is read.
    /// </summary>
    public struct Game_MessageHead_t
    {
        /// <summary>
        /// The total size of the message.
        /// </summary>
        public Int32 uMessageSize; //消息大小
        /// <summary>
        /// uMainID picks the message group and uAssistantID the message within it, so both are
        /// needed to tell messages apart.
        /// </summary>
        public Int32 uMainID; //主处理码    (优化用 为分配归类网络消息)
        public Int32 uAssistantID; //次处理吗  (用于细分 网络消息)
        public Int32 uHandleCode; //处理吗
        public Int32 uCheck; //网络检测吗
    }
}
