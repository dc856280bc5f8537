namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// Em2000専用のプレイヤー掴み状態制御シーケンストラック
	/// </summary>

	public class PlayerGrappleEm2000Track : SequenceController.TrackObject
	{
		/// <summary>
		/// 起き上がり補正フラグ
		/// </summary>
		public bool Battle1WarpEnemy;

		/// <summary>
		/// 戦闘2でプレイヤー武器のAxeを拾う
		/// </summary>
		public bool Battle2PickupAxe;

		/// <summary>
		/// 戦闘4で突き刺しモーション終わり
		/// </summary>
		public bool Battle4CircularSawOff;

		/// <summary>
		/// All three battle-specific actions start off until a sequence keys them.
		/// </summary>
		protected override void onInitialize()
		{
			Battle1WarpEnemy = false;
			Battle2PickupAxe = false;
			Battle4CircularSawOff = false;
		}
	}
}
}
