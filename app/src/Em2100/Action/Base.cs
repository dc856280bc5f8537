/*
 * Shared base for Em2100 command actions. It adds animator parameters with move-speed presets,
 * lets action number 6 follow any action, and marks walk and jog codes as movement.
 */
namespace app.Em2100.Action {
	public abstract class Base : CommandAction {
		public class Em2100AnimatorParam : BasicAnimationController.AnimatorParam {

			private const float DefaultMoveSpeedSec = 2.0f;

			/// <summary>
			/// The presets differ only in the MoveSpeed value (0, 60, -100), and all pass
			/// DefaultMoveSpeedSec as their time.
			/// </summary>
			public static readonly Em2100AnimatorParam MoveSpeedNormal = new Em2100AnimatorParam( BasicAnimationController.Param.MoveSpeed, 0f, DefaultMoveSpeedSec );
			public static readonly Em2100AnimatorParam MoveSpeedFast = new Em2100AnimatorParam( BasicAnimationController.Param.MoveSpeed, 60f, DefaultMoveSpeedSec );
			public static readonly Em2100AnimatorParam MoveSpeedSlow = new Em2100AnimatorParam( BasicAnimationController.Param.MoveSpeed, -100f, DefaultMoveSpeedSec );

			/// <summary>
			/// Without a time argument, DefaultSec is used instead of DefaultMoveSpeedSec.
			/// </summary>
			public Em2100AnimatorParam( uint hash, float value ) : this( hash, value, DefaultSec ) { }

			public Em2100AnimatorParam( uint hash, float value, float sec ) : base( hash, value, sec ) { }
		}

		public override bool isPermitToNext( ActionCode next ) {
			// Action number 6 is always allowed next, and other codes fall back to the inherited
			// rule.
			if ( next.No == 6 ) {
				return true;
			}

			return base.isPermitToNext( next );
		}

		/// <summary>
		/// Codes not listed here return false.
		/// </summary>
		protected bool isMoveAction( ActionCode code ) {
			switch ( (ActionNo)code.No ) {
				case ActionNo.Walk:
				case ActionNo.WalkSlow:
				case ActionNo.WalkFast:
				case ActionNo.Jog:
					return true;
			}

			return false;
		}
	}
}
