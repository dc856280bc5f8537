/*
 * Marker attribute with no data. It declares no AttributeUsage, so the default of any target
 * applies.
 */
namespace via.attribute
{
	public sealed class UserCurveAttribute : System.Attribute
	{
	}
}
