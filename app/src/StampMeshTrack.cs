/*
 * Holds a target offset, a start offset, an angle and an ID for pressing a stamp mesh into place
 * like a stamp.
 */
using via;
using via.attribute;

namespace app
{
namespace SequenceTrackObject
{
	/// <summary>
	/// スタンプメッシュをスタンプのように押し当てるトラック
	/// </summary>
	public class StampMeshTrack : SequenceController.TrackObject
	{
		public vec3 TargetOffset;
		public vec3 StartOffset;
		public float Angle;

		public int ID;

		protected override void onInitialize()
		{
			// ID starts at -1 on initialize.
			ID = -1;
        }
	}
}
}
