/*
 * Holds two static read-only web base addresses, one for tab pages and one for online customer
 * service, shared across the app.
 */
using System; 

namespace Library_100003300
{
    public class ConfigInfo
    {
        /// <summary>
        /// Tab页面链接的WEB服务地址
        /// </summary>
        public static readonly string WEB_SERVER_URL = "http://m.game-portal.example";

        /// <summary>
        /// 在线客服WEB服务地址
        /// </summary>
        public static readonly String WEB_SERVICE_URL = "http://service.support-desk.example";
    }
}
