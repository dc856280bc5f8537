namespace app
{
	/// <summary>
	/// Motion bank and motion numbers of the Em3000 override motions, as
	/// Em3000OverrideActionController pushes them; each motion has its own slot in the body bank,
	/// and None (negative) clears the overlay.
	/// </summary>
	public class Em3000MotionBank
	{
		public enum MotionBankId : uint
		{
			Em3000_Body = 0,
		}

		public enum Em3000ActionNo : int
		{
			None = -1,
			WalkNormal = 0,
		}

		public enum Em3000ActionNoMid : int
		{
			HeadFDistance = 1,
			BodyFDistance = 2,
			BodyBDistance = 3,
		}
	}

	/// <summary>
	/// Joint groups of the Em3000 skeleton an override may be masked to.
	/// </summary>
	public class Em3000JointMask
	{
		public enum JointGroups : uint
		{
			Body = 0,
		}
	}

	/// <summary>
	/// Joint masks every motion set shares; users0 is the first mask a motion set defines.
	/// </summary>
	public class MotionDefinitions
	{
		public enum JointMask : uint
		{
			users0 = 0,
		}
	}
}
