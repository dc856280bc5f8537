/*
 * Declares the six Em4000 think states. Em4000Think checks Wanderer and Extra against these, and
 * Em4000Order names states by them.
 */
using System;
using app.AI;
using via.attribute;

namespace app.Em4000
{
	[DisplayName("Em4000ThinkStateSet")]
	public class ThinkStateSet : AIThinkStateSet<ThinkStateSet.Type>
	{
		public enum Type
		{
			Default,
			Mimicry,
			Dregs,
			Destination,
			Wanderer,
			Extra
		}
	}
}
