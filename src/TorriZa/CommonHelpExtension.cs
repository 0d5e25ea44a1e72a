/*
 * Extension-method wrappers: GetEnumDescription on any Enum and GetChildByName on any Transform,
 * which forward to CommonHelp and UICommonHelp.
 */
using System;
using UnityEngine;

namespace TorriZa
{
    public static class CommonHelpExtension
    {
        public static string GetEnumDescription(this Enum enumSubitem)
        {
            return CommonHelp.GetEnumDescription(enumSubitem);
        }

        public static Transform GetChildByName(this Transform father, string sonName)
        {
            return UICommonHelp.GetChildByName(father, sonName);
        }
    }
}
