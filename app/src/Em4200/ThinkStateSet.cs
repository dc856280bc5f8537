/*
 * Lists the Em4200 think states that key the generic state set.
 */
using System;
using app.AI;
using via.attribute;

namespace app.Em4200
{
	[DisplayName("Em4200ThinkStateSet")]
	public class ThinkStateSet : AIThinkStateSet<ThinkStateSet.Type>
	{
		public enum Type
		{
			Default,
			Fixed,
			Wanderer,
			Wait,
			Elevator,
		}
	}
}
