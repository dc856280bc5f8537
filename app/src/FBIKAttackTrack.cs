/*
 * Holds a blend ratio and a target-update flag for switching FBIK attack motion. Initialization
 * resets the ratio to 0 and the flag to false.
 */
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
/// <summary>
/// FBIKの攻撃動作切り替えトラック
/// </summary>
	public class FBIKAttackTrack : SequenceController.TrackObject
	{
		public float Ratio;
		/// <summary>
		/// ターゲット更新フラグ
		/// </summary>
		public bool IsConstTarget;

		protected override void onInitialize()
		{
			Ratio = 0.0f;
			IsConstTarget = false;
		}
	}
}
}
