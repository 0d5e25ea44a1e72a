using System.Net;

namespace Library_100003300
{
    // 游戏大厅服务器各种地址配置

    /// <summary>
    /// 服务器地址对象
    /// </summary>
    public class ServerAddress
    {
        /// <summary>
        /// 服务器IP地址
        /// </summary>
        public IPAddress ServerIPAddress;
        /// <summary>
        /// 服务器端口
        /// </summary>
        public int ServerPort;
    }
}
