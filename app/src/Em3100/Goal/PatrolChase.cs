/*
 * Patrol goal that runs at the think's current target and grapples it with a fall-down grapple
 * once it is close. It is eligible only in Patrol or Birthday_Patrol with a target, while the
 * status allows a patrol dash that has not yet been used. It swaps the displayed messages for the
 * PatrolFallDown random group.
 */
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using app.Em3100.Action;
using app.Em3100.Evaluator;
using app.Em3100.Message;
using System.Collections.Generic;

namespace app.Em3100.Goal
{
	/// <summary>
	/// パトロールで鉢合わせた人を追いかけます。
	/// </summary>
	public class PatrolChase : Base
	{



		/// <summary>
		/// 表示メッセージを指定して下さい
		/// </summary>
		/// <param name="list"></param>
		protected override void setupMessageList(ref List<TagMessage> list)
		{
			base.setupMessageList(ref list);
			// Replaces the list the base class filled, so only the PatrolFallDown group is shown.
			list = Em3100MessageData.getTagListFromRandomGroup(TagRandomMessageGroup.PatrolFallDown);
		}

		/// <summary>
		/// 有効チェック
		/// </summary>
		/// <returns>true : 有効</returns>
		public override bool precondition()
		{
			return hasTarget()
				&& MyStatus.IsCanPatrolDash
				&& MyStatus.IsAlreadyPatrolDash == false
				&& ((Context.currentThinkType == ThinkState.Patrol)
				|| Context.currentThinkType == ThinkState.Birthday_Patrol);
		}

		/// <summary>
		/// アクティベート
		/// </summary>
		protected override void activateOwn()
		{
			base.activateOwn();
			AITarget aiTarget = new AITarget()
			{
				TargetObj = Context.Target
			};
			setMessage();
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			// The run keeps going until within 0.1 of the target, so it ends almost on top of it.
			MoveToTarget runToTarget = new MoveToTarget(Context.Target);
			runToTarget.moveActionCode = new ActionCode((int)ActionNo.Run, 1);
			runToTarget.endDistance = 0.1f;
			SubGoalUpdater.addBasicGoal(runToTarget);

			// The grapple interrupts the run only when the front check with 180.0, the 2.0 range
			// check and a ray check to the target's chest all pass.
			Grapple grapple = new Grapple(Action.Grapple.Type.FallDownGrapple);
			grapple.evaluation.addEvaluator(new AI.CommonEvaluator.Front(aiTarget, 180.0f));
			grapple.evaluation.addEvaluator(new AI.CommonEvaluator.InRange(aiTarget, 2.0f, false));
			grapple.evaluation.addEvaluator(new IsRayCheckTarget(Context.Target, HumanJoint.Hash.Chest));
			SubGoalUpdater.addInterruptGoal(grapple);

		}
	}
}
