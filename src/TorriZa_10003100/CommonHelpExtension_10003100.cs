// Stand-in for the extension helper the 10003100 scripts call as value.GetEnumDescription(); it uses CommonHelp_10003100.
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
