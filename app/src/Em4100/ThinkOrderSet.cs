/*
 * Declares Em4100's think order set, whose only order is None.
 */
namespace app.Em4100
{
	using app.AI;
	using System;
	using via.attribute;

	[DisplayName("Em4100ThinkOrderSet")]
	public class ThinkOrderSet : AIThinkOrderSet<ThinkOrderSet.Type>
	{
		public enum Type
		{
			None = 0
		}
	}
}
