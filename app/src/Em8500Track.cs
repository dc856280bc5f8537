/*
 * Exposes one stepped flag that, according to its description, stops the climb and switches to
 * aiming.
 */
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// サラミ制御
	/// </summary>
	public class Em8500Track : SequenceController.TrackObject
	{
		/// <summary>
		/// 胎内のぼりを停止してエイミングに切り替える
		/// </summary>
		[Description("胎内のぼりを停止してエイミングに切り替える")]
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		public bool StopClimbing;

		protected override void onInitialize()
		{
			// Cleared on initialize; a stepped key then switches it at an exact frame.
			StopClimbing = false;
		}
	}
}
}
