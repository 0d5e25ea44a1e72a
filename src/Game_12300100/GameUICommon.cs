/*
 * Declares two plain data holders: event arguments carrying one auto status byte, and a line index
 * paired with its result indexes.
 */
using Random = UnityEngine.Random;
using System;
using Game_12300100;
using UnityEngine;

namespace Game_12300100
{
    public class GameAutoParam : System.EventArgs
    {
        public byte AutoStatus;
    }

    #region Data

    public class BetLine
    {
        public byte LineIndex;
        public byte[] ResultIndexs;
    }
    #endregion
}
