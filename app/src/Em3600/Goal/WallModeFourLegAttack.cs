/*
 * Four-leg melee goal in wall mode. It runs only with a target, not attacking, in four-leg
 * movement and on the ground. In FirstScore mode it chooses between a left four-leg punch, scored
 * by a left-side evaluator, and a right four-leg punch, scored by a right-side evaluator, each
 * over 180 degrees. After it ends, it sleeps for 1 second.
 */
using System;
using app.AI;

namespace app.Em3600.Goal
{
	using attackType = app.Em3600.Action.Attack.Type;
	using isLeft = app.Em3600.Evaluator.IsLeft;
	using isRight = app.Em3600.Evaluator.IsRight;

	public class WallModeFourLegAttack : Base
	{
		public override bool precondition()
		{
			if (hasTarget() && !MyStatus.IsAttack && MyStatus.IsFourLegMove && MyStatus.IsGroundStay)
			{
				return true;
			}
			return false;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			AITarget target = new AITarget { TargetObj = Context.Target };

			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;

			attackType type = attackType.LPunchLFourLeg;
			var fourLegLPunch = new Attack();
			fourLegLPunch.AttackType = type;
			fourLegLPunch.evaluation.addEvaluator(new isLeft(target, 180f));
			SubGoalUpdater.addBasicGoal(fourLegLPunch);

			type = attackType.RPunchRFourLeg;
			var fourLegRPunch = new Attack();
			fourLegRPunch.AttackType = type;
			fourLegRPunch.evaluation.addEvaluator(new isRight(target, 180f));
			SubGoalUpdater.addBasicGoal(fourLegRPunch);
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			toSleep(1f);
		}
	}
}
