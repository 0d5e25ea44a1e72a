/*
 * Holds the notice data types and builds signed query strings for web requests.
 * ParameterUtils.CreateSign sorts a parameter list with ParameterComparer and joins each value
 * followed by "&". It then appends a fixed key string and hashes the whole text with
 * CommonManager.GetMD5. GetParamesQuery writes name=value pairs and ends with sign=<that hash>.
 * The JJHall and SyveTix variants instead build an unsigned path of name/value segments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Linq;
using UnityEngine;

/// <summary>
/// 图片及词语广告
/// </summary>
public class ImageNotice : IComparable<ImageNotice>
{
    public int ID;//ID
    public string ImgUrl = string.Empty; //ICON
    public string PhoneImgUrl = string.Empty;//手机显示ICON
    public string Name;//名字
    public string WebUrl;//链接
    public int Version;

    //IComparable下面是实现了接口后必须重载的函数,由于采用了List保存数据,因此只实现了排序的API
    public int CompareTo(ImageNotice other)
    {
        // Sorts by ID descending: a notice with ID 5 comes before one with ID 3, and equal IDs
        // compare as 0.
        if (this.ID > other.ID) return -1;
        else if (this.ID == other.ID) return 0;
        return 1;
    }

}

/// <summary>
/// 词语广告
/// </summary>
public class WordNotice
{
    public int ID;//ID
    public string Title;//名字
    public string Date;//日期
}

public sealed class Parameter
{
    private string name;
    private string value;

    public Parameter(string _name, string _value)
    {
        name = _name;
        value = _value;
    }

    public string Name
    {
        get { return name; }
        set { this.name = value; }
    }

    public string Value
    {
        set { this.value = value; }
        get { return this.value; }
    }
}

public static class ParameterUtils
{
    public static string CreateSign(List<Parameter> param)
    {
        // Sorts the caller's list in place, so after the call the caller sees it ordered by name,
        // then by value.
        param.Sort(new ParameterComparer());
        StringBuilder str = new StringBuilder();
        foreach (Parameter p in param)
        {
            // Only values enter the signed text; names only set the order. For example {b=2, a=1}
            // becomes "1&2&" followed by the key.
            str.Append(p.Value + "&");
        }
        str.Append("SIGN_KEY_PLACEHOLDER");
        return CommonManager.GetMD5(str.ToString());
    }

    public static string GetParamesQuery(List<Parameter> param)
    {
        // A null or empty list gives an empty string and no sign at all.
        if (param == null || param.Count == 0)
            return string.Empty;

        StringBuilder strNotice = new StringBuilder();
        foreach (Parameter p in param)
        {
            strNotice.AppendFormat("{0}={1}&", p.Name, p.Value);
        }

        // The pairs are written before CreateSign runs, so the query keeps the caller's order even
        // though the list is left sorted afterwards.
        strNotice.AppendFormat("{0}={1}", "sign", CreateSign(param));
        return strNotice.ToString();
    }

    public static string GetParamesQuery_SyveTix(List<Parameter> param)
    {
        return GetParamesQuery_JJHall(param);
    }

    public static string GetParamesQuery_JJHall(List<Parameter> param)
    {
        if (param == null || param.Count == 0)
            return string.Empty;

        StringBuilder strNotice = new StringBuilder();
        foreach (Parameter p in param)
        {
            // Each pair becomes "name/value/", so the result ends with a slash and carries no
            // sign; for example {a=1} gives "a/1/".
            strNotice.AppendFormat("{0}/{1}/", p.Name, p.Value);
        }

        return strNotice.ToString();
    }
}

public class ParameterComparer : IComparer<Parameter>
{
    public int Compare(Parameter x, Parameter y)
    {
        if (x.Name == y.Name)
        {
            // Names are compared first and values only break ties, using the culture-aware
            // string.Compare overload.
            return string.Compare(x.Value, y.Value);
        }
        else
        {
            return string.Compare(x.Name, y.Name);
        }
    }
}
