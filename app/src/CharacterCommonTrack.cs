using via;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// キャラクタ固有の汎用シーケンストラック
	/// </summary>
	public class CharacterCommonTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// アクションキャンセル可能フラグ
		/// </summary>
		public bool IsActionCancelable;

		/// <summary>
		/// 武器表示フラグ
		/// </summary>
		public bool IsDispEquipWeapon;

		/// <summary>
		/// Defaults for each run: cancelling stays closed and the equipped weapon is shown until a
		/// key changes them.
		/// </summary>
		protected override void onInitialize()
		{
			IsActionCancelable = false;
			IsDispEquipWeapon = true;
		}
	}
}
}
