/*
 * Names three color scenes, numbered Blue 0, Red 1 and Green 2.
 */
namespace _10003100
{
	public enum EColorScene
	{
		Blue = 0,
		Red = 1,
		Green = 2,
	}
}
