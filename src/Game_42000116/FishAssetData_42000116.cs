/*
 * Holds the alive and dead texture frame lists that FishAnim plays for its texture-based fish ids.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game_42000116
{
    public class FishAssetData_42000116
    {
        public List<Texture> aliveList = new List<Texture>();
        public List<Texture> deadList = new List<Texture>();
    }
}
