// Stand-in for the missing CBDelegate: the completion callback of the wheel runs and animations (GameUIManager_11000800, UIAnimation).
namespace Game_11000800
{
    public delegate void CBDelegate();
}
