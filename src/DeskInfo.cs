/*
 * Describes one game desk by its index, start state, seated users and owner, and orders desks by
 * index through CompareTo. It also nests its own payment config, pay item and price types, which
 * are separate from the top-level types with the same names.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class DeskInfo : IComparable<DeskInfo>
{

    /// <summary>
    /// All fields are static, so this state is shared across the whole process, not per desk.
    /// </summary>
    public class PayConfigInfo
    {
        public static int CurrentPayId = 0;
        public static string Current_prepay_id;
        public static string Current_orderId;
        public static List<PayItem> PayItemListByWX = new List<PayItem>();
        public static List<PayItem> PayItemListByBankUnion = new List<PayItem>();
        public static List<PayMoneyValueInfo> PayMoneyValueInfoList = new List<PayMoneyValueInfo>();
        public static List<PayItem> PayItemListByAlipay = new List<PayItem>();
        public static PAYBYWAY SelectPayWay = PAYBYWAY.WEIXIN;
        public static bool isChange2Pay = false;
    }

    public class PayItem
    {
        public int ID;
        public int Value;
        public int Wallet;
    }

    /// <summary>
    /// Sorts by MoneyValue but uses ID for equality and hashing. Two items can therefore compare 0
    /// while not being Equal, or be Equal while comparing nonzero.
    /// </summary>
    public class PayMoneyValueInfo : IComparable<PayMoneyValueInfo>
    {
        public int ID;
        public string ProductID;
        public string ProductName;
        public int Wallet;

        public int MoneyValue;

        public int CompareTo(PayMoneyValueInfo other)
        {
            if (MoneyValue > other.MoneyValue)
            {
                return 1;
            }
            else if (MoneyValue == other.MoneyValue)
            {
                return 0;
            }
            return -1;
        }

        public override bool Equals(object obj)
        {
            if (! (obj is PayMoneyValueInfo))
                return false;

            PayMoneyValueInfo e = obj as PayMoneyValueInfo;

            // A null obj fails the is-check above, so e is non-null here.
            return e.ID == this.ID;
        }

        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        public override string ToString()
        {
            return ID.ToString() + "|" + MoneyValue;
        }
    }

    public int DeskIndex;
    public bool IsBegin;

    public SUserBaseInfo[] DeskUsers;

    public uint OwnerUserID;

    /// <summary>
    /// Empty seats are null entries. A six-seat desk with users at seats 0 and 3 returns 2.
    /// DeskUsers must be assigned before this is called.
    /// </summary>
    public int GetUserCount()
    {
        int count=0;
        for (int i = 0; i < DeskUsers.Length; i++)
        {
            if (DeskUsers[i] != null)
                count++;
        }
        return count;
    }

    /// <summary>
    /// Ascending by DeskIndex, so sorting a list puts desk 0 before desk 5.
    /// </summary>
    public int CompareTo(DeskInfo other)
    {
        if (this.DeskIndex < other.DeskIndex)
        {
            return -1;
        }
        else if (this.DeskIndex == other.DeskIndex)
        {

            return 0;
        }
        return 1;
    }
}
