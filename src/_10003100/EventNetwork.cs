/*
 * Network event IDs run from 0 to 1000, just below MessageTypeClient.Min at 1001.
 */
namespace _10003100
{
	public enum EventNetwork : uint
	{
		Min = 0000000000,
		Test = 0000000001,
		Max = 0000001000,
	}
}
