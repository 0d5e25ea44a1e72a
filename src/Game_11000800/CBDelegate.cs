/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace Game_11000800
{
    public delegate void CBDelegate();
}
