/*
 * Top-level Em8000 goal. Activation starts the anger timer when anger parameters exist, sets a
 * rest timer of 20, and registers knee-down, hand, axe and scissors goals as interrupts. During
 * processing, each time the anger timer fires after the anger-eligible total time has reached the
 * configured threshold, AngerRate grows by NotAttack.
 */
using via;
using via.render;
using app;
using app.AI;
using app.Em8000.Goal.Hand;
using app.Em8000.Goal.Axe;
using app.Em8000.Goal.Scissors;

namespace app.Em8000.Goal
{
	public class Em8000Base : Em3000.Goal.Base
	{
		protected override void doSetup()
		{
			base.doSetup();
		}

		protected override void activateOwn()
		{
			base.activateOwn();

		    AITarget att = new AITarget();
			att.TargetObj = Context.Target;

			if (Context.AngerParam != null)
			{
				MyAction.Em8000ActionStatus.AngerTimer.set(Context.AngerParam.NotAttackPerSec, false);
			}

            MyAction.Em8000ActionStatus.RestTimer.set(20.0f, false);

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

			Em8000KneeDownBase kneeDown = new Em8000.Goal.Em8000KneeDownBase();
			SubGoalUpdater.addInterruptGoal(kneeDown);

			Em8000Hand hand = new Em8000Hand();
			SubGoalUpdater.addInterruptGoal(hand);

			Em8000Axe axe = new Em8000Axe();
			SubGoalUpdater.addInterruptGoal(axe);

			Em8000Scissors scissors = new Em8000Scissors();
			SubGoalUpdater.addInterruptGoal(scissors);
		}

		protected override bool processOwn()
		{
			if (MyAction.Em8000ActionStatus.AngerTimer.checkUpdate()
				&& this.MyThink.AngerParam != null
				&& MyAction.TotalElapsedForAnger >= this.MyThink.AngerParam.ConditionTotalTime)
			{
				MyStatus.AngerRate += Context.AngerParam.NotAttack;
			}

			// Both paths return true, so failure is signalled only through sendFailEvent.
			if (MyThink.Target == null)
			{
				sendFailEvent();
				return true;
			}

			return true;
		}
	}
}
