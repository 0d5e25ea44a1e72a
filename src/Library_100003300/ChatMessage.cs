namespace Library_100003300
{
    /// <summary>
    /// 聊天信息
    /// </summary>
    public class ChatMessage
    {
        /// <summary>
        /// 信息内容
        /// </summary>
        public string Message;
        /// <summary>
        /// 发送者昵称
        /// </summary>
        public string SendUserNickName;
        /// <summary>
        /// 发送者姓名
        /// </summary>
        public string SendUserName;
        /// <summary>
        /// 发送者性别
        /// </summary>
        public bool SendUserSex;
        /// <summary>
        /// 消息类型
        /// </summary>
        public int MessageType;
    }

    /// <summary>
    /// 聊天信息配置
    /// </summary>
    public class ChatMessageConfig
    {
        /// <summary>
        /// 配置的索引
        /// </summary>
        public string Key;
        /// <summary>
        /// 男性消息内容
        /// </summary>
        public string ManMsg;
        /// <summary>
        /// 女性消息内容
        /// </summary>
        public string WomMsg;
        /// <summary>
        /// 语音MP3路径
        /// </summary>
        public string Yuyin;
    }
}
