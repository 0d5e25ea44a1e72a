/*
 * Holds two setting key strings and two shared, writable static volumes, which start at 0.5 for
 * background music and 0.8 for game sound.
 */
namespace Library_100003300
{
    public class GameSet
    {
        public static readonly string Key_BGMusic = "key_bgmusic";                          // 背景音乐音量大小key
        public static readonly string Key_GameMusic = "key_gamemusic";                      // 游戏音乐音量key

        public static float BGMusicVolume = 0.5f;                                                                                  // 背景音乐音量大小
        public static float GameMusicVolume = 0.8f;                                                                                // 游戏音乐音量
    }
}
