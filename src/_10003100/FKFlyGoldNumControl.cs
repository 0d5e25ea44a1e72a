/*
 * Two data structs, one for room and game details and one for a player's cards. Each constructor
 * allocates every array at the length given in its MyTypeAttribute. Without it the arrays stay
 * null, because a default struct leaves them that way.
 */
using UnityEngine;


namespace _10003100
{
    public struct SGameBaseInfo
    {
        public int iDeskPeople;
        public int iLessExperience;
        public int iPower;
        public int lRoomRule;
        public int iGameNameID;
        public int iRoomLevel;
        [MyTypeAttribute(122)]
        public byte[] szGameRoomName;
        [MyTypeAttribute(122)]
        public byte[] szGameName;
        public byte bCanTalk;
        public int iContestType;
        [MyTypeAttribute(600)]
        public byte[] money;
        [MyTypeAttribute(600)]
        public byte[] virtualMoney;
        public uint uTaskAwardType;
        public uint uTaskAwardUnit;
        public int iShowRoomTab;

        /// <summary>
        /// The nDummy argument is unused. Calling this constructor instead of
        /// default(SGameBaseInfo) gives the room name and game name 122 bytes each, and money and
        /// virtualMoney 600 bytes each; this() zeroes every other field.
        /// </summary>
        public SGameBaseInfo(int nDummy) : this()
        {
            szGameRoomName = new byte[122];
            szGameName = new byte[122];
            money = new byte[600];
            virtualMoney = new byte[600];
        }
    }


    public struct UserCardInfo
    {
        [MyTypeAttribute(3)]
        public BYTE_20[] Card;
        [MyTypeAttribute(3)]
        public byte[] CardNum;
        /// <summary>
        /// Fills all three Card slots with BYTE_20 values built from 0 and allocates a three-byte
        /// CardNum, so the sizes match the MyTypeAttribute(3) markers.
        /// </summary>
        public UserCardInfo(int nDummy)
        {
            Card = new BYTE_20[3];
            for (int i = 0; i < 3; i++)
            {
                Card[i] = new BYTE_20(0);
            }
            CardNum = new byte[3];
        }
    }
}
