/*
 * Shared fields for movement behaviours that MoveToBase drives: the move command to issue and the
 * target to move toward.
 */
using app.AI.CommonGoal;
using app.AI;

namespace app.Em3600.Goal
{
	public abstract class MoveBehaviorBase : Base
	{
		public uint MoveComamndID;
		public AITarget AiTarget;
	}
}
