/*
 * Adds an enum of event IDs to the partial EventManager class. Each ID is copied from
 * GameDefine_100003300's MessageTypeClient, so the client message types and the EventManager
 * events share one numbering.
 */
using GameDefine_100003300;

public partial class EventManager
{
    public enum EventDefine : uint
    {
        /// <summary>
        /// EVENT_GAMEBEGIN uses MessageTypeClient.Continue, the same value as _10003300's
        /// EEventType.EVENT_CONTINUEGAME, so both names stand for one ID.
        /// </summary>
        EVENT_GAMEBEGIN = (uint)MessageTypeClient.Continue,
        EVENT_GAMESET = (uint)MessageTypeClient.GameSet,
        EVENT_GAMECHAT = (uint)MessageTypeClient.GameChat,
        EVENT_BIAOQING = (uint)MessageTypeClient.GameBiaoqing,
        EVENT_Quit = (uint)MessageTypeClient.GameQuit,
        EVENT_PAY = (uint)MessageTypeClient.GameShop,
        EVENT_CardPlay = (uint)MessageTypeClient.CardPlay,
        EVENT_CardUnPlay = (uint)MessageTypeClient.CardUnPlay,
        EVENT_LandholderRob = (uint)MessageTypeClient.LandholderRob,
        EVENT_LandholderUnRob = (uint)MessageTypeClient.LandholderUnRob,
        EVENT_LandholderAsk = (uint)MessageTypeClient.LandholderAsk,
        EVENT_LandholderUnAsk = (uint)MessageTypeClient.LandholderUnAsk,
        EVENT_TUOGUAN = (uint)MessageTypeClient.Tuoguan,
        EVENT_UNTUOGUAN = (uint)MessageTypeClient.UnTuoguan,
        EVENT_ADVISE = (uint)MessageTypeClient.Advise,
        EVENT_CARDSHOW = (uint)MessageTypeClient.CardShow,
        EVENT_GameRateDouble = (uint)MessageTypeClient.RateDouble,
        EVENT_GameRateUnDouble = (uint)MessageTypeClient.RateUnDouble,
        EVENT_CHESTACTIVE = (uint)MessageTypeClient.ChestActive,
        EVENT_BaoxiangQuickStart = (uint)MessageTypeClient.QuickStart,
        EVENT_QUIT_JOIN_GAME = (uint)MessageTypeClient.GameQuitImmediate,
        /// <summary>
        /// EVENT_CHOOSECARD maps to MessageTypeClient.ChongXuan, not to a value with a matching
        /// name.
        /// </summary>
        EVENT_CHOOSECARD = (uint)MessageTypeClient.ChongXuan,
        /// <summary>
        /// EVENT_CardUp is the only literal rather than a MessageTypeClient value, and nothing in
        /// this enum keeps it apart from those values.
        /// </summary>
        EVENT_CardUp = 1025,
    }
}
