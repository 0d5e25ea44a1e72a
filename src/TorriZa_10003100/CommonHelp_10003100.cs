/*
 * Static helpers for enums, NGUI widget colours, hex digits, battery level, time and number
 * formatting, splitting Chinese from Latin text, and random picks. SetWidgetColorBy16 reads its
 * digits through GetRadixASCII16To10 and hands the bytes to SetWidgetColorByRGBA, which clamps and
 * scales them. The plural colour setters loop over their single-widget forms. GetCNAndEN builds on
 * GetReg, and both random pickers draw from the shared GlobalRandom.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Ionic.Zlib;
using UnityEngine;

namespace TorriZa_10003100
{
    public class CommonHelp_10003100
    {
        /// <summary>
        /// One shared System.Random. Its instances are not thread-safe, so calls through it should
        /// stay on one thread.
        /// </summary>
        public static readonly System.Random GlobalRandom = new System.Random();

        public static string GetEnumDescription(Enum enumSubitem)
        {
            string strValue = enumSubitem.ToString();

            // Finds the enum member's field by name to read its DescriptionAttribute. The first
            // attribute's text is returned, or the member name if there is none.
            FieldInfo fieldinfo = enumSubitem.GetType().GetField(strValue);
            object[] objs = fieldinfo.GetCustomAttributes(typeof(DescriptionAttribute), false);   //获取描述属性
            if (objs == null || objs.Length == 0)     //当描述属性没有时，直接返回名称
                return strValue;
            DescriptionAttribute descriptionAttribute = (DescriptionAttribute)objs[0];
            return descriptionAttribute.Description;
        }

        public static T GetEnumTypeByIndex<T>(byte index)
        {
            // Enum.IsDefined needs the value's type to match T's underlying type, so this overload
            // suits byte-backed enums and throws ArgumentException for others. An unknown index
            // falls back to a member with value 255, then to default(T).
            if (Enum.IsDefined(typeof(T), index))
            {
                return (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), index));
            }
            else if (Enum.IsDefined(typeof(T), byte.MaxValue))
            {
                return (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), byte.MaxValue));
            }
            return default(T);

        }

        public static T GetEnumTypeByIndex<T>(int index)
        {
            // The same lookup for int-backed enums, falling back to a member with value
            // int.MaxValue, then to default(T), the zero value.
            if (Enum.IsDefined(typeof(T), index))
            {
                return (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), index));
            }
            else if (Enum.IsDefined(typeof(T), int.MaxValue))
            {
                return (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), Int32.MaxValue));
            }
            return default(T);

        }

        /// <summary>
        /// 用rgb值设置颜色
        /// </summary>
        /// <param name="widget"></param>
        /// <param name="r">0-255</param>
        /// <param name="g">0-255</param>
        /// <param name="b">0-255</param>
        public static bool SetWidgetColorByRGBA(UIWidget widget, int r, int g, int b, float a = 1)
        {
            if (widget)
            {
                // Channels are clamped (300 becomes 255, -5 becomes 0), then scaled to 0..1, so
                // 128 becomes about 0.502; alpha is clamped to 0..1.
                r = r < 0 ? 0 : r > 255 ? 255 : r;
                g = g < 0 ? 0 : g > 255 ? 255 : g;
                b = b < 0 ? 0 : b > 255 ? 255 : b;
                a = a < 0 ? 0 : a > 1 ? 1 : a;
                widget.color = new Color((float)r / 255, (float)g / 255, (float)b / 255, a);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 用字符串(0x..)设置颜色
        /// </summary>
        /// <param name="widget"></param>
        /// <param name="str16"></param>
        public static bool SetWidgetColorBy16(UIWidget widget, string str16, float alpha = 1)
        {
            if (widget != null && str16 != null && !string.IsNullOrEmpty(str16.Trim()))
            {
                // Six hex digits rrggbb are read, in either case. Shorter input is padded with '0'
                // on the right, so "ff" reads as "ff0000"; longer input keeps only its first six
                // characters.
                var chars = str16.ToLower().ToCharArray();
                var temp = new char[] { '0', '0', '0', '0', '0', '0' };

                int r = -1;
                int g = -1;
                int b = -1;

                if (chars.Length < 6)
                {
                    chars.CopyTo(temp, 0);
                }
                else if (chars.Length > 6)
                {
                    for (int i = 0; i < temp.Length; i++)
                    {
                        temp[i] = chars[i];
                    }
                }
                else
                {
                    temp = chars;
                }

                // Each pair forms one byte: "8" and "0" give 8 * 16 + 0 = 128. Any non-hex
                // character, such as '#' or 'x', returns false without touching the widget.
                var r1 = GetRadixASCII16To10(temp[0]);
                var r2 = GetRadixASCII16To10(temp[1]);
                if (r1 <= -1 || r2 <= -1)
                {
                    return false;
                }
                r = r1 * 16 + r2;

                var g1 = GetRadixASCII16To10(temp[2]);
                var g2 = GetRadixASCII16To10(temp[3]);
                if (g1 <= -1 || g2 <= -1)
                {
                    return false;
                }
                g = g1 * 16 + g2;


                var b1 = GetRadixASCII16To10(temp[4]);
                var b2 = GetRadixASCII16To10(temp[5]);
                if (b1 <= -1 || b2 <= -1)
                {
                    return false;
                }
                b = b1 * 16 + b2;

                return SetWidgetColorByRGBA(widget, r, g, b, alpha);

            }
            return false;
        }

        /// <summary>
        /// 用新颜色(实际运算后颜色)设置颜色
        /// </summary>
        /// <param name="widget"></param>
        /// <param name="color"></param>
        public static bool SetWidgetColorByNewColor(UIWidget widget, Color rgb)
        {
            if (widget != null)
            {
                widget.color = rgb;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same clamping and scaling as SetWidgetColorByRGBA, but returns the Color: (255, 128, 0)
        /// gives (1, about 0.502, 0, 1).
        /// </summary>
        public static Color TransFormRGBAToColor(float r, float g, float b, float a = 1)
        {
            r = r < 0 ? 0 : r > 255 ? 255 : r;
            g = g < 0 ? 0 : g > 255 ? 255 : g;
            b = b < 0 ? 0 : b > 255 ? 255 : b;
            a = a < 0 ? 0 : a > 1 ? 1 : a;

            return new Color((float)r / 255, (float)g / 255, (float)b / 255, a);
        }
        /// <summary>
        /// 用rgb值设置颜色
        /// </summary>
        /// <param name="widget"></param>
        /// <param name="r">0-255</param>
        /// <param name="g">0-255</param>
        /// <param name="b">0-255</param>
        public static bool SetWidgetsColorByRGBA(int r, int g, int b, int a = 1, params UIWidget[] widgets)
        {
            // Returns true for any non-empty array, even when single widgets are null and skipped.
            // Alpha is an int here, so only 0 or 1 survives the clamp.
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
        /// 用字符串(0x..)设置颜色
        /// </summary>
        /// <param name="widget"></param>
        /// <param name="str16"></param>
        public static bool SetWidgetsColorBy16(string str16, int alpha = 1, params UIWidget[] widgets)
        {
            // Returns true for any non-empty array whatever each widget's result. The int alpha
            // likewise ends up as 0 or 1.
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

        /// <summary>
        /// 用新颜色(实际运算后颜色)设置颜色
        /// </summary>
        /// <param name="widget"></param>
        /// <param name="color"></param>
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
        /// 数字转换 16---10
        /// </summary>
        /// <param name="c">字符 0-9  a-f</param>
        /// <returns></returns>
        public static int GetRadix16To10(char c)
        {
            int i = -1;
            // Case-insensitive: 'A' and 'a' both give 10, and anything outside 0-9 and a-f gives
            // -1.
            switch (c.ToString().ToLower())
            {
                case "0": i = 0; break;
                case "1": i = 1; break;
                case "2": i = 2; break;
                case "3": i = 3; break;
                case "4": i = 4; break;
                case "5": i = 5; break;
                case "6": i = 6; break;
                case "7": i = 7; break;
                case "8": i = 8; break;
                case "9": i = 9; break;
                case "a": i = 10; break;
                case "b": i = 11; break;
                case "c": i = 12; break;
                case "d": i = 13; break;
                case "e": i = 14; break;
                case "f": i = 15; break;
                default: break;
            }
            return i;
        }

        /// <summary>
        /// 数字转换 10---16
        /// </summary>
        /// <param name="i">数字</param>
        /// <returns></returns>
        public static string GetRadix10To16(int i)
        {
            // Upper-case hex without padding: 255 gives "FF" and 10 gives "A"; -1 gives its
            // two's-complement form "FFFFFFFF".
            return i.ToString("X");
        }

        /// <summary>
        /// ASCII码 16---10
        /// </summary>
        /// <param name="c">字符 0-9  a-f</param>
        /// <returns></returns>
        public static int GetRadixASCII16To10(char c)
        {
            // A character outside ASCII encodes as '?' and so maps to -1.
            var temp = Encoding.ASCII.GetBytes(c.ToString());
            var v = (int)temp[0];
            // '0'..'9' are codes 48..57 and give 0..9. 'a'..'f' are 97..102, and subtracting 87
            // gives 10..15, so 'c' (99) gives 12. Upper-case letters give -1, so callers
            // lower-case the text first.
            if (v >= 48 && v <= 57)
            {
                return v - 48;
            }
            else if (v >= 97 && v <= 102)
            {
                return v - 87;
            }
            return -1;
        }

        /// <summary>
        /// 获取电池容量
        /// </summary>
        /// <returns></returns>
        public static int GetBatteryCapability()
        {
            try
            {
                // Reads the battery percentage file exposed by Linux-based systems such as
                // Android; where it is absent the read throws and the method returns -1.
                var result = System.IO.File.ReadAllText(@"/sys/class/power_supply/battery/capacity");
                if (!string.IsNullOrEmpty(result))
                {
                    int power = -1;
                    // int.TryParse accepts surrounding whitespace, so "85\n" gives 85; text that
                    // does not parse gives -1.
                    if (int.TryParse(result, out power))
                    {
                        return power;
                    }
                    return -1;
                }
                return -1;
            }
            catch (Exception ex)
            {
                Debug.Log("Failed to read battery power; " + ex.Message);
            }
            return -1;

        }

        /// <summary>
        /// 获取时间格式(00:00)
        /// </summary>
        /// <returns></returns>
        public static string GetTime()
        {
            // Two-digit hour and minute from the local clock, so 9:05 gives "09:05".
            return string.Format("{0:d2}:{1:d2}", DateTime.Now.Hour, DateTime.Now.Minute);
        }

        /// <summary>
        /// 时间格式(00:00:00)
        /// </summary>
        /// <returns></returns>
        public static DateTime GetTime(int second)
        {
            // The seconds become an offset from midnight on 1 January of year 1, so 3725 gives a
            // time part of 01:02:05. A negative count throws, because the result would come before
            // DateTime.MinValue.
            TimeSpan ts = new TimeSpan(0, 0, second);
            return new DateTime(1, 1, 1).Add(ts);
        }

        /// <summary>
        /// 格式化显示 万为单位
        /// </summary>
        /// <param name="num"></param>
        public static string FormatNumToWan(int num)
        {
            string result = "0";
            // Zero and negative numbers give "0".
            if (num <= 0) { return result; }
            int temp = num / 10000;
            if (temp > 0)
            {
                if ((num / 1000) <= 0)
                {
                    result = string.Format("{0}万", temp);
                }
                else
                {
                    // For 123456, temp is 12 and the remainder 3456 gives the tenths digit 3, so
                    // the result is "12.3万"; 10000 gives "1.0万". The tenths digit is truncated,
                    // not rounded.
                    num = num % 10000;
                    result = string.Format("{0}.{1}万", temp, num / 1000);
                }
            }
            else
            {
                // Below 10000 the plain number is shown, so 9999 gives "9999".
                result = string.Format("{0}", num);
            }
            return result;
        }

       public static void GetCNAndEN(string str, out string cnResult, out string enResult)
        {
            // The first class covers the common CJK ideograph block; the second keeps ASCII
            // letters, digits and whitespace. "abc 中文12" gives "中文" and "abc 12", and punctuation
            // goes into neither.
            var listCNTemp = GetReg(str, "[一-龥]+");
            var listENTemp = GetReg(str, @"[0-9a-zA-Z\s]+");
            var sb = new StringBuilder();
            for (var i = 0; i < listCNTemp.size; i++)
            {
                var item = listCNTemp[i];
                if (item != null)
                {
                    sb.Append(item);
                }
            }
            cnResult = sb.ToString();

            sb.Length = 0;
            for (var i = 0; i < listENTemp.size; i++)
            {
                var item = listENTemp[i];
                if (item != null)
                {
                    sb.Append(item);
                }
            }

            enResult = sb.ToString();
            sb.Length = 0;
        }

       public static BetterList<string> GetReg(string str, string regex)
        {
            var result = new BetterList<string>();
            Regex r = new Regex(regex);
            // Every non-overlapping match is collected in order; no match gives an empty list.
            foreach (Match item in r.Matches(str))
            {
                if (item != null)
                {
                    result.Add(item.Value);
                }
            }
            return result;
        }

        public static bool IsChineseChat(string ch)
        {
            Regex r = new Regex("[一-龥]+");
            // True if at least one such ideograph appears anywhere in the text.
            return r.IsMatch(ch);
        }
        /// <summary>
        /// 在数组中随机的获取指定数量的不重复的数字
        /// </summary>
        /// <param name="sourceArray">数字范围</param>
        /// <param name="count">获取数量</param>
        /// <returns></returns>
        public static List<object>  GetRandomListNoRepeat(List<object> sourceArray, int count)
        {
            var result = new List<object>();
            // Asking for more items than exist logs an error and returns an empty list; a count of
            // zero or less also returns an empty list.
            if (count > sourceArray.Count)
            {
                Debug.LogError("out of rang");
                return result;
            }

            var length = sourceArray.Count;
            for (var i = 0; i < length; i++)
            {
                if (i >= count) 
                    break;
                // A partial Fisher–Yates shuffle from the end: each pick swaps a random unpicked
                // element into the last unpicked slot, so no element is picked twice. With 5 items
                // and count 2, an r in 0..4 swaps into index 4, then an r in 0..3 into index 3.
                // The caller's list is reordered in place.
                var r = GlobalRandom.Next(0, length - i);
                var t = length - i - 1;
                var temp = sourceArray[r];
                sourceArray[r] = sourceArray[t];
                sourceArray[t] = temp;
                result.Add(temp);
            }
            return result;
        }

        public static List<int> GetRandomListNoRepeat(List<int> sourceArray, int count)
        {
            var result = new List<int>();
            if (count > sourceArray.Count)
            {
                Debug.LogError("out of rang");
                return result;
            }

            var length = sourceArray.Count;
            for (var i = 0; i < length; i++)
            {
                if (i >= count) 
                    break;
                // The same algorithm for ints, and it also reorders the caller's list.
                var r = GlobalRandom.Next(0, length - i);
                var t = length - i - 1;
                var temp = sourceArray[r];
                sourceArray[r] = sourceArray[t];
                sourceArray[t] = temp;
                result.Add(temp);
               
            }
            return result;
        }
        
    }
}
