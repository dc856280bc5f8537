/*
 * Plays the ready loop, then the attack goal that matches the current attack order. It succeeds
 * once that order has been cleared to None.
 */
using via;
using via.motion;
using via.physics;
using app.Em8910.Action;
using app.Em8910;

namespace app.Em8910.Goal {
	public class AttackLoopFlow : Base {

		protected override void activateOwn() {
			base.activateOwn();

			this.SubGoalUpdater.basicGoalSelectSetting = new AI.GoalArbitrator.Setting() {
				selectMode = AI.GoalArbitrator.Mode.Step,
				selectCycle = AI.GoalArbitrator.Cycle.Permitted,
			};
			{
				//ループ開始
				AttackReadyLoop goal = new AttackReadyLoop();
				this.SubGoalUpdater.addBasicGoal(goal);
			}

			// Only cleave, pierce and pounding add an attack goal. Any other order leaves just the
			// ready loop.
			if(MyStatus.currentAttackOrder == ThinkOrder.CleaveAttack) {
				AttackCleave goal = new AttackCleave();
				this.SubGoalUpdater.addBasicGoal(goal);
			} else if(MyStatus.currentAttackOrder == ThinkOrder.PierceAttack) {
				AttackPierce goal = new AttackPierce();
				this.SubGoalUpdater.addBasicGoal(goal);
			} else if(MyStatus.currentAttackOrder == ThinkOrder.PoundingAttack) {
				AttackPoundingFlow goal = new AttackPoundingFlow();
				this.SubGoalUpdater.addBasicGoal(goal);
			}

		}

		protected override bool processOwn() {
			//ThinkOrderが終了したら終了
			if(MyStatus.currentAttackOrder == ThinkOrder.None) {
				this.sendSuccessEvent();
				return true;
			}

			return false;
		}

	}
}
