namespace app
{
	/// <summary>
	/// Hashes of the Em2000 motion variables and tags; each string is the name the motion data
	/// uses, the same as the field.
	/// </summary>
	public class Em2000MotionHash : EnemyMotionHash
	{
		public class Param
		{
			public class Motion
			{
				public static readonly uint bIsEvading = MotionDelegate.makeHash("bIsEvading");
			}
		}
		public class Tag
		{
			public class Common
			{
				public static readonly uint Idle = MotionDelegate.makeHash("Idle");
			}
			public class EventActionState
			{
				public static readonly uint Battle4WallBreak = MotionDelegate.makeHash("Battle4WallBreak");
				public static readonly uint Battle4WindowBreak = MotionDelegate.makeHash("Battle4WindowBreak");
				public static readonly uint Battle4WindowBreakFallEnd = MotionDelegate.makeHash("Battle4WindowBreakFallEnd");
			}
		}
	}
}
