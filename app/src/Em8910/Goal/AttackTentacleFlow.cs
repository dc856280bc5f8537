/*
 * Top goal of an attack tentacle. Hide is its basic goal, keeping the tentacle hidden. AttackFlow
 * and BattleEndAttackFlow are interrupt goals, and their preconditions test the current attack
 * order.
 */
using via;
using via.motion;
using via.physics;
using app.Em8910.Action;
using app.Em8910;

namespace app.Em8910.Goal {
	public class AttackTentacleFlow : Base {

		protected override void activateOwn() {
			base.activateOwn();

			this.SubGoalUpdater.basicGoalSelectSetting = new AI.GoalArbitrator.Setting() {
				selectMode = AI.GoalArbitrator.Mode.FirstScore,
				selectCycle = AI.GoalArbitrator.Cycle.Permitted,
			};
			{
				//非表示
				Hide goal = new Hide();
				this.SubGoalUpdater.addBasicGoal(goal);
			}

			this.SubGoalUpdater.interruptGoalSelectSetting = new AI.GoalArbitrator.Setting() {
				selectMode = AI.GoalArbitrator.Mode.FirstScore,
				selectCycle = AI.GoalArbitrator.Cycle.Permitted,
			};
			{
				AttackFlow goal = new AttackFlow();
				this.SubGoalUpdater.addInterruptGoal(goal);
			}
			{
				BattleEndAttackFlow goal = new BattleEndAttackFlow();
				this.SubGoalUpdater.addInterruptGoal(goal);
			}

		}

		/// <summary>
		/// Returns false every time, so this goal keeps running and only its subgoals change.
		/// </summary>
		protected override bool processOwn() {
			return false;
		}

	}
}
