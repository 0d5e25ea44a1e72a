/*
 * Three byte fields for a seat, a prize and a state, each limited to 0 to 255.
 */
using System;
namespace Game_11301800
{
	public struct Suppertag
    {
        public Byte nDeskStation;
        public Byte Prize;
        public Byte State;
    };
}
