/*
 * Keeps two serialized private flags that say whether the motion event accepts a cancel and a
 * damage cancel, and exposes them only through read-only properties.
 */
using app;
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{

	/// <summary>
	/// モーションイベント用シーケンストラック
	/// </summary>
	public class EventActionTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// キャンセル可能フラグ
		/// </summary>
		[DataMember, Description("キャンセル可能か")]
		bool IsCancelAccepted;

		/// <summary>
		/// ダメージキャンセル可能フラグ
		/// </summary>
		[DataMember, Description("ダメージキャンセル可能か")]
		bool IsDamageCancelAccepted;

		/// <summary>
		/// The property is read-only, so other code can query the flag, but only the serialized
		/// data or initialization sets it.
		/// </summary>
		public bool isCancelAccepted
		{
			get { return IsCancelAccepted; }
		}

		public bool isDamageCancelAccepted
		{
			get { return IsDamageCancelAccepted; }
		}

		/// <summary>
		/// Both flags start false, so neither kind of cancel is accepted unless the data sets it.
		/// </summary>
		protected override void onInitialize()
		{
			IsCancelAccepted = false;
			IsDamageCancelAccepted = false;
		}
	}
}
}
