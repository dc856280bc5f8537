/*
 * Specializes the generic think order, state and appear sets with this enemy's own enum types.
 */
using System;
using app.AI;
namespace app.Em5400
{
	public class Em5400ThinkOrderSet : AIThinkOrderSet<ThinkOrder>
	{
	}
	public class Em5400ThinkStateSet : AIThinkStateSet<ThinkState>
	{
	}
	public class Em5400ThinkAppearSet : AIThinkAppearSet<Em5400Order.Appear.Type>
	{
	}
}
