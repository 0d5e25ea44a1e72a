/*
 * Static helpers used by the game's UI code. They look up enums by description or numeric value,
 * color NGUI widgets from RGBA values or hex text, convert hex digits, read the battery level from
 * a sysfs file, format times and numbers (counts of ten thousand as 万), and split text into runs
 * of CJK and alphanumeric characters with regexes. GlobalRandom is the single shared generator
 * used by all three no-repeat sampling overloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Game_12205500
{
    /// <summary>
    /// 公共类
    /// </summary>
    public class CommonHelp
    {
        /// <summary>
        /// System.Random is not thread-safe, so the sampling helpers that share this instance
        /// should be called from one thread.
        /// </summary>
        public static readonly System.Random GlobalRandom = new System.Random();
        public static string GetEnumDescription(Enum enumSubitem)
        {
            
            // The field is looked up by the ToString name, so this works only for values that are
            // exactly one declared member. A member without a DescriptionAttribute returns its own
            // name.
            string strValue = enumSubitem.ToString();
            FieldInfo fieldinfo = enumSubitem.GetType().GetField(strValue);
            object[] objs = fieldinfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (objs == null || objs.Length == 0) return strValue;
            DescriptionAttribute da = (DescriptionAttribute)objs[0];
            return da.Description;

        }

        /// <summary>
        /// 通过枚举类型+索引获得对应的值
        /// byte类型的索引
        /// </summary>
        /// <typeparam name="T">定义的枚举类型</typeparam>
        /// <param name="index">索引</param>
        /// <returns>枚举类型对应的值</returns>
        public static T GetEnumTypeByIndex<T>(byte index)
        {
            // Enum.IsDefined throws an ArgumentException when the boxed byte does not match the
            // enum's underlying type, so T must be a byte-based enum. Example: with members A=0,
            // B=1 and Unknown=255, index 7 returns Unknown. Without a 255 member the result is
            // default(T), the 0 value.
            if (Enum.IsDefined(typeof(T), index))
                return (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), index));
            //如果当前后台指定字段对应枚举中不存在，则用默认值
            if (Enum.IsDefined(typeof(T), byte.MaxValue))
                return (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), byte.MaxValue));

            return default(T);
        }

        /// <summary>
        /// 通过枚举类型+索引获得对应的值
        /// int 类型的索引
        /// </summary>
        /// <typeparam name="T">定义的枚举类型</typeparam>
        /// <param name="index">索引</param>
        /// <returns>枚举类型对应的值</returns>
        public static T GetEnumTypeByIndex<T>(int index)
        {
            // Same lookup for int-based enums. An undefined index falls back to the member whose
            // value is int.MaxValue if there is one, otherwise to default(T).
            if (Enum.IsDefined(typeof(T), index))
                return (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), index));
            //如果当前后台指定字段对应枚举中不存在，则用默认值
            if (Enum.IsDefined(typeof(T), int.MaxValue))
                return (T)Enum.Parse(typeof(T), Enum.GetName(typeof(T), int.MaxValue));

            return default(T);
        }
        /// <summary>
        /// 根据RGBA设置文本颜色
        /// </summary>
        /// <param name="widget"></param>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="a"></param>
        /// <returns>成功失败</returns>
        public static bool SetWidgetColorByRGBA(UIWidget widget, int r, int g, int b, float a = 1)
        {
            if (widget)
            {
                // Each channel is clamped to 0–255 and alpha to 0–1, then divided into Unity's 0–1
                // range. For example r = 300 becomes 255 → 1.0, and r = 128 becomes about 0.502.
                r = r < 0 ? 0 : r > 255 ? 255 : r;
                g = g < 0 ? 0 : g > 255 ? 255 : g;
                b = b < 0 ? 0 : b > 255 ? 255 : b;
                a = a < 0 ? 0 : a > 1 ? 1 : a;
                widget.color = new Color(r / 255f, g / 255f, b / 255f, a);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据16进制RGB设置文本颜色
        /// </summary>
        /// <param name="widget"></param>
        /// <param name="str16"></param>
        /// <param name="alpha"></param>
        /// <returns>成功失败</returns>
        public static bool SetWidgetColorBy16(UIWidget widget, string str16, float alpha = 1)
        {
            if (widget != null)
            {
                // Null text and text that is only whitespace return false and leave the widget
                // unchanged.
                if (str16 != null && !string.IsNullOrEmpty(str16.Trim()))
                {
                    // The text is lowercased because GetRadixASCII16To10 accepts only 0-9 and a-f.
                    char[] rgb = str16.ToLower().ToCharArray();
                    char[] rgb6 = { '0', '0', '0', '0', '0', '0' };
                    int R = -1;
                    int G = -1;
                    int B = -1;

                    // Shorter text fills from the left and the rest stays '0', so "ff" becomes
                    // "ff0000". Longer text keeps its first six characters, so "ff8800cc" becomes
                    // "ff8800". A leading '#' is not stripped, so "#ff8800" fails on its first
                    // character.
                    if (rgb.Length < 6)
                    {
                        rgb.CopyTo(rgb6, 0);
                    }
                    else if (rgb.Length > 6)
                    {
                        for (int i = 0; i < rgb6.Length; i++)
                        {
                            rgb6[i] = rgb[i];
                        }
                    }
                    else rgb6 = rgb;

                    int R16_1 = CommonHelp.GetRadixASCII16To10(rgb6[0]);
                    int R16_2 = CommonHelp.GetRadixASCII16To10(rgb6[1]);
                    if (R16_1 < 0 || R16_2 < 0) return false;
                    // Each pair is read as high * 16 + low, for example "8a" → 8 * 16 + 10 = 138.
                    // Any non-hex character returns false before the widget is touched.
                    R = R16_1 * 16 + R16_2;

                    int G16_1 = CommonHelp.GetRadixASCII16To10(rgb6[2]);
                    int G16_2 = CommonHelp.GetRadixASCII16To10(rgb6[3]);
                    if (G16_1 < 0 || G16_2 < 0) return false;
                    G = G16_1 * 16 + G16_2;

                    int B16_1 = CommonHelp.GetRadixASCII16To10(rgb6[4]);
                    int B16_2 = CommonHelp.GetRadixASCII16To10(rgb6[5]);
                    if (B16_1 < 0 || B16_2 < 0) return false;
                    B = B16_1 * 16 + B16_2;

                    return CommonHelp.SetWidgetColorByRGBA(widget, R, G, B, alpha);
                }
            }
            return false;
        }

        /// <summary>
        /// 根据新的颜色值设置文本颜色
        /// </summary>
        /// <param name="widget"></param>
        /// <param name="rgb"></param>
        /// <returns>成功失败</returns>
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
        /// 转换
        /// </summary>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="a"></param>
        /// <returns></returns>
        public static Color TransFormRGBAToColor(float r, float g, float b, float a = 1)
        {
            // The same clamping as SetWidgetColorByRGBA, but the channels are floats and no widget
            // is involved.
            r = r < 0 ? 0 : r > 255 ? 255 : r;
            g = g < 0 ? 0 : g > 255 ? 255 : g;
            b = b < 0 ? 0 : b > 255 ? 255 : b;
            a = a < 0 ? 0 : a > 1 ? 1 : a;
            return new Color(r / 255f, g / 255f, b / 255f, a);
        }
        /// <summary>
        /// 批量设置文本颜色
        /// </summary>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="a"></param>
        /// <param name="widgets"></param>
        /// <returns>成功失败</returns>
        public static bool SetWidgetsColorByRGBA(int r, int g, int b, int a = 1, params UIWidget[] widgets)
        {
            // Alpha is an int here, so after clamping it can only be fully transparent (0 or less)
            // or opaque (1 or more). True is returned for any non-empty array, even when some
            // widgets are null and skipped.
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
        /// 批量设置文本颜色
        /// </summary>
        /// <param name="str16"></param>
        /// <param name="alpha"></param>
        /// <param name="widgets"></param>
        /// <returns>成功失败</returns>
        public static bool SetWidgetsColorBy16(string str16, int alpha = 1, params UIWidget[] widgets)
        {
            // True is returned for any non-empty array, whether or not the hex text could be
            // parsed. Like the RGBA batch version, alpha is an int, so it ends up either 0 or 1.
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
        /// 批量设置文本颜色
        /// </summary>
        /// <param name="rgb"></param>
        /// <param name="widgets"></param>
        /// <returns>成功失败</returns>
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

        //char 类型的 16 转换为 10,其他类型转换为该类型
        //类型转换不同，所以分开写
        public static int GetRadix16To10(char c)
        {
            int result = -1;
            // The character is lowercased through its string form, so 'A' and 'a' both give 10.
            // Anything outside 0-9 and a-f gives -1.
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
                default:
                    result = -1;
                    break;
            }
            return result;
        }
        //10 转换为 16
        public static string GetRadix10To16(int i)
        {
            // Format "X" gives uppercase hex without padding: 255 → "FF" and 10 → "A". Negative
            // numbers show their two's-complement form, so -1 → "FFFFFFFF".
            return i.ToString("X");
        }

        //ASCII 16转换为10        
        public static int GetRadixASCII16To10(char c)
        {
            int result = -1;
            // Encoding.ASCII turns a non-ASCII character into '?' (0x3F), which lies outside both
            // accepted ranges and so gives -1.
            byte[] bytes = Encoding.ASCII.GetBytes(c.ToString());
            byte b = bytes[0];

            //数字
            if (b >= 0X30 && b <= 0X39)
            {
                result = b - 0X30;
            }
            //小写字母
            else if (b >= 0X61 && b <= 0X66)
            {
                result = b - 0X61 + 10;
            }
            else
            {
                result = -1;
            }
            return result;
        }

        public static int GetBatteryCapability()
        {
            try
            {
                // A Linux sysfs path. Where the file does not exist, the read throws and the
                // method returns -1. The file's trailing newline is fine, because int.TryParse
                // allows whitespace around the number.
                string batteryContent = File.ReadAllText("/sys/class/power_supply/battery/capacity");
                if (!string.IsNullOrEmpty(batteryContent))
                {
                    int batteryValue = -1;
                    if (int.TryParse(batteryContent, out batteryValue))
                    {
                        return batteryValue;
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
            catch (Exception ex)
            {
                Debuger.Log("Failed to read battery power; " + ex.Message);
            }

            return -1;
        }

        /// <summary>
        /// 修改获取时间格式
        /// </summary>
        public static string GetTime()
        {
            // Zero-padded 24-hour local time, so 9:05 gives "09:05".
            return string.Format("{0:d2}:{1:d2}", DateTime.Now.Hour, DateTime.Now.Minute);
        }

        /// <summary>
        /// 将标准的秒转化为时间
        /// </summary>
        /// <param name="second"></param>
        /// <returns></returns>
        public static DateTime GetTime(int second)
        {
            // The result is DateTime.MinValue plus that many seconds, so only the day count and
            // time of day mean anything. For example, 3725 gives 01:02:05. A negative second count
            // makes the DateTime constructor throw.
            TimeSpan timespan = new TimeSpan(0, 0, second);

            DateTime time = new DateTime(timespan.Ticks);
            return time;
        }

        /// <summary>
        /// 格式化文本,一万以下直接显示数字，一万及以上以万为单位，保留一位小数并向下取整，小数为0时不显示
        /// eg：
        /// 19000时,显示“1.9万”
        /// 23900时,显示“2.3万”
        /// 20000时,显示“2万”
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string FormatNumToWan(int num)
        {
            var result = "0";

            // Zero and negative numbers both give "0".
            if (num <= 0) return result;

            var wan = num / 10000;
            if (wan > 0)
            {
                // num % 10000 / 1000 is the thousands digit, and lower digits are dropped. So
                // 20500 gives "2万" and 123456 gives 12 and 3456 / 1000 = 3, which is "12.3万".
                // Numbers below 10000, such as 9999, are printed as they are.
                if (num % 10000 / 1000 <= 0)
                    result = string.Format("{0}万", wan);
                else
                {
                    num %= 10000;
                    result = string.Format("{0}.{1}万", wan, num / 1000);
                }
            }
            else
            {
                result = string.Format("{0}", num);
            }

            return result;
        }

        public static void GetCNAndEN(string str, out string cnResult, out string enResult)
        {
            // The first pattern collects runs of characters in the 一–龥 CJK range, the second runs
            // of ASCII letters, digits and whitespace. Other characters, such as punctuation, go
            // into neither result. Example: "Hello 世界123" gives cn "世界" and en "Hello 123".
            BetterList<string> list_sp1 = GetReg(str, @"[一-龥]+");
            BetterList<string> list_sp2 = GetReg(str, @"[0-9a-zA-Z\s]+");

            StringBuilder sb = new StringBuilder();
            for (var i = 0; i < list_sp1.size; i++)
            {
                var value = list_sp1[i];
                if (value == null) continue;
                sb.Append(value);
            }
            cnResult = sb.ToString();
            // Setting the length to 0 empties the builder so it can be reused for the second
            // result.
            sb.Length = 0;
            for (var i = 0; i < list_sp2.size; i++)
            {
                var value = list_sp2[i];
                if (value == null) continue;
                sb.Append(value);
            }
            enResult = sb.ToString();
            sb.Length = 0;
        }

        public static BetterList<string> GetReg(string str, string regex)
        {
            BetterList<string> result = new BetterList<string>();
            // A new Regex is built on every call.
            Regex reg = new Regex(regex);
            foreach (Match m in reg.Matches(str))
            {
                if (m == null) continue;
                result.Add(m.Value);
            }
            return result;
        }

        /// <summary>
        /// 是否包含中文
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static bool IsChineseChat(string ch)
        {
            // True when at least one character is in the 一–龥 range. A null argument makes IsMatch
            // throw.
            Regex reg = new Regex("[一-龥]+");
            return reg.IsMatch(ch);
        }

        #region 无重复随机逻辑

        /// <summary>
        /// 无重复比较
        /// </summary>
        public static List<object> GetRandomListNoRepeat(List<object> sourceArray, int count)
        {
            List<object> result = new List<object>();
            // A count above the list size logs and returns an empty list, a count of zero or less
            // also gives an empty list, and a null list throws.
            if (count > sourceArray.Count)
            {
                Debug.LogError("out of rang");
                return result;
            }
            int length = sourceArray.Count;
            for (int i = 0; i < length; i++)
            {
                if (i >= count) break;
                // This is a partial Fisher–Yates shuffle: each step picks from the first length -
                // i items and swaps the pick to position length - i - 1, so it cannot be picked
                // again. Example: [A,B,C,D] with count 2 might pick 1 (B) → [A,D,C,B], then 0 (A)
                // → [C,D,A,B], returning [B,A]. The caller's list is reordered in place.
                int randomIndex = GlobalRandom.Next(0, length - i);
                int lastIndex = length - i - 1;
                object arrayElement = sourceArray[randomIndex];
                sourceArray[randomIndex] = sourceArray[lastIndex];
                sourceArray[lastIndex] = arrayElement;
                result.Add(arrayElement);
            }
            return result;
        }

        /// <summary>
        /// 无重复比较
        /// </summary>
        public static List<int> GetRandomListNoRepeat(List<int> sourceArray, int count)
        {
            List<int> result = new List<int>();
            if (count > sourceArray.Count)
            {
                Debug.LogError("out of rang");
                return result;
            }
            int length = sourceArray.Count;
            for (int i = 0; i < length; i++)
            {
                if (i >= count) break;
                // Picks are distinct positions, not distinct values, so a value that appears twice
                // in the source can be returned twice.
                int randomIndex = GlobalRandom.Next(0, length - i);
                int lastIndex = length - i - 1;
                int arrayElement = sourceArray[randomIndex];
                sourceArray[randomIndex] = sourceArray[lastIndex];
                sourceArray[lastIndex] = arrayElement;
                result.Add(arrayElement);
            }
            return result;
        }

        /// <summary>
        /// 无重复比较
        /// </summary>
        public static List<T> GetRandomListNoRepeat<T>(List<T> sourceArray, int count)
        {
            List<T> result = new List<T>();
            if (count > sourceArray.Count)
            {
                Debug.LogError("out of rang");
                return result;
            }
            int length = sourceArray.Count;
            for (int i = 0; i < length; i++)
            {
                if (i >= count) break;
                // Next's upper bound is exclusive, so the pick is always among the items not yet
                // taken. Like the other overloads, this one reorders sourceArray in place.
                int randomIndex = GlobalRandom.Next(0, length - i);
                int lastIndex = length - i - 1;
                T arrayElement = sourceArray[randomIndex];
                sourceArray[randomIndex] = sourceArray[lastIndex];
                sourceArray[lastIndex] = arrayElement;
                result.Add(arrayElement);
            }
            return result;
        } 
        #endregion
    }
}
