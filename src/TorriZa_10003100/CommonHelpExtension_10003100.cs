/*
 * Adds GetEnumDescription to any Enum by forwarding to CommonHelp_10003100.
 */
using System;

namespace TorriZa_10003100
{
    public static class CommonHelpExtension_10003100
    {
        public static string GetEnumDescription(this Enum enumSubitem)
        {
            return CommonHelp_10003100.GetEnumDescription(enumSubitem);
        }
    }
}
