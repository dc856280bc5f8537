using app;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{

	/// <summary>
	/// パッド振動制御
	/// </summary>

	public class VibrationTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// 小 パッド振動（trueからfalseの期間）
		/// </summary>
		[Description("小 パッド振動（trueからfalseの期間）")]
		public bool S;

		/// <summary>
		/// 中 パッド振動（trueからfalseの期間）
		/// </summary>
		[Description("中 パッド振動（trueからfalseの期間）")]
		public bool M;

		/// <summary>
		/// 大 パッド振動（trueからfalseの期間）
		/// </summary>
		[Description("大 パッド振動（trueからfalseの期間）")]
		public bool L;

		/// <summary>
		/// Each strength vibrates from its true key to the next false key, so leaving one true
		/// keeps the pad vibrating.
		/// </summary>
		protected override void onInitialize()
		{
			S = false;
			M = false;
			L = false;
		}
	}
}
}
