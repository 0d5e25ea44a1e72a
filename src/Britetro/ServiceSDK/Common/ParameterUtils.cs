/*
 * Builds signed and unsigned query strings from lists of name/value pairs. CreateSign sorts the
 * list by name and then by value. It joins only the values with '&', appends a fixed suffix and
 * hashes the text with CommonManager.GetMD5. GetParamesQuery writes the pairs in the caller's
 * order first and only then calls CreateSign, so the caller's list is left sorted afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Britetro.ServiceSDK.Data;

namespace Britetro.ServiceSDK.Common
{
    public class ParameterComparer : IComparer<Parameter>
    {
        /// <summary>
        /// Uses culture-sensitive string.Compare, with null ordered before any string; a null
        /// Parameter throws NullReferenceException.
        /// </summary>
        public int Compare(Parameter x, Parameter y)
        {
            if (x.Name == y.Name)
            {
                return string.Compare(x.Value, y.Value);
            }
            return string.Compare(x.Name, y.Name);
        }
    }

    public static class ParameterUtils
    {

        public static string CreateSign(List<Parameter> param)
        {
            // Sorts the caller's list in place; names do not enter the signed text. Example: [b=2,
            // a=1] sorts to [a=1, b=2] and signs "1&2&" plus the suffix.
            param.Sort(new ParameterComparer());

            StringBuilder sb = new StringBuilder();
            foreach (var item in param)
            {
                sb.Append(item.Value + "&");
            }
            sb.Append("PAY_SIGN_KEY_PLACEHOLDER");
            return CommonManager.GetMD5(sb.ToString());
        }

        /// <summary>
        /// 获取参数查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string GetParamesQuery(List<Parameter> param)
        {
            if (param == null || param.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            foreach (var item in param)
            {
                sb.AppendFormat("{0}={1}&", item.Name, item.Value);
            }
            // The pairs above were written before CreateSign sorted the list. Example: [b=2, a=1]
            // gives "b=2&a=1&sign=<hash>".
            sb.AppendFormat("{0}={1}", "sign", CreateSign(param));

            return sb.ToString();
        }

        public static string GetParamesQueryWidthoutSign(List<Parameter> param)
        {
            if (param == null || param.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < param.Count; i++)
            {
                // Only the last pair has no trailing '&'. Example: [a=1, b=2] gives "a=1&b=2"; a
                // null or empty list gives an empty string.
                if (i != param.Count - 1)
                {
                    sb.AppendFormat("{0}={1}&", param[i].Name, param[i].Value);
                }
                else
                {
                    sb.AppendFormat("{0}={1}", param[i].Name, param[i].Value);
                }

            }

            return sb.ToString();
        }
    }
}
