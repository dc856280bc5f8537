using app.Em3000;
using app.Em3000.Action;

namespace app.Em8000.Action
{
	/// <summary>
	/// Death of the scissors form, standing or from the knee-down (leg break) pose; like every
	/// death it never ends by itself.
	/// </summary>
	public class Em8000Dead : Em8000ActionBase
	{
		public enum Type
		{
			Stand,
			KneeDown,
		}

		/// <summary>
		/// Motion state tags of the two death motions, read by the override controller.
		/// </summary>
		public class Tag
		{
			public static readonly uint Start = MotionDelegate.makeHash("Em8000DeadStart");
			public static readonly uint End = MotionDelegate.makeHash("Em8000DeadEnd");
			public static readonly uint LegBreakStart = MotionDelegate.makeHash("Em8000DeadLegBreakStart");
			public static readonly uint LegBreakEnd = MotionDelegate.makeHash("Em8000DeadLegBreakEnd");
		}

		public override int ID { get { return (int)ActionNo.Em8000_Dead; } }

		public override bool request(ActionCode actionCode)
		{
			isActionEnd = false;
			IsAutoActionEnd = false;

			RequestParam.TagHash = ((Type)actionCode.Type == Type.KneeDown) ? Em3000ActionTag.DeadScissorsLegBreak : Em3000ActionTag.DeadScissors;
			RequestParam.CommandID = commandID;
			RequestParam.RotateSpeed = 0.0f;
			return requestAction();
		}
	}
}
