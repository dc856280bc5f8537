/*
 * Binds the shared think-order set base to ThinkOrder for this enemy without adding members.
 */
using via;
using via.attribute;
using app;
using app.AI;
using app.AI.CommonEvaluator;
using app.Collision;
using static app.Weapon;
using app.Em2000;
using app.Em2000.Action;
using app.Em2000.Evaluator;

namespace app.Em2000
{
	public class Em2000ThinkOrderSet : AIThinkOrderSet<ThinkOrder> {

	} // class
} // namespace
