/*
 * Holds the alive and dead texture frame lists that `FishAnim` plays in texture mode.
 */
using System.Collections.Generic;

namespace Game_40000118
{

    public class FishAssetData_40000118
    {
        public List<UnityEngine.Texture> aliveList = new List<UnityEngine.Texture>();
        public List<UnityEngine.Texture> deadList = new List<UnityEngine.Texture>();
    }
}
