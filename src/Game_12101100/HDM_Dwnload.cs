/*
 * Declares an empty class with no fields or methods.
 */
namespace Game_12101100
{
    public class HDM_Dwnload
    {
    }
}
