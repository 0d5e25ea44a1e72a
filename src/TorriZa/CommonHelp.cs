/*
 * Utility statics for a Unity UI: volume keys and defaults, two parallel title tables, colour
 * setters for UIWidget, hex-digit conversion, battery and time helpers, a large-number formatter
 * and regex text splitting. The colour path runs from a hex string through GetRadixASCII16To10
 * into SetWidgetColorByRGBA, which clamps each channel and scales it to Unity's 0–1 Color. The
 * multi-widget setters loop over the single-widget ones. GetCNAndEN builds its two outputs from
 * GetReg's matches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace TorriZa
{
    public class CommonHelp
    {

        public static readonly string Key_BGMusic = "Key_BGMusic";
        public static readonly string Key_GameMusic = "Key_GameMusic";
        /// <summary>
        /// These are mutable public statics, so any caller can change the defaults seen by later
        /// readers.
        /// </summary>
        public static float BGMusicVolume = 1.0f;
        public static float GameMusicVolume = 0.8f;

        //称呼配置表
        public static string[] gradeName = new string[] { "平民", "秀才", "状元", "知县", "州府", "大学士", "大将军", "宰相", "亲王", "皇帝", "" };
        /// <summary>
        /// Pairs entry for entry with gradeName, eleven strings each, so one index selects the
        /// matching title in both.
        /// </summary>
        public static string[] gradeNameGirl = new string[] { "民女", "秀女", "格格", "答应", "常在", "贵人", "淑嫔", "太子妃", "贵妃", "皇后", "" };

        /// <summary>
        ///  获得枚举文字描述
        /// </summary>
        /// <param name="enumSubitem">枚举</param>
        /// <returns>文字描述</returns>
        public static string GetEnumDescription(Enum enumSubitem)
        {
            // The enum value must be a single named member, because its ToString text is used as
            // the name of the field to look up.
            string strValue = enumSubitem.ToString();
            System.Reflection.FieldInfo fieldInfo = enumSubitem.GetType().GetField(strValue);
            object[] objs = fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            if (objs == null || objs.Length == 0)
                return strValue;
            // Only the first DescriptionAttribute is used. A member without one returns its own
            // name.
            DescriptionAttribute da = (DescriptionAttribute)objs[0];
            return da.Description;

        }

        #region 颜色设置

        /// <summary>
        /// 通过RGBA设置UIWidget的颜色值
        /// </summary>
        /// <param name="widget">要设置颜色值的组件</param>
        /// <param name="r">RGBA中的R范围{0~255}</param>
        /// <param name="g">RGBA中的G范围{0~255}</param>
        /// <param name="b">RGBA中的B范围{0~255}</param>
        /// <param name="a">RGBA中的A范围{0~1}</param>
        public static bool SetWidgetColorByRGBA(UIWidget widget, int r, int g, int b, float a = 1.0f)
        {
            if (widget)
            {
                // Out-of-range channels are clamped, not rejected, so 300 becomes 255 and -5
                // becomes 0.
                r = r < 0 ? 0 : r > 255 ? 255 : r;
                g = g < 0 ? 0 : g > 255 ? 255 : g;
                b = b < 0 ? 0 : b > 255 ? 255 : b;
                a = a < 0.0f ? 0.0f : a > 1.0f ? 1.0f : a;
                // Dividing by 255 maps the byte range onto Unity's 0–1 scale, so 128 gives about
                // 0.502.
                widget.color = new Color(r / 255.0f, g / 255.0f, b / 255.0f, a);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 通过字符串16进制颜色值设置Widget的颜色[例：颜色一，ff0000，颜色二：ffff00]
        /// </summary>
        /// <param name="widget">要设置颜色值的组件</param>
        /// <param name="str16">16进制字符串[例：颜色一，ff0000，颜色二：ffff00]</param>
        /// <param name="alpha">透明度【取值范围：0—1】</param>
        public static bool SetWidgetColorBy16(UIWidget widget, string str16, float alpha = 1)
        {
            // Null, empty or whitespace-only text returns false without touching the widget.
            if (widget != null && str16 != null && !string.IsNullOrEmpty(str16.Trim()))
            {
                char[] charArry = str16.ToLower().ToCharArray();
                char[] charOK = new char[] { '0', '0', '0', '0', '0', '0' };
                int r = -1;
                int g = -1;
                int b = -1;
                // The characters are normalised to exactly six. Shorter input is padded on the
                // right with '0', so "f" becomes "f00000". Longer input keeps its first six
                // characters, so "ff0000ff" becomes "ff0000".
                if (charArry.Length < 6)
                {
                    charArry.CopyTo(charOK, 0);
                }
                else if (charArry.Length > 6)
                {
                    for (int i = 0; i < charOK.Length; i++)
                    {
                        charOK[i] = charArry[i];
                    }
                }
                else
                {
                    charOK = charArry;
                }
                // Each channel is built from two digits, high digit times 16 plus low digit, so
                // "a0" gives 10*16+0=160. Any non-hex character returns false before the widget
                // changes.
                int number1 = GetRadixASCII16To10(charOK[0]);
                int number0 = GetRadixASCII16To10(charOK[1]);
                if (number1 < 0 || number0 < 0)
                {
                    return false;
                }

                r = number1 * 16 + number0;

                int number3 = GetRadixASCII16To10(charOK[2]);
                int number2 = GetRadixASCII16To10(charOK[3]);
                if (number3 < 0 || number2 < 0)
                {
                    return false;
                }

                g = number3 * 16 + number2;

                int number5 = GetRadixASCII16To10(charOK[4]);
                int number4 = GetRadixASCII16To10(charOK[5]);
                if (number5 < 0 || number4 < 0)
                {
                    return false;
                }

                b = number5 * 16 + number4;

                // Alpha is clamped to 0–1 inside SetWidgetColorByRGBA, not here.
                return SetWidgetColorByRGBA(widget, r, g, b, alpha);
            }
            return false;
        }

        /// <summary>
        /// 直接通过颜色值设置Widget的颜色
        /// </summary>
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
        /// 通过RGBA值{0~255}转换成单位颜色值
        /// </summary>
        public static Color TransFormRGBAToColor(float r, float g, float b, float a = 1)
        {
            // Channels are clamped to 0–255 and scaled to 0–1 without rounding, so fractional
            // inputs are kept.
            r = r < 0 ? 0 : r > 255 ? 255 : r;
            g = g < 0 ? 0 : g > 255 ? 255 : g;
            b = b < 0 ? 0 : b > 255 ? 255 : b;
            a = a < 0.0f ? 0.0f : a > 1.0f ? 1.0f : a;
            return new Color(r / 255.0f, g / 255.0f, b / 255.0f, a);
        }

        /// <summary>
        /// The result is true whenever the array is non-empty, even if some items are null and
        /// their individual calls return false.
        /// </summary>
        public static bool SetWidgetsColorByRGBA(int r, int g, int b, int a = 1, params UIWidget[] widgets)
        {
            if (widgets != null && widgets.Length > 0)
            {
                foreach (var item in widgets)
                {
                    SetWidgetColorByRGBA(item, r, g, b, a);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// As with the RGBA variant, per-widget failures such as bad hex text are ignored, and the
        /// result only reflects whether any widgets were passed.
        /// </summary>
        public static bool SetWidgetsColorBy16(string str16, int alpha = 1, params UIWidget[] widgets)
        {
            if (widgets != null && widgets.Length > 0)
            {
                foreach (var item in widgets)
                {
                    SetWidgetColorBy16(item, str16, alpha);
                }
                return true;
            }
            return false;
        }

        //设置多个UIWidget的颜色
        public static bool SetWidgetsColorByNewColor(Color rgb, params UIWidget[] widgets)
        {
            if (widgets != null && widgets.Length > 0)
            {
                foreach (var item in widgets)
                {
                    SetWidgetColorByNewColor(item, rgb);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive single hex digit to 0–15. Anything else leaves the initial -1. The
        /// colour parser uses GetRadixASCII16To10 instead.
        /// </summary>
        public static int GetRadix16To10(char c)
        {
            int ret = -1;
            switch (c.ToString().ToLower())
            {
                case "0":
                    ret = 0;
                    break;
                case "1":
                    ret = 1;
                    break;
                case "2":
                    ret = 2;
                    break;
                case "3":
                    ret = 3;
                    break;
                case "4":
                    ret = 4;
                    break;
                case "5":
                    ret = 5;
                    break;
                case "6":
                    ret = 6;
                    break;
                case "7":
                    ret = 7;
                    break;
                case "8":
                    ret = 8;
                    break;
                case "9":
                    ret = 9;
                    break;
                case "a":
                    ret = 10;
                    break;
                case "b":
                    ret = 11;
                    break;
                case "c":
                    ret = 12;
                    break;
                case "d":
                    ret = 13;
                    break;
                case "e":
                    ret = 14;
                    break;
                case "f":
                    ret = 15;
                    break;
            }
            return ret;
        }

        public static string GetRadix10To16(int i)
        {
            // The result is uppercase hex with no prefix or padding: 255 gives "FF", 10 gives "A",
            // and -1 gives "FFFFFFFF".
            return i.ToString("X");
        }

        public static int GetRadixASCII16To10(char c)
        {
            // ASCII encoding turns non-ASCII characters into '?' (63), which falls through to -1.
            int str = System.Text.Encoding.ASCII.GetBytes(c.ToString())[0];
            // Only '0'–'9' (48–57) and lowercase 'a'–'f' (97–102) are accepted. 'A' (65) returns
            // -1, so SetWidgetColorBy16 lowercases its input first.
            if (str >= 48 && str <= 57)
            {
                return str - 48;
            }
            else if (str >= 97 && str <= 102)
            {
                return str - 97 + 10;
            }
            return -1;
        }


        #endregion

        //读取手机电量
        public static int GetBatteryCapability()
        {
            try
            {
                // This reads the Linux sysfs capacity file. A missing file, a read error or
                // non-numeric text all end in -1, so callers cannot tell these cases apart.
                var capacityStr = File.ReadAllText("/sys/class/power_supply/battery/capacity");
                if (!string.IsNullOrEmpty(capacityStr))
                {
                    int capacity = -1;
                    // The default int.TryParse style allows surrounding whitespace, so text such
                    // as "87\n" parses as 87.
                    if (int.TryParse(capacityStr, out capacity))
                    {
                        return capacity;
                    }
                    return -1;
                }
                return -1;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and the method falls through to -1.
                Debuger.Log(string.Format("Failed to read battery power; {0}", ex.Message));
            }
            return -1;
        }

        /// <summary>
        /// 获取小时分钟格式（10:49）
        /// </summary>
        public static string GetTime()
        {
            // Hour and minute are zero-padded to two digits, so 9:05 gives "09:05".
            return string.Format("{0:d2}:{1:d2}", DateTime.Now.Hour, DateTime.Now.Minute);
        }
        /// <summary>
        /// 把s转化为时间
        /// </summary>
        public static DateTime GetTime(int second)
        {
            // The span is counted from the minimum date, so its hours, minutes and seconds become
            // the time of day.
            TimeSpan ts = new TimeSpan(0, 0, second);
            // 3725 seconds gives 01:02:05 on the minimum date. 90000 seconds rolls into the next
            // day at 01:00:00. A negative count gives negative ticks, which the DateTime
            // constructor rejects with ArgumentOutOfRangeException.
            return new DateTime(ts.Ticks);
        }

        /// <summary>
        /// 超过万的数字转化为xx万格式
        /// </summary>
        public static string FormatNumToWan(long num)
        {
            // Zero and negative numbers all return "0". Positive numbers below 10000 return their
            // plain digits, so 9999 gives "9999".
            string result = "0";
            if (num <= 0)
            {
                return result;
            }
            long tmp = num / 10000;
            if (tmp > 0)
            {
                if (num / 1000 <= 0)
                {
                    result = string.Format("{0}万", tmp);
                }
                else
                {
                    // The decimal digit is the thousands digit of the remainder, truncated and not
                    // rounded. 123456 gives tmp 12 and remainder 3456, so the result is "12.3万".
                    // 129999 gives "12.9万", and 120000 gives "12.0万".
                    num = num % 10000;
                    result = string.Format("{0}.{1}万", tmp, num / 1000);
                }
            }
            else
            {
                result = string.Format("{0}", num);
            }
            return result;
        }

        /// <summary>
        /// 获取文本中中文和数字英文，并以中英文分开返回
        /// </summary>
        public static void GetCNAndEN(string str, out string cnResult, out string enResult)
        {
            // The Chinese pattern is the CJK range 一 to 龥. The other pattern keeps ASCII digits,
            // letters and whitespace, and characters in neither set, such as punctuation, are
            // dropped. "你好, abc 123" gives cnResult "你好" and enResult " abc 123".
            BetterList<string> cnList = GetReg(str, @"[一-龥]+");
            BetterList<string> enList = GetReg(str, @"[0-9a-zA-Z\s]+");
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < cnList.size; i++)
            {
                string s = cnList[i];
                if (s != null)
                {
                    builder.Append(s);
                }
            }
            cnResult = builder.ToString();
            // Setting Length to 0 clears the builder so it can be reused for the second list.
            builder.Length = 0;

            for (int i = 0; i < enList.size; i++)
            {
                string s = enList[i];
                if (s!=null)
                {
                    builder.Append(s);
                }
            }
            enResult = builder.ToString();
            builder.Length = 0;
        }


        /// <summary>
        /// 正则表达式筛选
        /// </summary>
        public static BetterList<string> GetReg(string str, string regex)
        {
            BetterList<string> list = new BetterList<string>();
            // A new Regex is built on every call. A null str makes Matches throw
            // ArgumentNullException.
            Regex reg = new Regex(regex);
            MatchCollection matchResults = reg.Matches(str);
            foreach (Match match in matchResults)
            {
                if (match != null)
                {
                    // Matches are added in the order they occur in the text, so joining them keeps
                    // the original order.
                    list.Add(match.Value);
                }
            }
            return list;
        }

        /// <summary>
        /// 正则表达式检查是否有中文
        /// </summary>
        public static bool IsChineseChat(string ch)
        {
            // This is true if at least one character falls in the CJK range. A null argument
            // throws.
            Regex reg = new Regex(@"[一-龥]+");
            return reg.IsMatch(ch);
        }



    }
}
