/*
 * Declares Em4100's two think states; Em4100Order reads the current state's name through this
 * enum.
 */
namespace app.Em4100
{
	using app.AI;
	using System;
	using via.attribute;

	[DisplayName("Em4100ThinkStateSet")]
	public class ThinkStateSet : AIThinkStateSet<ThinkStateSet.Type>
	{
		public enum Type
		{
			Default = 0,
			Wanderer = 1
		}
	}
}
