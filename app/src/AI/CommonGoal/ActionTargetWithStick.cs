/*
 * Requests a command action with a target object and a stick value. When enabled, it also adds a
 * stick request aimed at the target on every execute call while the action is current.
 */
using app.Command;
using app.AI;
using app.AI.CommonEvaluator;

namespace app.AI.CommonGoal {
	public class ActionTargetWithStick : ActionBase {

		public via.GameObject Target{ get; set; }
		public float StickValue{ get; set; }
		public bool RequestTargetDirectionOnExecute{ get; set; }

		protected override void requestCommandAction() {
			// アクションリクエスト時のみスティックと角度リクエスト.
			Context.commandAction.requestCommandAction( ActionCode, Target, StickValue );
		}

		protected override bool execute() {
			if( RequestTargetDirectionOnExecute && this.CommandRequester != null) {
				// Falls back to the character's own facing, its Z axis on the XZ plane, when no
				// target is set.
				float targetAngleDeg = MathEx.xzAngleDeg( Context.GameObject.Transform.AxisZ ) ;
				if ( this.Target != null ) {
					targetAngleDeg = MathEx.xzAngleDeg( this.Target.Transform.Position - Context.GameObject.Transform.Position ) ;					
				}
				CommandRequester.addRequestWithStick(EnemyCommonID.Target , StickValue , targetAngleDeg );
			}
			return base.execute();
		}
	}
}
