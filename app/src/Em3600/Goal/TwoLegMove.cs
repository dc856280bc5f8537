/*
 * Two-legged movement behaviour in Step mode. Action 1 walks toward the target, action 2 marks the
 * end, and an interrupt action scored by a four-leg-mode evaluator is available throughout. The
 * move command it gives MoveToBase is the strafe move.
 */
using app.AI.CommonGoal;
using app.AI;
using via;

namespace app.Em3600.Goal
{
	public class TwoLegMove : MoveBehaviorBase
	{
		private bool IsEnd;

		protected override void activateOwn()
		{
			base.activateOwn();
			IsEnd = false;

			MoveComamndID = app.Command.Em3600CommandID.TwoLegStrafeMove;

			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;
			{
				app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
				goal.ActionCode = new ActionCode(1);
				goal.RequestHandler += (ActionCode code) =>
				{
					if(AiTarget != null)
					{
						Collision.CollisionSystem.HitResult result = new Collision.CollisionSystem.HitResult();
						// When navigation is valid and the target raycast reports a hit, the walk
						// aims at the navigation destination instead of straight at the target.
						bool isHit = SingletonBehavior<EnemyRayCastHolder>.Instance != null && SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.Target, MyAction.spawnerGUID, ref result);

						vec3 moveTargetPos = AiTarget.getPosition();
						if(Context.navigation.valid)
						{
							if(isHit)
							{
								moveTargetPos = Context.navigation.currentDestination;
							}
						}

						MyAction.myCommandRequester.addRequestWithStickTargetPos(app.Command.Em3600CommandID.TwoLegMove, 1.0f, moveTargetPos);
					}
				};
				SubGoalUpdater.addBasicGoal(goal);
			}

			{
				app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
				goal.ActionCode = new ActionCode(2);
				goal.ActivateHandler += () =>
				{
					IsEnd = true;
				};
				SubGoalUpdater.addBasicGoal(goal);
			}

			SubGoalUpdater.interruptGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
			{
				app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
				goal.ActionCode = new ActionCode(11);
				goal.evaluation.addEvaluator(new Evaluator.IsFourLegMode());

				SubGoalUpdater.addInterruptGoal(goal);
			}
		}

		protected override bool processOwn()
		{
			// Finishes only once action 2 has activated and is also the current command action.
			if(MyAction.myCommandActionController.currentActionNo == 2 && IsEnd)
			{
				return true;
			}
			return false;
		}
	}
}
