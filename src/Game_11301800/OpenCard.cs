/*
 * Lists three results numbered from 1, so 0 matches no member.
 */
namespace Game_11301800
{
    public enum OpenCard
    {
        enmOP_TIANGOU = 1,  //关公
        enmOP_NIUGOU = 2,   //秦琼
        enmOP_HEXIE = 3,    //和
    }
}
