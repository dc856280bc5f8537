
/*
 * Holds two flags a sequence can set: one forbids damage reactions and one allows damage reactions
 * during events. Both reset to false on initialize.
 */
namespace app
{
namespace SequenceTrackObject
{
	public class DamageTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// ダメージリアクション禁止フラグ
		/// </summary>
		public bool IsForbidDamageReaction;

		/// <summary>
		/// イベント中のダメージリアクション許可
		/// </summary>
		public bool IsPermitEventDamageReaction;

		protected override void onInitialize()
		{
			IsForbidDamageReaction = false;
			IsPermitEventDamageReaction = false;
		}
	}
}
}
