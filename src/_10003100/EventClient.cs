/*
 * Client event IDs start at MessageTypeClient.Min, 1001, and stop at 10000.
 */
namespace _10003100
{
	public enum EventClient : uint
	{
		Min = MessageTypeClient.Min,
		Test = 0000001002u,
		Max = 0000010000u,
	}
}
