/*
 * Splits uint event identifiers into two ranges: network from 0 to 1000, client from 1001 to
 * 10000.
 */
namespace MessageEventType_Shuihu
{
    public enum EventNetwork : uint
    {
        Min = 0,
        Test = 1,

        Max = 1000,
    }

    public enum EventClient : uint
    {
        Min = 1001,
        Test = 1002,

        Max = 10000,
    }


}
