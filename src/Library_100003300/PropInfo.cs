/*
 * Plain data holder for one item's fields, with no behavior. Every field is public, is set by
 * other code and starts at 0 or null.
 */
using System;

namespace Library_100003300
{
    public class PropInfo
    {
        public int Propid;
        public int Version;
        public int TimeType;
        public int Proptype;
        public int Price;
        public int Vipprice;
        public string Propname;
        public int MoneyType;
        public int ValidTime;
        public int PropActionAttrib;
        public string Intro;
        public int PropSex;
        public int IsHot;
        public int IsNew;
        public int PresentGold;
    }
}
