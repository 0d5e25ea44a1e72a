// Stand-in for the result panel's event keys: the numbers of GameDefine_100003300.MessageTypeClient.
using GameDefine_100003300;

namespace _10003300
{
    public enum EEventType : uint
    {
        EVENT_CHANGEDESK = (uint)MessageTypeClient.ChangeDesk,
        EVENT_CONTINUEGAME = (uint)MessageTypeClient.Continue,
    }
}
