/*
 * Holds relative asset paths for this game's UI prefabs, sound clips and a scene effect prefab.
 * Each begins with '/' so it can be appended after a directory, as BaseGameUIManager.UnPackFile
 * does with its relativePath argument.
 */
using UnityEngine;

namespace Game_12300100
{
  public  class Config_12300100
    {

        /// <summary>
        /// Unlike the rest, this is a static field rather than a const, so it can be changed at run
        /// time; const values are copied into calling code when it compiles.
        /// </summary>
        public static string UIGame_SetPath = "/Prefab/ui/2000/Game_Set.u3d";
        public const string UIGame_BankPath = "/Prefab/ui/2000/Game_Bank.u3d";
        public const string UIGame_DaxiaoPath = "/Prefab/ui/2000/Game_Daxiao.u3d";
        public const string UIGame_HelpPath = "/Prefab/ui/2000/Game_Help.u3d";
        public const string UIGame_MaryPath = "/Prefab/ui/2000/Game_Mary.u3d";
        public const string UIGame_LoadingPath = "/Prefab/ui/2000/Game_Loading.u3d";

        public const string SoundGundongPath="/Audio/gundong.u3d";
        public const string SoundYaxianPath="/Audio/yaxian0_.u3d";
        public const string SoundDefenPath="/Audio/defen.u3d";
        public const string SoundBibeibgsoundPath="/Audio/bibeibgsound.u3d";
        public const string SoundYingPath="/Audio/ying.u3d";
        public const string SoundShuPath="/Audio/shu.u3d";
        public const string SoundDianPath="/Audio/_dian.u3d";
        public const string SoundDingPath="/Audio/ding.u3d";
        public const string SoundBtsoundsPath="/Audio/btsounds.u3d";
        public const string SoundZhongyitangPath="/Audio/zhongyitang.u3d";
        public const string SoundTitianxingdaoPath="/Audio/titianxingdao.u3d";
        public const string SoundSongjiangPath="/Audio/songjiang.u3d";
        public const string SoundLinchongPath="/Audio/linchong.u3d";
        public const string SoundLuzhishenPath="/Audio/luzhishen.u3d";
        public const string SoundDadaoPath="/Audio/dadao.u3d";
        public const string SoundShuangqiangPath="/Audio/shuangqiang.u3d";
        public const string SoundFutouPath="/Audio/futou.u3d";
        public const string SoundShuihuzhuanPath="/Audio/shuihuzhuan.u3d";
        public const string EffectSceneFlag = "/Prefab/ui/3000/Ani_Flag.u3d";

        
    }
}
