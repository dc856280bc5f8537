/*
 * Steers an Em2000 along its navigation path toward the target. Each moveProcess call may
 * re-request the move action, sends the path direction as the move command, and sends a body
 * direction blended from the current facing toward the target. The body and move directions are
 * separate, so the body can face the target while the feet follow the path. A navigation restart
 * flag in the think memory is handled here once and then cleared.
 */
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using app.Command;

namespace app.Em2000.Goal {
	// ---------------------------------------------
	// ターゲットに近づくときの処理.
	// ---------------------------------------------
	public class MoveToTarget : app.AI.CommonGoal.MoveToTarget {
		private app.Command.CommandRequester CommandRequester ;
		private app.AI.AIVisionSensor VisionSensor ;
		private Em2000ActionController MyAction;
		private Em2000Think MyThink;

		protected float BodyRotateSpeedBase = 0.1f;


		protected bool IsForbidAutoRequestAction ;

		// アクションコードを取得する.
		public ActionCode ActionCode { get; set; }


		public IEm2000Status MyStatus{get; set;}

		// セットアップ.
		protected override void doSetup() {
			base.doSetup();

			// Components are cached here, so doSetup must run before moveProcess, which uses
			// CommandRequester and MyThink without a null check.
			CommandRequester = Context.GameObject.getComponent<app.Command.CommandRequester>() ;
			VisionSensor = Context.GameObject.getComponent<app.AI.AIVisionSensor>() ;
			MyAction = Context.GameObject.getComponent<Em2000ActionController>();
			// This is null unless the context is an Em2000Think, and moveProcess reads its memory
			// on every call.
			MyThink = Context as Em2000Think;
		}

		protected override void moveProcess( MoveInfo info ) {
			// When this is set, the action is not re-requested each call and only the two
			// direction commands below are sent.
			if( !IsForbidAutoRequestAction ) {
				CommandAction.requestCommandActionStickTargetDir( this.ActionCode, 1, info.direction );
			}
			// Move direction follows the path, while the body turns separately toward the target
			// itself.
			CommandRequester.addRequestWithStickTargetDir( CommonID.MoveDirection, 1, info.direction ) ;


			CommandRequester.addRequestWithStickTargetDir( CommonID.BodyDirection, 1, this.calculateBodyDirection(target.Transform.Position - this.Context.GameObject.Transform.Position) );

			// 回り込みのパス設定がされた.
			if(  MyThink.memory.restartNavigation ) {
				this.Context.navigation.restartNavi();

				// Clearing the flag right after the restart means one set of it restarts
				// navigation only once.
				MyThink.memory.restartNavigation = false;
			}

		}


		/// <summary>
		/// Blends the current facing toward targetDirection. Example: base 0.1 with a 150°
		/// difference gives 0.3, with 100° gives 0.15, and otherwise 0.05.
		/// </summary>
		protected via.vec3 calculateBodyDirection( via.vec3 targetDirection ) {
			//------------------------------------
			// 姿勢の回転方向と移動方向の回転を補間.
			// 同じ向きの場合は移動方向を.
			// 回転差分が多い場合はボディを向ける.
			//------------------------------------

			// 向いている方向.
			float rotYRad = via.matrix.eulerAngleZXY( this.Context.GameObject.Transform.WorldMatrix ).y;
			// The forward vector is built from yaw alone, so pitch and roll are dropped.
			via.vec3 rotateBodyDirection = via.vector.transformNormal( via.vec3.AxisZ, via.matrix.makeRotateY( rotYRad ) );

			// 補間速度.
			float lerpSpeed = BodyRotateSpeedBase;

			// 角度差分の計算.
			float def = MathEx.diffAngleDeg( via.math.rad2deg( rotYRad ), MathEx.xzAngleDeg( targetDirection ) );
			// The sign is dropped, so left and right turns use the same thresholds.
			float defAbs = via.math.abs( def );

			// 補間速度を調整.
			// 差分角度が大きい場合は速度を速くする.
			if( defAbs >= 135.0f ) {
				lerpSpeed *= 3.0f;
			} else if( defAbs >= 90.0f ) {
				lerpSpeed *= 1.5f;
			} else {
				// Differences under 90 degrees, such as 45, give 0.1 × 0.5 = 0.05.
				lerpSpeed *= 0.5f;
			}

			// 速度調整.
			lerpSpeed = MathEx.clamp01( lerpSpeed );

			// 補間による角度取得.
			targetDirection = via.vector.lerp( rotateBodyDirection, targetDirection, lerpSpeed );

			return targetDirection;
		}

	}
}
