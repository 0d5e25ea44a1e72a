/*
 * Static helpers used by UI and game code: enum lookup by value or description, NGUI widget
 * colouring from 0–255 channels or six-digit hex text, and hex digit conversion. It also reads the
 * battery level, formats clock times and counts in units of ten thousand (万), and splits text into
 * Chinese and alphanumeric runs. A shared Random draws picks without repeats. The hex colour path
 * parses two digits per channel with GetRadixASCII16To10 and hands the values to
 * SetWidgetColorByRGBA, which clamps them and builds the Color.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace TorriZa_Shuihu
{
    public class CommonHelp
    {
        /// <summary>
        /// 获取枚举描述
        /// </summary>
        /// <param name="enumSubitem"></param>
        /// <returns></returns>
        public static string GetEnumDescription(Enum enumSubitem)
        {
            string strValue = enumSubitem.ToString();

            // Each enum member is a public static field named after it, so its attributes can be
            // read by looking up the field with that name.
            FieldInfo fieldinfo = enumSubitem.GetType().GetField(strValue);

            object[] objs = fieldinfo.GetCustomAttributes(typeof(DescriptionAttribute), false);//获取描述属性

            // Members without a DescriptionAttribute fall back to their own name.
            if (objs == null || objs.Length == 0)
            {
                return strValue;
            }
            DescriptionAttribute da = (DescriptionAttribute)objs[0];

            return da.Description;
        }

        /// <summary>
        /// 按Index值返回枚举类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="index"></param>
        /// <returns></returns>
        public static T GetEnumTypeByIndex<T>(byte index)
        {
            // Enum.IsDefined throws when the value's type differs from the enum's underlying type,
            // so this overload needs an enum based on byte.
            if (Enum.IsDefined(typeof(T), index))
            {
                return (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), index));
            }
            else if (Enum.IsDefined(typeof(T), (byte)0xff))
            {
                return
                 (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), (byte)0xff));
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// 按Index值返回枚举类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="index"></param>
        /// <returns></returns>
        public static T GetEnumTypeByIndex<T>(int index)
        {
            // Same lookup for int-based enums, with int.MaxValue as the fallback member value.
            if (Enum.IsDefined(typeof(T), index))
            {
                return (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), index));
            }
            else if (Enum.IsDefined(typeof(T), int.MaxValue))
            {
                return
                 (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), int.MaxValue));
            }
            else
            {
                return default(T);
            }
        }

        /// <summary>
        /// 根据数字设置控件颜色（0-255)
        /// </summary>
        /// <param name="widget"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="a"></param>
        /// <returns></returns>
        public static bool SetWidgetColorByRGBA(UIWidget widget, int r, int g, int b, float a = 1.0f)
        {
            if (widget)
            {
                // Channels are clamped to 0..255 before scaling to 0..1, e.g. r = 300 becomes 255
                // and gives 1.0; alpha is clamped to 0..1.
                r = r < 0 ? 0 : r > 255 ? 255 : r;
                g = g < 0 ? 0 : g > 255 ? 255 : g;
                b = b < 0 ? 0 : b > 255 ? 255 : b;
                a = a < 0.0f ? 0.0f : a > 1.0f ? 1.0f : a;

                widget.color = new Color(
                    (r / 255f),
                    (g / 255f),
                    (b / 255f),
                     a);
                return true;
            }
            return false;
        }

        /// <summary>
        ///根据16进制的颜色值设置控件颜色
        /// </summary>
        /// <param name="widget"></param>
        /// <param name="str16"></param>
        /// <param name="alpha"></param>
        /// <returns></returns>
        public static bool SetWidgetColorBy16(UIWidget widget, string str16, float alpha = 1)
        {
            if (widget != null && str16 != null && !string.IsNullOrEmpty(str16.Trim()))
            {
                // Lower-casing lets upper-case hex digits through, since GetRadixASCII16To10 only
                // accepts '0'-'9' and 'a'-'f'.
                char[] temp = str16.ToLower().ToCharArray();
                char[] t16 = new char[] { '0', '0', '0', '0', '0', '0' };
                int r = -1, g = -1, b = -1;
                // Short input is padded on the right with '0', e.g. "ff" reads as "ff0000", red;
                // longer input uses only its first six characters.
                if (temp.Length < 6)
                {
                    temp.CopyTo(t16, 0);
                }
                else if (temp.Length > 6)
                {
                    for (int i = 0; i < t16.Length; i++)
                    {
                        t16[i] = temp[i];
                    }
                }
                else
                {
                    t16 = temp;
                }

                int ti = GetRadixASCII16To10(t16[0]);
                int ti2 = GetRadixASCII16To10(t16[1]);
                // Any non-hex character among the six, such as a leading '#', makes it return
                // false without changing the widget.
                if (ti < 0 || ti2 < 0)
                {
                    return false;
                }
                // Two digits form one channel, e.g. "8" and "0" give 8 * 16 + 0 = 128.
                r = ti * 16 + ti2;

                ti = GetRadixASCII16To10(t16[2]);
                ti2 = GetRadixASCII16To10(t16[3]);
                if (ti < 0 || ti2 < 0)
                {
                    return false;
                }
                g = ti * 16 + ti2;

                ti = GetRadixASCII16To10(t16[4]);
                ti2 = GetRadixASCII16To10(t16[5]);
                if (ti < 0 || ti2 < 0)
                {
                    return false;
                }
                b = ti * 16 + ti2;

                return SetWidgetColorByRGBA(widget, r, g, b, alpha);
            }
            return false;
        }


        public static bool SetWidgetColorByNewColor(UIWidget widget, Color rgb)
        {
            if (widget != null)
            {
                widget.color = rgb;
                return true;
            }
            return false;
        }

        public static Color TransFormRGBAToColor(float r, float g, float b, float a = 1.0f)
        {
            // Same clamping as SetWidgetColorByRGBA, but returns the Color instead of applying it.
            r = (r < 0) ? 0 : ((r > 255) ? 255 : r);
            g = (g < 0) ? 0 : ((g > 255) ? 255 : g);
            b = (b < 0) ? 0 : ((b > 255) ? 255 : b);
            a = (a < 0.0f) ? 0.0f : ((a > 1.0f) ? 1.0f : a);

            return new Color((r / 255f), (g / 255f), (b / 255f), a);
        }



        public static bool SetWidgetsColorByRGBA(int r, int g, int b, int a = 1, params UIWidget[] widgets)
        {
            // Returns true for any non-empty array, even when calls for single widgets return
            // false.
            if (widgets != null && widgets.Length > 0)
            {
                foreach (var widget in widgets)
                {
                    SetWidgetColorByRGBA(widget, r, g, b, a);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        ///根据16进制的颜色值设置控件颜色
        /// </summary>
        /// <param name="str16"></param>
        /// <param name="alpha"></param>
        /// <param name="widgets"></param>
        /// <returns></returns>
        public static bool SetWidgetsColorBy16(string str16, int alpha = 1, params UIWidget[] widgets)
        {
            if (widgets != null && widgets.Length > 0)
            {
                foreach (var widget in widgets)
                {
                    SetWidgetColorBy16(widget, str16, alpha);
                }
                return true;
            }
            return false;
        }

        public static bool SetWidgetsColorByNewColor(Color rgb, params UIWidget[] widgets)
        {
            if (widgets != null && widgets.Length > 0)
            {
                foreach (var widget in widgets)
                {
                    SetWidgetColorByNewColor(widget, rgb);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 16进制转换到10进制
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static int GetRadix16To10(char c)
        {
            int result = -1;
            // Case-insensitive, and -1 for any character that is not a hex digit.
            switch (c.ToString().ToLower())
            {
                case "0":
                    result = 0;
                    break;
                case "1":
                    result = 1;
                    break;
                case "2":
                    result = 2;
                    break;
                case "3":
                    result = 3;
                    break;
                case "4":
                    result = 4;
                    break;
                case "5":
                    result = 5;
                    break;
                case "6":
                    result = 6;
                    break;
                case "7":
                    result = 7;
                    break;
                case "8":
                    result = 8;
                    break;
                case "9":
                    result = 9;
                    break;
                case "a":
                    result = 10;
                    break;
                case "b":
                    result = 11;
                    break;
                case "c":
                    result = 12;
                    break;
                case "d":
                    result = 13;
                    break;
                case "e":
                    result = 14;
                    break;
                case "f":
                    result = 15;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 10进制转换到16进制
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static string GetRadix10To16(int i)
        {
            // "X" gives upper-case hex without padding, e.g. 255 gives "FF" and 10 gives "A".
            return i.ToString("X");
        }

        /// <summary>
        /// 16进制字符转换到10进制
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static int GetRadixASCII16To10(char c)
        {
            // ASCII encoding turns any non-ASCII character into '?', which falls outside both
            // ranges and gives -1.
            int i = (int)Encoding.ASCII.GetBytes(c.ToString())[0];
            // 48..57 are '0'..'9' and 97..102 are 'a'..'f'; e.g. 'c' is 99, and 99 - 87 = 12.
            if (i >= 48 && i <= 57)
            { return i - 48; }
            else if (i >= 97 && i <= 102)
            { return i - 87; }
            return -1;
        }

        /// <summary>
        /// Returns the level read from the Linux power-supply file, or -1 if it is missing, empty,
        /// unreadable or not a whole number.
        /// </summary>
        public static int GetBatteryCapability()
        {
            try
            {
                string realCapability = File.ReadAllText("/sys/class/power_supply/battery/capacity");

                if (!string.IsNullOrEmpty(realCapability))
                {
                    int capability = -1;

                    // int.TryParse accepts leading and trailing whitespace, so the trailing
                    // newline in the file does not fail the parse.
                    if (int.TryParse(realCapability, out capability))
                    {
                        return capability;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception err)
            {
                Debuger.Log("Failed to read battery power; " + err.Message);
            }
            return -1;
        }

        public static string GetTime()
        {
            // 24-hour hour and minute, each padded to two digits, e.g. "09:05".
            return string.Format("{0:d2}:{1:d2}", System.DateTime.Now.Hour, System.DateTime.Now.Minute);
        }

        public static DateTime GetTime(int second)
        {
            // The seconds become a DateTime counted from DateTime's minimum value, so its Hour,
            // Minute and Second show the span, e.g. 3725 gives 1, 2 and 5.
            TimeSpan timeSpan = new TimeSpan(0, 0, second);

            return new DateTime(timeSpan.Ticks);
        }

        /// <summary>
        /// 数字转万数
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string FormatNumToWan(int num)
        {
            var result = "0";
            // Zero and negative numbers both give "0".
            if (num <= 0)
            {
                return result;
            }

            int numW = num / 10000;
            if (numW > 0)
            {
                // The tens-of-thousands count and one truncated decimal: 123456 gives 12 and 3456
                // / 1000 = 3, so "12.3万"; 120500 gives "12万"; below 10000 the plain number.
                if ((num % 10000 / 1000) <= 0)
                {
                    result = string.Format("{0}万", numW);
                }
                else
                {
                    num = num % 10000;
                    result = string.Format("{0}.{1}万", numW, (num / 1000));
                }
            }
            else
            {
                result = string.Format("{0}", num);
            }
            return result;
        }

        /// <summary>
        /// 截取中英文
        /// </summary>
        /// <param name="str"></param>
        /// <param name="cnResult"></param>
        /// <param name="enResult"></param>
        public static void GetCNAndEN(string str, out string cnResult, out string enResult)
        {
            // The range 一-龥 covers the common CJK ideographs; each pattern's matches are joined in
            // order, so "ab 中文12" gives "中文" and "ab 12".
            var cn = GetReg(str, "[一-龥]+");
            var en = GetReg(str, "[0-9a-zA-Z\\s]+");
            var sb = new StringBuilder();
            for (var i = 0; i < cn.size; ++i)
            {
                var s = cn[i];
                if (s != null)
                {
                    sb.Append(s);
                }
            }
            cnResult = sb.ToString();
            // Emptying the builder lets both results share it.
            sb.Length = 0;

            for (var i = 0; i < en.size; ++i)
            {
                var s = en[i];
                if (s != null)
                {
                    sb.Append(s);
                }
            }
            enResult = sb.ToString();

            sb.Length = 0;
        }

        public static BetterList<string> GetReg(string str, string regex)
        {
            BetterList<string> bl = new BetterList<string>();

            // The pattern is compiled on each call and matches come back in order of position.
            Regex reg = new Regex(regex);
            foreach (Match m in reg.Matches(str))
            {
                if (m != null)
                {
                    bl.Add(m.Value);
                }
            }

            return bl;
        }

        public static bool IsChineseChat(string ch)
        {
            // True if any character in the string lies in the ideograph range, not only if all do.
            Regex reg = new Regex("[一-龥]+");

            return reg.IsMatch(ch);
        }

        /// <summary>
        /// Shared by both GetRandomListNoRepeat overloads.
        /// </summary>
        public static readonly System.Random GlobalRandom = new System.Random();
        private static Dictionary<string, int> _nameMap;

        //获取不重复随机数
        public static List<object> GetRandomListNoRepeat(List<object> sourceArray, int count)
        {
            var result = new List<object>();

            // Asking for more items than exist logs an error and returns an empty list; a count of
            // zero or less also gives an empty list.
            if (count > sourceArray.Count)
            {
                Debug.LogError("out of rang");
                return result;
            }

            var sourceCount = sourceArray.Count;
            for (var i = 0; i < sourceCount; i++)
            {
                if (i >= count)
                {
                    break;
                }

                // Partial shuffle from the end: a random index among the first Count - i entries,
                // none of them picked yet, is swapped into the last open slot.
                int random = GlobalRandom.Next(0, sourceCount - i);

                int index = sourceCount - i - 1;

                var temp = sourceArray[random];
                sourceArray[random] = sourceArray[index];
                sourceArray[index] = temp;
                // The caller's list is changed in place; its last count entries end up as the
                // picks, in reverse order of the result.
                result.Add(temp);

            }

            return result;
        }

        //获取不重复随机数
        public static List<int> GetRandomListNoRepeat(List<int> sourceArray, int count)
        {
            var result = new List<int>();

            if (count > sourceArray.Count)
            {
                Debug.LogError("out of rang");
                return result;
            }

            var sourceCount = sourceArray.Count;
            for (var i = 0; i < sourceCount; i++)
            {
                if (i >= count)
                {
                    break;
                }

                // Same draw as the object overload, e.g. for [1,2,3,4] and count 2, drawing 1 then
                // 0 gives [2,1] and leaves the list [3,4,1,2].
                int random = GlobalRandom.Next(0, sourceCount - i);

                int index = sourceCount - i - 1;

                var temp = sourceArray[random];
                sourceArray[random] = sourceArray[index];
                sourceArray[index] = temp;
                result.Add(temp);
            }

            return result;
        }
    }
}
