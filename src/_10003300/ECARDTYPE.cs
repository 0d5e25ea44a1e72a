/*
 * Card combination types for the _10003300 game. The values are fixed numbers with gaps rather
 * than a sequence, so they must match whatever other code stores or compares them.
 */
namespace _10003300
{
    public enum ECARDTYPE
    {
        CT_SINGLE = 1,          //单牌
        CT_DOUBLE = 2,          //对子
        CT_SINGLE_LINE = 4,     //顺子
        CT_THREE = 7,           //三张不带
        CT_THREE_ONE = 8,       //三带一
        CT_THREE_LINE = 10,     //三带二
        CT_DOUBLE_LINE = 12,    //连对
        CT_PLANE_LOST = 14,     //飞机不带
        CT_PLANE = 16,          //飞机带单
        CT_LOST = 20,           //飞机带对
        CT_ONE_DOUBLE = 24,     //四带二
        CT_TWO_DOUBLE = 26,     //四带两对
        CT_BOMB_CARD = 39,      //炸弹
        CT_MISSILE_CARD = 41,   //王炸
    }
}
