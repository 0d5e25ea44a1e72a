// Stand-in for the missing OpenCard: the road codes UILuDanTeam draws, as GameUIManager_11301800 turns a prize index into them (0 Guan -> 1, 2 Qin -> 2, 1 tie -> 3; 0 is an empty slot).
namespace Game_11301800
{
    public enum OpenCard
    {
        enmOP_TIANGOU = 1,  //关公
        enmOP_NIUGOU = 2,   //秦琼
        enmOP_HEXIE = 3,    //和
    }
}
