/*
 * Holds the resist and hand-action permission flags for a grappled player, plus a pose-correction
 * value.
 */
using app;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// プレイヤー掴み状態制御シーケンストラック
	/// </summary>
	public class PlayerGrappleTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// レジスト可能フラグ
		/// </summary>
		public bool IsResistEnable;
		
		/// <summary>
		/// ハンドアクション可能フラグ
		/// </summary>
		public bool IsHandActionEnable;

		public float seqCorrectPose;

		protected override void onInitialize()
		{
			IsResistEnable = false;
			IsHandActionEnable = false;
			// Starts at float.MinValue rather than 0, so a keyed 0 can be told apart from the
			// default.
			seqCorrectPose = float.MinValue;
		}
	}
}
}
