/*
 * Uses the same start, attack, end sequence as AttackFlow. It is taken only for the
 * BattleEndPierceAttack order, and AttackBattleEnd is its middle step.
 */
using via;
using via.motion;
using via.physics;
using app.Em8910.Action;
using app.Em8910;

namespace app.Em8910.Goal {
	public class BattleEndAttackFlow : Base {

		public override bool precondition() {
			if(MyStatus.currentAttackOrder == ThinkOrder.BattleEndPierceAttack) {
				return true;
			}
			return false;
		}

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
				//攻撃
				AttackBattleEnd goal = new AttackBattleEnd();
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
		/// Ends once isFinishedHide is true. It resets the order to None, so this precondition
		/// turns false.
		/// </summary>
		protected override bool processOwn() {
			//触手復活が終了したら終了
			if(MyStatus.isFinishedHide == true) {
				MyStatus.currentAttackOrder = ThinkOrder.None;
				this.sendSuccessEvent();
				return true;
			}

			return false;
		}
	}
}
