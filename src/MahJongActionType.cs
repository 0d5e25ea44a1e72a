// Stand-in for the missing mahjong action enums (ActionTypeInfo, GameManager_20600400): the bits of dwAction/dwEnableAction and the kinds of stOpCardList.byCardltType.

/// <summary>
/// One bit each, as in CMD_S_USER_ACTION_R_SUCC.dwAction.
/// </summary>
public enum E_ACTION_TYPE
{
    EACTION_OUTCARD = 1,
    EACTION_CHI_LEFT = 2,
    EACTION_CHI_MID = 4,
    EACTION_CHI_RIGHT = 8,
    EACTION_PENG = 16,
    EACTION_GANG_DIAN = 32,
    EACTION_GANG_BU = 64,
    EACTION_GANG_AN = 128,
    EACTION_HU_ZIMO = 256,
    EACTION_HU_DIAN = 512,
    EACTION_GIVEUP = 1024,
}

public enum E_CARD_LIST_TYPE
{
    ECARDLISTTYPE_PENG = 1,
    ECARDLISTTYPE_GANG_DIAN = 2,
    ECARDLISTTYPE_GANG_BU = 3,
    ECARDLISTTYPE_GANG_AN = 4,
}
