/*
 * Takes the owner's yaw in degrees from its rotation and adds AngleY. It then passes that yaw with
 * RangeY to MathEx.isFrontDeg against the player position; with no player the check fails.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// 前方にいること
	public class InFront : CheckAngle
	{
		protected override bool condition()
		{
			Target = Memory.playerObj;
			if (Target == null)
			{
				return false;
			}

			float ownerAngleDegY = math.rad2deg(matrix.eulerAngleZXY(matrix.makeRotateQuaternion(Context.GameObject.Transform.Rotation)).y);
			return MathEx.isFrontDeg(Context.GameObject.Transform.Position, Target.Transform.Position, ownerAngleDegY + AngleY, RangeY);
		}
	}
}
