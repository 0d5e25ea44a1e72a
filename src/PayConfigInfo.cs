/*
 * Shared payment state and records: static pay item lists per channel, a list of priced products,
 * the selected channel and the current order identifiers, plus an order-check record.
 * PayMoneyValueInfo sorts by MoneyValue but uses ID for equality and hashing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PayConfigInfo
{
    /// <summary>
    /// These static fields are shared across the process, and every list starts empty.
    /// </summary>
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
    public string Title;
    public int ID;
    public int Value;
    public int GiveGold;
    public int Wallet;
}

public class CheckPayItem
{
    public int m_unSize;
    public int m_unUin;
    public int m_unOrderID;
    public int m_unAmount;
}

public class PayMoneyValueInfo : IComparable<PayMoneyValueInfo>
{
    public int ID;//计费点ID
    public string ProductID;
    public string ProductName;
    public int Wallet;

    public int MoneyValue;

    /// <summary>
    /// Ascending by price, so sorting puts a MoneyValue of 6 before 30. Equal prices compare as 0
    /// even when the IDs differ.
    /// </summary>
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
        if (!(obj is PayMoneyValueInfo))
            return false;

        PayMoneyValueInfo e = obj as PayMoneyValueInfo;

        // Equality ignores price: two entries with ID 3 are equal and hash alike even at different
        // MoneyValue, so List.Contains and Remove match on ID.
        return e.ID == this.ID;
    }

    public override int GetHashCode()
    {
        return this.ID.GetHashCode();
    }

    public override string ToString()
    {
        // For ID 3 and MoneyValue 30 this returns "3|30".
        return ID.ToString() + "|" + MoneyValue;
    }
}
