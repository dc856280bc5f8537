/*
 * Controls recalculation of head mesh normals during a sequence, with a second flag that corrects
 * UV seams when recalculating.
 */
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// MeshComponentコントロール用シーケンストラック
	/// </summary>

	public class MeshControlTrack : SequenceController.TrackObject
	{
		/// <summary>
		/// 頭(顔)の法線再計算を行うか
		/// </summary>
		[Description("頭(顔)の法線再計算を行うか")]
		public bool HeadNormalsRecalculation;

		/// <summary>
		/// 頭(顔)法線再計算を行う場合にUVのつなぎ目を補正するか
		/// </summary>
		[Description("頭(顔)法線再計算を行う場合にUVのつなぎ目を補正するか")]
		public bool HeadJunctionCorrection;

		protected override void onInitialize()
		{
			// Both start false, so neither recalculation nor seam correction is requested by
			// default.
			HeadNormalsRecalculation = false;
			HeadJunctionCorrection = false;
		}
	}
}
}
