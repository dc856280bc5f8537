using via;

namespace app
{
	/// <summary>
	/// The full-body IK attack values a motion carries as append data; read from the motion node
	/// of highest weight and copied into an FBIKAttackController, whose fields these mirror.
	/// </summary>
	public class FBIKAttackData : via.motion.AppendData
	{
		public FBIKAttackController.HandModeType HandMode = FBIKAttackController.HandModeType.R;
		public bool IsBothHand = false;
		public FBIKAttackController.AttackModeType AttackMode = FBIKAttackController.AttackModeType.Rotate;
		public vec3 RotatePos = vec3.AxisY;
		public vec3 RotateAxis = vec3.AxisZ;
		public float RotateDeg = 0f;
		public FBIKAttackController.GuideModeType GuideMode = FBIKAttackController.GuideModeType.Plane;
		public vec3 GuidePlanePos = new vec3(0, 1, 0);
		public vec3 GuidePlaneNrm = new vec3(0, 1, 0);
		public vec3 GuideLinePos0 = new vec3(0, 1, 0);
		public vec3 GuideLinePos1 = new vec3(0, 1, 3);
		public float LimitPlaneDegMin = -45f;
		public float LimitPlaneDegMax = 45f;
		public float LimitLineDegXMin = -45f;
		public float LimitLineDegXMax = 45f;
		public float LimitLineDegYMin = -45f;
		public float LimitLineDegYMax = 45f;
	}

	/// <summary>
	/// Hands FBIKAttackData to its controller.
	/// </summary>
	public static class FBIKAttackDataStore
	{
		/// <summary>
		/// Copies every value of data into the controller's fields of the same name.
		/// </summary>
		public static void store(this FBIKAttackController controller, FBIKAttackData data)
		{
			controller.HandMode = data.HandMode;
			controller.IsBothHand = data.IsBothHand;
			controller.AttackMode = data.AttackMode;
			controller.RotatePos = data.RotatePos;
			controller.RotateAxis = data.RotateAxis;
			controller.RotateDeg = data.RotateDeg;
			controller.GuideMode = data.GuideMode;
			controller.GuidePlanePos = data.GuidePlanePos;
			controller.GuidePlaneNrm = data.GuidePlaneNrm;
			controller.GuideLinePos0 = data.GuideLinePos0;
			controller.GuideLinePos1 = data.GuideLinePos1;
			controller.LimitPlaneDegMin = data.LimitPlaneDegMin;
			controller.LimitPlaneDegMax = data.LimitPlaneDegMax;
			controller.LimitLineDegXMin = data.LimitLineDegXMin;
			controller.LimitLineDegXMax = data.LimitLineDegXMax;
			controller.LimitLineDegYMin = data.LimitLineDegYMin;
			controller.LimitLineDegYMax = data.LimitLineDegYMax;
		}
	}
}
