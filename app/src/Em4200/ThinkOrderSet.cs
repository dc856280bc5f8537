/*
 * Binds a one-value order enum, None, to the generic order set.
 */
using System;
using app.AI;
using via.attribute;

namespace app.Em4200
{
	[DisplayName("Em4200ThinkOrderSet")]
	public class ThinkOrderSet : AIThinkOrderSet<ThinkOrderSet.Type>
	{
		public enum Type
		{
			None,
		}
	}
}
