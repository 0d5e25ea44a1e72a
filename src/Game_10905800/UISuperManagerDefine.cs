namespace Game_10905800
{
    //动物 (UILDIterm: L P M R)
    public enum AnimalIndex_SLWH
    {
        Lion = 0,
        Panda = 1,
        Monkey = 2,
        Rabit = 3,
    };

    //颜色 (UILDIterm: RedBox GreenBox YellowBox)
    public enum ColorLayer
    {
        Red = 0,
        Green = 1,
        Yellow = 2,
    };

    //庄和闲 (UILDIterm: Z H X)
    public enum ZXHIndex
    {
        Jin = 0,
        Huo = 1,
        Shui = 2,
    };

    //控制状态 (ControlInfo.mCY/mDSY start at 0: not set)
    public enum State
    {
        Manage_Cancel = 0,
        Manage_Open_SJ = 1,
        Manage_Open = 2,
    };
}
