/*
 * Gives a generic cut two look-at controls: one forces the character to look at the player and one
 * forbids look-at entirely. Both reset to false.
 */
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// 汎用カット用LookAt制御
	/// </summary>
	public class LookAtTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// 強制的にプレイヤーを見る
		/// </summary>
		[Description("強制的にプレイヤーを見る")]
		public bool LookAtPlayer;

		/// <summary>
		/// LookAt禁止設定
		/// </summary>
		[Description("ルックアット禁止する")]
		public bool ForbidLookAt;

		protected override void onInitialize()
		{
			LookAtPlayer = false;
			ForbidLookAt = false;
		}
	}
}
}
