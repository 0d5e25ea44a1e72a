/*
 * Static helpers shared by the game UI. They cover enum lookups by description or number, NGUI
 * widget colouring from RGB values or hex strings, and hex digit conversion. They also read the
 * battery level, format clock times and durations, format numbers in units of 万 (ten thousand),
 * split Chinese from alphanumeric text by regex, and draw random items without repeats. The hex
 * colour path runs SetWidgetColorBy16, then GetRadixASCII16To10 per digit, then
 * SetWidgetColorByRGBA, whose clamping the multi-widget wrappers also rely on. The random helpers
 * share GlobalRandom.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

namespace TorriZa_ShuiHu
{
    public class CommonHelp
    {


        #region public Field
        /// <summary>
        /// 以时间发生随机相同的几率｛实际不同时间内也算真随机
        /// </summary>
        public static readonly System.Random GlobalRandom = new System.Random();
        #endregion

        #region Enum
        //获取描述属性
        public static string GetEnumDescription(Enum enumSubitem)
        {
            // The field is looked up by the name ToString returns, so this works for named
            // members. The first DescriptionAttribute wins, and members without one return their
            // name.
            string strValue = enumSubitem.ToString();

            FieldInfo fieldinfo = enumSubitem.GetType().GetField(strValue);
            object[] objs = fieldinfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (objs == null || objs.Length == 0)
            {
                return strValue;
            }
            DescriptionAttribute da = (DescriptionAttribute)objs[0];
            return da.Description;

        }

        public static T GetEnumTypeByIndex<T>(byte index)
        {
            // Enum.IsDefined needs a value of the enum's underlying type, so this overload fits
            // byte-based enums (the next one int-based) and throws for others. An undefined index
            // falls back to the member valued 255 if one exists, else default(T). E.g. index 7
            // with no member 7 but a member 255 returns that member.
            if (Enum.IsDefined(typeof (T), index))
            {
                return (T) Enum.Parse(typeof (T), Enum.GetName(typeof (T), index));
            }
            if (Enum.IsDefined(typeof (T), (byte) 255))
            {

                return (T) Enum.Parse(typeof (T), Enum.GetName(typeof (T), (byte) 255));
            }
            return default(T);
        }

        public static T GetEnumTypeByIndex<T>(int index)
        {
            if (Enum.IsDefined(typeof (T), index))
            {
                return (T) Enum.Parse(typeof (T), Enum.GetName(typeof (T), index));
            }
            // Here the fallback is the member valued int.MaxValue.
            if (Enum.IsDefined(typeof (T), (int) int.MaxValue))
            {

                return (T) Enum.Parse(typeof (T), Enum.GetName(typeof (T), (int) int.MaxValue));
            }
            return default(T);
        }
        #endregion

        #region Color
        //convert UIColor to Color
        private static Dictionary<string, int> _radixWeights = null;
        public static bool SetWidgetColorByRGBA(UIWidget widget, int r, int g, int b, float a = 1)
        {
            // Unity's bool conversion treats a destroyed widget the same as a null one.
            if (widget)
            {
                // Each channel is clamped to 0–255 and alpha to 0–1 before scaling; e.g. r = 300
                // becomes 255, i.e. 1.0, and a = -0.5 becomes 0.
                r = (r < 0 ? 0 : (r > 255) ? 255 : r);
                g = (g < 0 ? 0 : (g > 255) ? 255 : g);
                b = (b < 0 ? 0 : (b > 255) ? 255 : b);
                a = (a < 0.0 ? 0 : (a > 1.0) ? 1 : a);
                widget.color = new Color(r / 255.0f, g / 255.0f, b / 255.0f, a);
                return true;
            }
            return false;
        }

        public static bool SetWidgetColorBy16(UIWidget widget, string str16, float alpha = 1)
        {
            // Trim is used only for the emptiness test; spaces inside the string are kept and fail
            // as hex digits.
            if (widget != null && str16 != null && !string.IsNullOrEmpty(str16.Trim()))
            {
                //拆分
                char[] arr = str16.ToLower().ToCharArray();
                char[] arr16 = new char[] { '0', '0', '0', '0', '0', '0' };
                int r, g, b;
                r = g = b = -1;
                // Short strings are padded with '0' on the right and long ones cut to six
                // characters; e.g. "ff8" becomes "ff8000", giving r 15*16+15 = 255, g 8*16 = 128
                // and b 0.
                if (arr.Length < 6)
                {
                    arr.CopyTo(arr16, 0);//缺位补0
                }
                else if (arr.Length > 6)
                {
                    for (int i = 0; i < arr16.Length; i++)//多位只要前6位
                    {
                        arr16[i] = arr[i];
                    }
                }
                else
                {
                    arr16 = arr;//全要
                }

                // Digits were lowercased above, which GetRadixASCII16To10 requires. A leading '#'
                // is not stripped, so "#ff8800" fails on its first character and returns false.
                int tempRadix16To10R1 = GetRadixASCII16To10(arr16[0]);
                int tempRadix16To10R2 = GetRadixASCII16To10(arr16[1]);
                if (tempRadix16To10R1 < 0 || tempRadix16To10R2 < 0)//有非法进制
                {
                    return false;
                }
                r = tempRadix16To10R1 * 16 + tempRadix16To10R2;

                int tempRadix16To10G1 = GetRadixASCII16To10(arr16[2]);
                int tempRadix16To10G2 = GetRadixASCII16To10(arr16[3]);
                if (tempRadix16To10G1 < 0 || tempRadix16To10G2 < 0)//有非法进制
                {
                    return false;
                }
                g = tempRadix16To10G1 * 16 + tempRadix16To10G2;

                int tempRadix16To10B1 = GetRadixASCII16To10(arr16[4]);
                int tempRadix16To10B2 = GetRadixASCII16To10(arr16[5]);
                if (tempRadix16To10B1 < 0 || tempRadix16To10B2 < 0)//有非法进制
                {
                    return false;
                }
                b = tempRadix16To10B1 * 16 + tempRadix16To10B2;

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

        public static Color TransFormRGBAToColor(float r, float g, float b, float a = 1)
        {
            // Same clamping as SetWidgetColorByRGBA but on floats, so fractional channel values
            // such as 127.5 are kept.
            r = (r < 0 ? 0 : (r > 255) ? 255 : r);
            g = (g < 0 ? 0 : (g > 255) ? 255 : g);
            b = (b < 0 ? 0 : (b > 255) ? 255 : b);
            a = (a < 0.0 ? 0 : (a > 1.0) ? 1 : a);

            return new Color(r / 255.0f, g / 255.0f, b / 255.0f, a);
        }

        #region Widget Moulde壳,简化艺术字方法
        //对一个或N个艺术字进行相同的方法
        ///<summary>
        ///<param name="widgets">UIWdigets 针对那些Label这样的类型响应blend, Tge </param>
        /// </summary>
        public static bool SetWidgetsColorByRGBA(int r, int g, int b, int a = 1, params UIWidget[] widgets)
        {
            // Returns true whenever widgets are given, even if some are null and skipped. Alpha is
            // an int here, so after clamping only 0 or 1 reaches the widgets.
            if (widgets != null && widgets.Length > 0)
            {
                foreach (UIWidget w in widgets)
                {
                    SetWidgetColorByRGBA(w, r, g, b, a);
                }
                return true;
            }

            return false;
        }
        public static bool SetWidgetsColorBy16(string str16, int alpha = 1, params UIWidget[] widgets)
        {
            // Alpha is an int here too, and per-widget failures, such as a bad hex string, are not
            // reported.
            if (widgets != null && widgets.Length > 0)
            {
                foreach (UIWidget w in widgets)
                {
                    SetWidgetColorBy16(w, str16, alpha);
                }
                return true;
            }

            return false;
        }
        public static bool SetWidgetsColorByNewColor(Color rgb, params UIWidget[] widgets)
        {
            if (widgets != null && widgets.Length > 0)
            {
                foreach (UIWidget w in widgets)
                {
                    SetWidgetColorByNewColor(w, rgb);
                }
                return true;
            }
            return false;
        }
        #endregion

        #endregion

        #region Radix and Bits

        //convert Radix16 to 10
        public static int GetRadix16To10(char c)
        {
            int resul = -1;
            // Accepts either case through ToLower; any other character leaves the result at -1.
            switch (c.ToString().ToLower())
            {
                case "0": resul = 0; break;
                case "1": resul = 1; break;
                case "2": resul = 2; break;
                case "3": resul = 3; break;
                case "4": resul = 4; break;
                case "5": resul = 5; break;
                case "6": resul = 6; break;
                case "7": resul = 7; break;
                case "8": resul = 8; break;
                case "9": resul = 9; break;
                case "a": resul = 10; break;
                case "b": resul = 11; break;
                case "c": resul = 12; break;
                case "d": resul = 13; break;
                case "e": resul = 14; break;
                case "f": resul = 15; break;
            }
            return resul;
        }

        //convert Radix10 to 16
        public static string GetRadix10To16(int i)
        {
            // Gives uppercase hex with no padding: 10 gives "A" and 255 gives "FF"; negative
            // numbers come out in two's complement, e.g. -1 gives "FFFFFFFF".
            return i.ToString("X");
        }


        //convert Radix16 to 10
        public static int GetRadixASCII16To10(char c)
        {
            // ASCII encoding turns any non-ASCII character into '?' (63), which falls outside both
            // ranges and yields -1.
            int resul = System.Text.Encoding.ASCII.GetBytes(c.ToString())[0];
            if (resul >= 48 && resul <= 57)// 0 ~ 9
            {
                return resul - 48;
            }
            else if (resul >= 97 && resul <= 102) //a ~ f
            {
                // 97 ('a') minus 87 is 10, so 'a'..'f' map to 10..15; uppercase 'A'..'F' (65–70)
                // match neither range and return -1.
                return resul - 87;
            }
            return -1;
        }

        #endregion

        #region battery  电池
        public static int GetBatteryCapability()
        {
            try
            {
                // Reads a Linux sysfs file; where it is missing, the read throws, the error is
                // logged and -1 is returned.
                var temp = System.IO.File.ReadAllText("/sys/class/power_supply/battery/capacity");
                if (!string.IsNullOrEmpty(temp))
                {
                    int result = -1;
                    // int.TryParse allows leading and trailing whitespace, so a trailing newline
                    // in the file still parses.
                    if (int.TryParse(temp, out result))
                    {
                        return result;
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
            catch (Exception e)
            {

                Debuger.Log("Failed to read battery power; " + e.Message);
            }
            return -1;
        }

        #endregion

        #region Time

        public static string GetTime()
        {
            // Hours in 24-hour form and minutes, each two digits: 9:05 gives "09:05".
            return string.Format("{0:d2}:{1:d2}", System.DateTime.Now.Hour, System.DateTime.Now.Minute);
        }

        public static DateTime GetTime(int second)
        {
            TimeSpan timeSpan = new TimeSpan(0, 0, second);
            // Counts seconds from DateTime.MinValue, so 3725 gives 01:02:05 on day one; a negative
            // value would land before MinValue and throws.
            return DateTime.MinValue.Add(timeSpan);
        }

        #endregion

        #region Price/RMB
        /// <summary>
        /// 格式化数字为文本　万 
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string FormatNumToWan(int num)
        {
            string res = "0";
            // Zero and negative numbers all give "0".
            if (num <= 0) return res;

            int wanInt = (num / 10000);
            if (wanInt > 0)
            {
                // Keeps one decimal digit of 万, truncated rather than rounded, and drops it when
                // zero: 12345 gives "1.2万", 19999 gives "1.9万", 120500 gives "12万", and 9999 stays
                // "9999".
                if ((num % 10000 / 1000) <= 0)//1234-l23万
                {
                    res = string.Format("{0}万", wanInt);
                }
                else //1234-l23.4万
                {
                    num = num % 10000;
                    res = string.Format("{0}.{1}万", wanInt, (num / 1000));
                }
            }
            else
            {
                res = string.Format("{0}", num);
            }

            return res;
        }
        #endregion

        #region Regix  Chinese And English

        public static void GetCNAndEN(string str, out string cnResult, out string enResult)
        {
            // [一-龥] spans the CJK ideographs U+4E00 to U+9FA5. The second pattern also keeps
            // whitespace, so "ab中c文 1" gives cn "中文" and en "abc 1".
            var cn = GetReg(str, "[一-龥]+");
            var en = GetReg(str, "[0-9a-zA-Z\\s]+");

            var sb = new StringBuilder();
            for (int i = 0; i < cn.size; i++)
            {
                var temp = cn[i];
                if (temp != null)
                    sb.Append(temp);
            }

            cnResult = sb.ToString();
            // Setting Length to 0 empties the builder so it can be reused for the second result.
            sb.Length = 0;

            for (int i = 0; i < en.size; i++)
            {
                var temp = en[i];
                if (temp != null)
                    sb.Append(temp);
            }

            enResult = sb.ToString();
            sb.Length = 0;
        }

        public static BetterList<string> GetReg(string str, string regex)
        {
            var storeRegex = new BetterList<string>();

            // A new Regex is built on each call; matches come back in order of position.
            var reg = new Regex(regex);
            var matches = reg.Matches(str);
            foreach (Match match in matches)
            {
                if (match != null)
                    storeRegex.Add(match.Value);
            }

            return storeRegex;
        }

        public static bool IsChineseChat(string ch)
        {
            Regex reg = new Regex("[一-龥]+");

            // True if the string holds at least one character in that range anywhere.
            return reg.IsMatch(ch);
        }

        #endregion

        #region Random

        
        /// <summary>
        /// Draws count items by a partial Fisher–Yates shuffle run from the end of the list,
        /// reordering sourceArray in place.
        /// </summary>
        public static List<object> GetRandomListNoRepeat(List<object> sourceArray,int count) 
        {
            List<object> chosenArray = new List<object>();
            // Asking for more items than the list holds logs an error and returns an empty list; a
            // count of 0 or below also returns empty, since the loop breaks at once.
            if (count > sourceArray.Count)
            {
                UnityEngine.Debug.LogError("out of rang");
                return chosenArray;
            }
       
            int length = sourceArray.Count;
            for (int i = 0; i < length; i++) 
            {   
         
                if (i >= count) { break ;} 
                // Picks from the not-yet-chosen prefix [0, length-i) and swaps the pick to
                // position length-i-1, so chosen items collect at the end of sourceArray. E.g.
                // [a,b,c,d] with count 2: a draw of 1 gives [a,d,c,b] and picks b; a draw of 0
                // gives [c,d,a,b] and picks a; the result is [b,a].
                int tempNum=GlobalRandom.Next(0,length-i);
                int postion =length-i-1;
                object temp=sourceArray[tempNum];
                sourceArray[tempNum]=sourceArray[postion];
                sourceArray[postion]=temp;                
                chosenArray.Add(temp);
            }
            return chosenArray;
        }
       

        /// <summary>
        /// Same partial shuffle as the object overload, for ints; it also reorders sourceArray in
        /// place.
        /// </summary>
        public static List<int> GetRandomListNoRepeat(List<int> sourceArray, int count)
        {
            List<int> chosenArray = new List<int>();
            if (count > sourceArray.Count)
            {
                UnityEngine.Debug.LogError("out of rang");
                return chosenArray;
            }

            int length = sourceArray.Count;
            for (int i = 0; i < length; i++)
            {    

                if (i >= count) { break; } 
                int tempNum = GlobalRandom.Next(0, length - i);
                int postion = length - i - 1;
                int temp = sourceArray[tempNum];
                sourceArray[tempNum] = sourceArray[postion];
                sourceArray[postion] = temp;
                chosenArray.Add(temp);
            }
            return chosenArray;
        }        

        #endregion

       
    }
}
