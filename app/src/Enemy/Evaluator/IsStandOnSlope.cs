/*
 * Passes when the ground matrix from the movement controller is tilted by 20 degrees or more in
 * either direction. The tilt is the x angle of a ZXY Euler decomposition.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	public class IsStandOnSlope : EnemyConditionBase
	{
		public MovementController movementController;
		
		public override void setup()
		{
			base.setup();
			movementController = Context.GameObject.getComponent<MovementController>();
		}
		
		protected override bool condition()
		{
			if ( movementController != null )
			{
				var mat = movementController.getGroundMat();
				vec3 e = via.matrix.eulerAngleZXY(mat);
				float rollDeg = math.rad2deg(e.x);
				// Both bounds are inclusive: -25 and 20 degrees pass, while 19.9 fails. A missing
				// controller also fails.
				if (rollDeg <= -20.0f || rollDeg >= 20.0f)
				{
					return true;
				}
			}
			return false;
		}
	}
}
