/*
 * Plays the AttackReadyStart action once through a common Action subgoal. AttackFlow and
 * BattleEndAttackFlow add it as their first step.
 */
using System;
using via;
using via.motion;
using via.physics;
using app.Em8910.Action;

namespace app.Em8910.Goal {
	public class AttackReadyStart : Base {

		protected override void activateOwn() {
			base.activateOwn();

			app.AI.CommonGoal.Action goal = new AI.CommonGoal.Action();
			goal.ActionCode = new ActionCode((Int32)ActionNo.AttackReadyStart);
			this.SubGoalUpdater.addBasicGoal(goal);
		}
	}
}
