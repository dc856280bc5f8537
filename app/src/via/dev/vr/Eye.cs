/*
 * Names each eye, with Left at zero and Right at one.
 */
namespace via.dev.vr
{
	public enum Eye
	{
		Left,
		Right
	}
}
