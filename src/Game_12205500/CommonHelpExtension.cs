// Extension forms of CommonHelp.GetEnumTypeByIndex and CommonManager.ByteArrayToString that GameManager_12205500 calls on its message fields.
namespace Game_12205500
{
    public static class CommonHelpExtension
    {
        public static T GetEnumTypeByIndex<T>(this byte index)
        {
            return CommonHelp.GetEnumTypeByIndex<T>(index);
        }

        public static string ByteArrayToString(this byte[] data)
        {
            return CommonManager.ByteArrayToString(data);
        }
    }
}
