/*
 * Em2000 variant that also ends the action when its status reports a cancel window into another
 * action, an attack or a move; the status is fetched again on each activation.
 */
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;

namespace app.Em2000.Goal {
	/**
	 * カスタマイズ版ActionTargetクラス.
	 **/
	public class ActionTargetWithStick : app.AI.CommonGoal.ActionTargetWithStick {
		private IEm2000Status MyStatus ;

		protected override void activateOwn() {
			base.activateOwn();

			this.MyStatus = Util.getCharacterStatus<IEm2000Status>( this.Context.GameObject );
		}

		protected override bool checkActionEnd() {
			if(base.checkActionEnd()){
				return true;
			}

			if(MyStatus.IsCancelToAction || MyStatus.IsCancelToAttack || MyStatus.IsCancelToMove) {
				return true;
			}

			return false;
		}
	}
}
