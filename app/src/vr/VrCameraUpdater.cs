/*
 * Holds the eye root's pose between updates. update copies the root's world position and rotation
 * into Position and Rotation, other code such as HmdTrackingController may replace them, and
 * lateUpdate writes them back. Both steps skip outside stereo mode, under ForceVrMode, or while
 * the eyes are invalid.
 */
namespace app.vr
{
	[via.attribute.UpdateOrder(120)]
	public class VrCameraUpdater : VrBehavior
	{
		public via.vec3 Position { get; set; }
		public via.Quaternion Rotation { get; set; }

		public override void update()
		{
			if (!VrManager.IsStereoModeWithInstanceCheck)
			{
				return;
			}

			if (SingletonBehavior<VrManager>.Instance.ForceVrMode)
			{
				return;
			}

			var binocularEyes = CameraService.BinocularEyes;
			if (binocularEyes == null || !binocularEyes.Valid)
			{
				return;
			}

			Position = binocularEyes.Root.Transform.Position;
			Rotation = binocularEyes.Root.Transform.Rotation;
		}

		public override void lateUpdate()
		{
			if (!VrManager.IsStereoModeWithInstanceCheck)
			{
				return;
			}

			if (SingletonBehavior<VrManager>.Instance.ForceVrMode)
			{
				return;
			}

			var binocularEyes = CameraService.BinocularEyes;
			if (binocularEyes == null || !binocularEyes.Valid)
			{
				return;
			}

			// A NaN, infinite or zero rotation leaves the root untouched.
			if (via.quaternion.isNanOrInfiniteOrZero(Rotation))
			{
				return;
			}

			binocularEyes.Root.Transform.Position = Position;
			binocularEyes.Root.Transform.Rotation = Rotation;
		}
	}
}
