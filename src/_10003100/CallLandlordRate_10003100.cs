/*
 * Event arguments carrying one byte rate, which stays zero unless the sender sets it.
 */
using System;

namespace _10003100
{
    public class CallLandlordRate_10003100 : EventArgs
    {
        public byte Rate;
        public CallLandlordRate_10003100()
        {

        }
    }
}
