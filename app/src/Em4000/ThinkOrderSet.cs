/*
 * Declares the Em4000 think-order set, whose order type has only None.
 */
using System;
using app.AI;
using via.attribute;

namespace app.Em4000
{
	[DisplayName("Em4000ThinkOrderSet")]
	public class ThinkOrderSet : AIThinkOrderSet<ThinkOrderSet.Type>
	{
		public enum Type
		{
			None
		}
	}
}
