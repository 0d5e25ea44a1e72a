/*
 * Two client event IDs for the _10003300 game, taken from GameDefine_100003300's
 * MessageTypeClient.
 */
using GameDefine_100003300;

namespace _10003300
{
    public enum EEventType : uint
    {
        EVENT_CHANGEDESK = (uint)MessageTypeClient.ChangeDesk,
        EVENT_CONTINUEGAME = (uint)MessageTypeClient.Continue,
    }
}
