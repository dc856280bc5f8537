/*
 * Gives an enemy grapple sequence two separate flags, one that turns automatic character
 * constraint on and one that turns it off.
 */
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// 敵掴み制御シーケンストラック
	/// プレイヤーステートのBodyGrappleIdleからGrappleStateListにはイベントで遷移するがこちらからは遷移していません
	/// </summary>
	public class EnemyGrappleTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// キャラクタオートコンストレイントON
		/// </summary>
		public bool AutoConstraintOn;
		/// <summary>
		/// キャラクタオートコンストレイントOFF
		/// </summary>
		public bool AutoConstraintOff;

		/// <summary>
		/// Both flags reset to false, so by default neither on nor off is requested.
		/// </summary>
		protected override void onInitialize()
		{
			AutoConstraintOn = false;
			AutoConstraintOff = false;
		}
	}
}
}
