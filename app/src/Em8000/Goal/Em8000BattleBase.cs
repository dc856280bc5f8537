/*
 * Battle base that adds basic goals according to battle mode. Axe mode gets one follow goal,
 * active while not kneeling. Scissors mode splits on the scissors DistanceZero: follow while the
 * target is outside it, idle battle while it is inside, both only while not kneeling. Other modes
 * add nothing. Processing fails the goal when the player is not in the room or the target is lost.
 */
using via;
using via.render;
using app;
using app.AI;
using app.Em8000;
using app.Em8000.Goal;
using app.Em3000.Goal;
using app.Em8000.Evaluator;
using app.Em3000.Evaluator;

namespace app.Em8000.Goal
{
	public abstract class Em8000BattleBase : Em8000ModeBase
	{
		protected override void activateOwn()
		{
			base.activateOwn();

			// This replaces the AITarget the mode base has just built, so the range evaluators
			// below track this instance.
			AITarget = new AITarget();
			AITarget.TargetObj = Context.Target;
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			switch (MyThink.BattleMode)
			{
				case Em3000Think.Mode.Em8000Axe:
					Em8000Follow follow = new Em8000Follow();
					follow.evaluation.addEvaluator(new IsKneeDownAction() { IsInverse = true });
					SubGoalUpdater.addBasicGoal(follow);

					break;
				case Em3000Think.Mode.Em8000Scissors:
					Em8000Follow follow2 = new Em8000Follow();
					follow2.evaluation.addEvaluator(new IsKneeDownAction() { IsInverse = true });
					follow2.evaluation.addEvaluator(new app.AI.CommonEvaluator.OutRange(AITarget, MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceZero, false));
					SubGoalUpdater.addBasicGoal(follow2);

					Em3000.Goal.IdleBattle idle2 = new Em3000.Goal.IdleBattle();
					idle2.evaluation.addEvaluator(new IsKneeDownAction() { IsInverse = true });
					idle2.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(AITarget, MyThink.Em8000BattleDirective.BattleScissors.BaseParameter.DistanceZero, false));
					SubGoalUpdater.addBasicGoal(idle2);

					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The base processOwn is not called, so its IsCuttingFinal check does not apply here.
		/// </summary>
		protected override bool processOwn()
		{
			if (!MyAction.Em8000ActionStatus.IsPlayerInRoom)
			{
				sendFailEvent();
				return true;
			}
			
			if (MyThink.Target == null)
			{
				sendFailEvent();
				return true;
			}

			return true;
		}
	}
}
