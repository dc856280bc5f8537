/*
 * Holds a single public blend-rate value for a sequence track, set to -1 when the track
 * initializes.
 */
using static app.SequenceController;
using via;
using via.attribute;

namespace app.SequenceTrackObject
{
	/// <summary>
	/// エネミー3700用のシーケンストラックオブジェクト
	/// </summary>
	public class Em3700Track : TrackObject
	{
		/// <summary>
		/// 首リンク率
		/// </summary>
		public float FaceChangeBlendRate;

		protected override void onInitialize()
		{
			FaceChangeBlendRate = -1.0f;
		}
	}
}
