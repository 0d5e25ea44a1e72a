namespace Game_12205500 { 
    public class Config_12205500
    {
        /// <summary>
        /// 帮助界面
        /// </summary>
        public const string UIGameHelpPath = "/Prefab/ui/UIGameHelp.u3d";
        /// <summary>
        /// 设置界面
        /// </summary>
        public static string UIGameSetPath = "/Prefab/ui/UIGameSet.u3d";
        /// <summary>
        /// 加载界面
        /// </summary>
        public const string UIGameLoadingPath = "/Prefab/ui/UIGameLoading.u3d";
        /// <summary>
        /// 道具结算界面
        /// </summary>
        public const string UIGameJSPath = "/Prefab/ui/UIGameJS.u3d";
        /// <summary>
        /// 背景音效
        /// </summary>
        public const string SoundCommonBgPath = "/Audio/Common/bg.u3d";
        /// <summary>
        /// 公共音效
        /// </summary>
        public const string SoundCommon = "/Audio/Common/";
        /// <summary>
        /// 卡牌
        /// </summary>
        public const string SoundCard = "/Audio/Card/";
    }
}
