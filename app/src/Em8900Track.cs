/*
 * Holds a single flag that marks whether the wall is moving, and clears it to false each time the
 * track initializes.
 */
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// 膣壁制御
	/// </summary>
	public class Em8900Track : SequenceController.TrackObject
	{
		/// <summary>
		/// 壁移動中？
		/// </summary>
		[Description("壁移動中？")]
		public bool IsWallMoving;

		protected override void onInitialize()
		{
			IsWallMoving = false;
		}
	}
}
}
