/*
 * Shared constants: two room-rule values kept as long, and a table of reply message texts looked
 * up by the numeric reply code.
 */
namespace Library_100003300
{
    public class Constant
    {
        #region 房间规则
        public static readonly long ROOM_RULE_CUOZHUO = 16; //X搓踪
        public static readonly long ROOM_RULE_QUICKJOIN = 0x08000000; // 快速加入
        #endregion

        /// <summary>
        /// The array index is the reply code, so code 3 gives the wrong-password text. The 23
        /// entries cover codes 0 to 22, and any other code falls outside the array.
        /// </summary>
        public static string[] ERR_RP_STRING = new string[]//应答消息
        { 
            "未知错误",		//0
            "登录成功",		//1
            "您输入的账号错误，请重试！",		//2
            "用户密码错误",		//3
            "您的帐号已被禁用！",		//4
            "一台机器禁止开两个客户端",		//5
            "用户已经存在",		//6
            "密码禁止效验",		//7
            "不是指定地址",		//8
            "部分游戏列表",		//9
            "全部游戏列表",		//10
            "此帐号已经登录",		//11
            "此昵称已经存在",		//12
            "内含有非法字符",		//13
            "同一IP每天只能注册20个帐号",  //14
            "锁定机器成功",	//15
            "机器已经处于锁定状态",	//16
            "解除锁定成功",	//17
            "机器没有锁定，解锁失败",	//18
            "机器码不匹配，解锁失败",	//19
            "本账号锁定了某台机器，登录失败",		//20
            "一台机器不请允许登录两个客户端",		//21
            "登入失败 请联系客服!"		//22
        };
    }
}
