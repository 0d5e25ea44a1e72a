// Stands in for the landlord card-shape enum CUpGradeGameLogic reads; its numbers are CARD_TYPE's (the ones the global CUpGradeGameLogic.GetCardShape returns), bombs highest.
namespace Game_10306600
{
	public enum CardShape
	{
		SH_ERROR = (int)CARD_TYPE.UG_ERROR_KIND,						//错误 0
		SH_ONLY_ONE = (int)CARD_TYPE.UG_ONLY_ONE,						//单牌 1
		SH_DOUBLE = (int)CARD_TYPE.UG_DOUBLE,							//对牌 2
		SH_STRAIGHT = (int)CARD_TYPE.UG_STRAIGHT,						//顺子 4
		SH_THREE_ZERO = (int)CARD_TYPE.UG_THREE,						//三张不带 7
		SH_THREE_ONE = (int)CARD_TYPE.UG_THREE_ONE,					//三带一 8
		SH_THREE_TWO = (int)CARD_TYPE.UG_THREE_DOUBLE,				//三带一对 10
		SH_NO_SEQ_DOU = (int)CARD_TYPE.UG_DOUBLE_SEQUENCE,			//连对 12
		SH_SEQ_TRI = (int)CARD_TYPE.UG_THREE_SEQUENCE,				//飞机不带 14
		SH_SEQ_TRI_ONE = (int)CARD_TYPE.UG_THREE_ONE_SEQUENCE,		//飞机带单 16
		SH_SEQ_TRI_TWO = (int)CARD_TYPE.UG_THREE_DOUBLE_SEQUENCE,	//飞机带对 20
		FOUR_TWO = (int)CARD_TYPE.UG_FOUR_TWO,						//四带二 24
		FOUR_LIAN_TWO = (int)CARD_TYPE.UG_FOUR_TWO_DOUBLE,			//四带两对 26
		SH_BOMB_ONLY = (int)CARD_TYPE.UG_BOMB,						//炸弹 39
		SH_KING_BOMB = (int)CARD_TYPE.UG_KING_BOMB,					//王炸 41
	}
}
