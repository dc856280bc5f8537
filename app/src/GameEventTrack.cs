/*
 * Keys stepped fade-in and fade-out times, in seconds, for the start and end of a game event.
 */
using app;
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{

	/// <summary>
	/// ゲームイベント用トラック
	/// </summary>
	public class GameEventTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// イベント開始時の明転・フェードイン時間
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		[Description("明転・フェードイン時間(秒)")]
		public float FadeInTime;

		/// <summary>
		/// イベント終了時の暗転・フェードアウト時間
		/// </summary>
		[Keyable(InterpolationFlag.None, InterpolationType.Stepped)]
		[Description("暗転・フェードアウト時間(秒)")]
		public float FadeOutTime;

		protected override void onInitialize()
		{
			// Both times start at -1, below any real duration, so an unkeyed time stays distinct
			// from a zero-second fade.
			FadeInTime = -1.0f;
			FadeOutTime = -1.0f;
		}
	}
}
}
