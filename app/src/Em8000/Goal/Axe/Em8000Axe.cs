/*
 * Builds the axe-mode goal tree and keeps running only while the think's battle mode stays axe.
 * Activation sets first-score, every-frame arbitration and adds three basic goals: a battle-mode
 * change gated on not kneeling, a finish move gated on IsFinishMove, and the axe battle. The axe
 * battle is gated on there being no finish move and on neither this enemy nor the player being
 * dead.
 */
using via;
using via.render;
using app;
using app.AI;
using app.Em3000;
using app.Em8000;
using app.Em8000.Goal.Axe;
using app.Em3000.Evaluator;
using app.Em3000.Goal;
using app.Em8000.Evaluator;
using app.Em8000.Goal.Hand;

namespace app.Em8000.Goal.Axe
{
	public class Em8000Axe : Em8000AxeBase
	{
		protected override void activateOwn()
		{
			base.activateOwn();

			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			Em8000AxeChangeBattleMode changeBattleMode = new Em8000AxeChangeBattleMode();
			changeBattleMode.evaluation.addEvaluator(new IsKneeDownAction() { IsInverse = true });
			SubGoalUpdater.addBasicGoal(changeBattleMode);

			{//@IsFinishMove
				FinishMove finishMove = new FinishMove();
				finishMove.evaluation.addEvaluator(new IsFinishMove());
				SubGoalUpdater.addBasicGoal(finishMove);

				{//@IsNotFinishMove
					Em8000AxeBattle battle = new Em8000AxeBattle();
					battle.evaluation.addEvaluator(new IsFinishMove() { IsInverse = true });
					battle.evaluation.addEvaluator(new Em3000.Evaluator.IsDead() { IsInverse = true });
					battle.evaluation.addEvaluator(new Em3000.Evaluator.IsPLDead() { IsInverse = true });
					SubGoalUpdater.addBasicGoal(battle);
				}
			}
		}

		protected override bool processOwn()
		{
            return MyThink.BattleMode == Em3000Think.Mode.Em8000Axe;
        }
	}
}
