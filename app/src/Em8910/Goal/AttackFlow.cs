/*
 * Runs a tentacle attack as the stepped goals ready start, attack loop and ready end. It is chosen
 * when the current attack order is cleave, pierce or pounding.
 */
using via;
using via.motion;
using via.physics;
using app.Em8910.Action;
using app.Em8910;

namespace app.Em8910.Goal {
	public class AttackFlow : Base {

		public override bool precondition() {
			if((MyStatus.currentAttackOrder == ThinkOrder.CleaveAttack)
				|| (MyStatus.currentAttackOrder == ThinkOrder.PierceAttack)
				|| (MyStatus.currentAttackOrder == ThinkOrder.PoundingAttack)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Adds the step subgoals in the order start, loop, end, then asks the tentacle's order to
		/// recover the tentacle.
		/// </summary>
		protected override void activateOwn() {
			base.activateOwn();

			this.SubGoalUpdater.basicGoalSelectSetting = new AI.GoalArbitrator.Setting() {
				selectMode = AI.GoalArbitrator.Mode.Step,
				selectCycle = AI.GoalArbitrator.Cycle.Permitted,
			};
			{
				//攻撃開始
				AttackReadyStart goal = new AttackReadyStart();
				this.SubGoalUpdater.addBasicGoal(goal);
			}
			{
				AttackLoopFlow goal = new AttackLoopFlow();
				this.SubGoalUpdater.addBasicGoal(goal);
			}
			{
				//終了
				AttackReadyEnd goal = new AttackReadyEnd();
				this.SubGoalUpdater.addBasicGoal(goal);
			}

			//触手復活
			this.MyOrder.recoveryTentacle();
		}

		/// <summary>
		/// Finishes when isFinishedHide turns true. It clears currentAttackOrder to None, so the
		/// precondition fails and AttackLoopFlow sees None as well.
		/// </summary>
		protected override bool processOwn() {
			//触手復活が終了したら終了
			if(MyStatus.isFinishedHide == true) {
				this.MyStatus.currentAttackOrder = ThinkOrder.None;
				this.sendSuccessEvent();
				return true;
			}

			return false;
		}

	}
}
