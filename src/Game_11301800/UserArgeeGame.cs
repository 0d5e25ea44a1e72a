namespace Game_11301800
{
    /// <summary>
    /// This struct is internal and its fields are private, unlike the public UserArgeeGame in
    /// Game_11000800.
    /// </summary>
    struct UserArgeeGame
    {
        //////牌信息
        byte iPlayCount;		//轮循环次数
        //每一个位置信息
        byte iCardCount;		//游戏手数
    };
}
