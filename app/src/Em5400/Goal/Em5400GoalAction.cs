/*
 * Goals for the grab. GrappleToAttack plays a lunge action and steers horizontally while it runs.
 * Grapple plays the grab action against the current target and reports success when that action
 * succeeds. NearGrappleAttack queues GrappleToAttack, and ToGrapple starts Grapple once a grab hit
 * is flagged.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using static app.AI.CommonGoal.MoveToTarget;
using app.AI.CommonEvaluator;
using app.Em5400.Evaluator;
using app.Em5400.Action;
namespace app.Em5400.Goal
{
	/// <summary>
	/// つかみかかる
	/// </summary>
	public class GrappleToAttack : Base
	{
		public override bool precondition()
		{
            return hasTarget();
		}
		protected override void activateOwn()
		{
			base.activateOwn();
            app.AI.CommonGoal.Action motion = new app.AI.CommonGoal.Action();
			// Runs each time the action executes, and requests nothing without a target; the
			// offset from target to self is flattened to y = 0 before normalizing, so steering
			// stays horizontal.
			motion.ExecuteHandler += (code)=>{
				if(Context.Target) {
					via.vec3 direction = Context.GameObject.Transform.Position - Context.Target.Transform.Position;
					direction.y = 0;
					direction = MathEx.normalize(direction);
					MyAction.myCommandRequester.addRequestWithStickTargetDir(Command.CommonID.MoveDirection, 1.0f, direction);
				}
			};
            // Action 15 is the number Em5400StrikeController requires before it lets a hit turn
            // into a grab.
            motion.ActionCode = new ActionCode(15);
			SubGoalUpdater.addBasicGoal(motion);
		}
		protected override bool processOwn()
		{
			return true;
		}
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}
	public class Grapple : Base
	{
		int TypeNo;
		public Grapple(app.Em5400.Action.Grapple.Type type)
		{
			// The enum value becomes the second number of action code 14 in activateOwn.
			TypeNo = (int)type;
		}
		public override bool precondition()
		{
			return hasTarget();
		}
		protected override void activateOwn()
		{
			base.activateOwn();
			app.AI.CommonGoal.ActionTarget motionTarget = new ActionTarget
			{
				ActionCode = new ActionCode(14, TypeNo),
				Target = Context.Target,
				DoWaitPermitted = true
			};
			motionTarget.SuccessHandler += ()=>{
				sendSuccessEvent();
			};
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;
			SubGoalUpdater.addBasicGoal(motionTarget);
		}
		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}
}
