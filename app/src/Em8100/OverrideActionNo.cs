/*
 * Declares Em8100 override action numbers, with Test as the only value, zero.
 */
namespace app.Em8100
{
	public enum OverrideActionNo
	{
		Test,
	}
	
}
