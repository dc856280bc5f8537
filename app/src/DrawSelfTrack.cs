/*
 * Keys whether the owning object draws itself, as a linearly interpolated boolean whose default is
 * true.
 */
using app;
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{

	/// <summary>
	/// 描画制御シーケンストラック
	/// </summary>
	public class DrawSelfTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// 描画フラグ
		/// </summary>
		[Keyable(InterpolationFlag.TargetValue, InterpolationType.Linear, default_value : true )]
		public bool DrawSelf = true;

		protected override void onInitialize()
		{
			// Matches the field initializer and the Keyable default_value, so all three defaults
			// are true.
			DrawSelf = true;
		}
	}
}
}
